// Stellvertreter für das Periodenfenster wndSteuer von General (F10: Steuerperiode, gnFi_SteuerJahr/Periode)
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class wndSteuer : frmStandInPeriode
	{
		public static wndSteuer CreateWindow(Control owner, SalWindowHandle hWndFeld)
		{
			wndSteuer fenster = new wndSteuer();
			fenster.Einrichten(Basis.Int.NLSTranslate("Steuerperiode"), 1, hWndFeld, Var.Statics.gnFi_SteuerJahr, Var.Statics.gnFi_SteuerPeriode, SalNumber.Null, SalNumber.Null);
			App.Statics.wndSteuer = fenster;
			Var.Statics.gbFi_SteuerZeige = true;
			fenster.Öffnen(owner);
			return fenster;
		}

		protected override void Übernehmen()
		{
			Var.Statics.gnFi_SteuerJahr = nJahrVon.Value;
			Var.Statics.gnFi_SteuerPeriode = nPeriodeVon.Value;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (App.Statics.wndSteuer == this)
			{
				App.Statics.wndSteuer = null;
				Var.Statics.gbFi_SteuerZeige = false;
			}
			base.OnFormClosed(e);
		}
	}
}

// Stellvertreter für das Periodenfenster wndPerPeriode von General (F10: Periode per, gnFi_PerPeriodeJahr/Periode)
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class wndPerPeriode : frmStandInPeriode
	{
		public static wndPerPeriode CreateWindow(Control owner, SalWindowHandle hWndFeld)
		{
			wndPerPeriode fenster = new wndPerPeriode();
			fenster.Einrichten(Basis.Int.NLSTranslate("Periode per"), 1, hWndFeld, Var.Statics.gnFi_PerPeriodeJahr, Var.Statics.gnFi_PerPeriodePeriode, SalNumber.Null, SalNumber.Null);
			App.Statics.wndPerPeriode = fenster;
			Var.Statics.gbFi_PerPeriodeZeige = true;
			fenster.Öffnen(owner);
			return fenster;
		}

		protected override void Übernehmen()
		{
			Var.Statics.gnFi_PerPeriodeJahr = nJahrVon.Value;
			Var.Statics.gnFi_PerPeriodePeriode = nPeriodeVon.Value;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (App.Statics.wndPerPeriode == this)
			{
				App.Statics.wndPerPeriode = null;
				Var.Statics.gbFi_PerPeriodeZeige = false;
			}
			base.OnFormClosed(e);
		}
	}
}

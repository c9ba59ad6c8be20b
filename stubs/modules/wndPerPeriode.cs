// Stand-in for the FIBU's period window wndPerPeriode (General, F10 the period per (gnFi_PerPeriodeJahr/Periode)): asks the values and sets them globally.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Periode per: sets the period per (gnFi_PerPeriodeJahr/Periode); the field it was opened for gets PM_Hallo. Var.Statics.gbFi_PerPeriodeZeige is set while it is open.</summary>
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

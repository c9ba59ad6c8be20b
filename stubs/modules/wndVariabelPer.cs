// Stand-in for the FIBU's period window wndVariabelPer (General, F10 the variable period (gnFi_VariabelPer*)): asks the values and sets them globally.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Variabler Zeitraum: sets the variable period (gnFi_VariabelPer*); the field it was opened for gets PM_Hallo. Var.Statics.gbFi_VariabelPerZeige is set while it is open.</summary>
	public class wndVariabelPer : frmStandInPeriode
	{
		public static wndVariabelPer CreateWindow(Control owner, SalWindowHandle hWndFeld)
		{
			wndVariabelPer fenster = new wndVariabelPer();
			fenster.Einrichten(Basis.Int.NLSTranslate("Variabler Zeitraum"), 2, hWndFeld, Var.Statics.gnFi_VariabelPerJahrVon, Var.Statics.gnFi_VariabelPerPeriodeVon, Var.Statics.gnFi_VariabelPerJahrBis, Var.Statics.gnFi_VariabelPerPeriodeBis);
			App.Statics.wndVariabelPer = fenster;
			Var.Statics.gbFi_VariabelPerZeige = true;
			fenster.Öffnen(owner);
			return fenster;
		}

		protected override void Übernehmen()
		{
			Var.Statics.gnFi_VariabelPerJahrVon = nJahrVon.Value;
			Var.Statics.gnFi_VariabelPerPeriodeVon = nPeriodeVon.Value;
			Var.Statics.gnFi_VariabelPerJahrBis = nJahrBis.Value;
			Var.Statics.gnFi_VariabelPerPeriodeBis = nPeriodeBis.Value;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (App.Statics.wndVariabelPer == this)
			{
				App.Statics.wndVariabelPer = null;
				Var.Statics.gbFi_VariabelPerZeige = false;
			}
			base.OnFormClosed(e);
		}
	}
}

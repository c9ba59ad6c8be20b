// Stellvertreter für das Periodenfenster wndVariabelPer von General (F10: variabler Zeitraum, gnFi_VariabelPer*)
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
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

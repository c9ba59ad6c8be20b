// Stellvertreter für das Periodenfenster wndZeitraum von General (F10: Zeitraum, gnFi_VariabelPer*)
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class wndZeitraum : frmStandInPeriode
	{
		public static wndZeitraum CreateWindow(Control owner, SalWindowHandle hWndFeld)
		{
			wndZeitraum fenster = new wndZeitraum();
			fenster.Einrichten(Basis.Int.NLSTranslate("Zeitraum"), 2, hWndFeld, Var.Statics.gnFi_VariabelPerJahrVon, Var.Statics.gnFi_VariabelPerPeriodeVon, Var.Statics.gnFi_VariabelPerJahrBis, Var.Statics.gnFi_VariabelPerPeriodeBis);
			App.Statics.wndZeitraum = fenster;
			Var.Statics.gbFi_ZeitraumZeige = true;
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
			if (App.Statics.wndZeitraum == this)
			{
				App.Statics.wndZeitraum = null;
				Var.Statics.gbFi_ZeitraumZeige = false;
			}
			base.OnFormClosed(e);
		}
	}
}

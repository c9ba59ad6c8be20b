// Stellvertreter für die Periodenauswahl eines Drilldowns (wndPeriodeAuswahl von General); OK öffnet das Kontoblatt
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	public class wndPeriodeAuswahl : frmStandInPeriode
	{
		public const int PM_Edit = 16709;

		private SalNumber nAktion;
		private SalNumber nWert;

		public static wndPeriodeAuswahl CreateWindow(Control owner, SalDataField feld, SalNumber wParam, SalNumber lParam)
		{
			wndPeriodeAuswahl fenster = new wndPeriodeAuswahl { nAktion = wParam, nWert = lParam };
			fenster.Einrichten(Basis.Int.NLSTranslate("Periode wählen"), 2, feld, Var.Statics.gnFi_VariabelPerJahrVon, Var.Statics.gnFi_VariabelPerPeriodeVon, Var.Statics.gnFi_VariabelPerJahrBis, Var.Statics.gnFi_VariabelPerPeriodeBis);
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

		protected override void Melden()
		{
			if (!hWndFeld.IsNull)
			{
				hWndFeld.PostMessage(PM_Edit, nAktion, nWert);
			}
		}
	}
}

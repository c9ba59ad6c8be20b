// Stand-in for the FIBU's period choice of a drill-down (wndPeriodeAuswahl of General): asks the periods, then lets the field open the account sheet.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Asks the periods from / to of a drill-down (the variable period); OK sends the field PM_Edit with the
	/// action and the value (account) it was opened with, which opens the account sheet.
	/// </summary>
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

// Stellvertreter für das Kontoblatt der FiBu (frmFKtoBlatt von General): die Buchungen (fibu_buchung) eines Kontos im Zeitraum
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class frmFKtoBlatt : frmStandInListe
	{
		public const int PMFi_SetValue = 16791;

		private SalWindowHandle hWndFeld = SalWindowHandle.Null;

		public static frmFKtoBlatt CreateWindow(Control owner, SalNumber nKonto, SalNumber nAktion, SalWindowHandle hWndFeld, fcFi_ZeitAus zeitAus, SalNumber nModus)
		{
			frmFKtoBlatt fenster = new frmFKtoBlatt { hWndFeld = hWndFeld };
			bool einKonto = !nKonto.IsNull && nKonto != 0;
			SalString titel = Basis.Int.NLSTranslate("Kontoblatt") + (einKonto ? " " + nKonto.ToString() : "") + " (" + zeitAus.Text() + ")";
			fenster.Einrichten(titel, "fibu_buchung", "i_buchung_refid", SalWindowHandle.Null);
			string bedingung = einKonto ? "i_konto = " + (string)Basis.Int.SqlFormatInteger(nKonto) : "";
			if (!zeitAus.dtVon.IsNull && !zeitAus.dtBis.IsNull)
			{
				bedingung += (bedingung.Length > 0 ? " AND " : "") + "d_buchung BETWEEN DATE '" + (string)Basis.Int.SqlFormatDateANSI(zeitAus.dtVon) + "' AND DATE '" + (string)Basis.Int.SqlFormatDateANSI(zeitAus.dtBis) + "'";
			}
			fenster.Bedingung = bedingung;
			fenster.Sortierung = "d_buchung, i_buchung_refid";
			fenster.Öffnen(owner);
			if (!hWndFeld.IsNull)
			{
				hWndFeld.SendMessage(PMFi_SetValue, 0, 1);
			}
			return fenster;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (!hWndFeld.IsNull)
			{
				hWndFeld.SendMessage(Sys.SAM_Close, 0, 0);
			}
		}
	}
}

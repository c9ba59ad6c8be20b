// Stand-in for the FIBU general ledger account card (dlgSachkonto of General): the account's row of fibu_konto.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>The card of one account (Sachkonto, fibu_konto kind KO) of the open firm; nModus 4 shows it.</summary>
	public class dlgSachkonto : frmStandInListe
	{
		public static dlgSachkonto CreateWindow(Control owner, SalNumber nKonto, SalNumber nModus)
		{
			dlgSachkonto fenster = new dlgSachkonto();
			fenster.Einrichten(Basis.Int.NLSTranslate("Sachkonto") + " " + nKonto.ToString(), "fibu_konto", "i_konto", SalWindowHandle.Null);
			fenster.Bedingung = "c_kontoart = 'KO' AND i_konto = " + Basis.Int.SqlFormatInteger(nKonto);
			fenster.Öffnen(owner);
			return fenster;
		}
	}
}

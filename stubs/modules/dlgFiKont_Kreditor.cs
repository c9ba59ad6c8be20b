// Stand-in for the FIBU creditor account card (dlgFiKont_Kreditor of General): the account's row of fibu_konto.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>The card of one account (Kreditor, fibu_konto kind KE) of the open firm; nModus 4 shows it.</summary>
	public class dlgFiKont_Kreditor : frmStandInListe
	{
		public static dlgFiKont_Kreditor CreateWindow(Control owner, SalNumber nKonto, SalNumber nModus)
		{
			dlgFiKont_Kreditor fenster = new dlgFiKont_Kreditor();
			fenster.Einrichten(Basis.Int.NLSTranslate("Kreditor") + " " + nKonto.ToString(), "fibu_konto", "i_konto", SalWindowHandle.Null);
			fenster.Bedingung = "c_kontoart = 'KE' AND i_konto = " + Basis.Int.SqlFormatInteger(nKonto);
			fenster.Öffnen(owner);
			return fenster;
		}
	}
}

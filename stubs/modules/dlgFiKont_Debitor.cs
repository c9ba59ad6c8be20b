// Stellvertreter für die Debitorenkarte der FiBu (dlgFiKont_Debitor von General): die Zeile des Kontos in fibu_konto
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class dlgFiKont_Debitor : frmStandInListe
	{
		public static dlgFiKont_Debitor CreateWindow(Control owner, SalNumber nKonto, SalNumber nModus)
		{
			dlgFiKont_Debitor fenster = new dlgFiKont_Debitor();
			fenster.Einrichten(Basis.Int.NLSTranslate("Debitor") + " " + nKonto.ToString(), "fibu_konto", "i_konto", SalWindowHandle.Null);
			fenster.Bedingung = "c_kontoart = 'DE' AND i_konto = " + Basis.Int.SqlFormatInteger(nKonto);
			fenster.Öffnen(owner);
			return fenster;
		}
	}
}

// Stellvertreter für die Kreditorenkarte der FiBu (dlgFiKont_Kreditor von General): die Zeile des Kontos in fibu_konto
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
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

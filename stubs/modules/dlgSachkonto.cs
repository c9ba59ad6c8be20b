// Stellvertreter für die Sachkontenkarte der FiBu (dlgSachkonto von General): die Zeile des Kontos in fibu_konto
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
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

// Stellvertreter für die Steuerklassen der FiBu (tblVSteKlasse): fibu_steuerklasse
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class tblVSteKlasse : tblFiListeMitAufrufer
	{
		public static tblVSteKlasse CreateWindow(Control owner, SalWindowHandle hWndAufrufer)
		{
			tblVSteKlasse fenster = new tblVSteKlasse();
			fenster.Einrichten(Basis.Int.NLSTranslate("Steuerklassen"), "fibu_steuerklasse", "i_st_klasse_refid", "", hWndAufrufer);
			fenster.Öffnen(owner);
			return fenster;
		}
	}
}

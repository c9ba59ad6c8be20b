// Stellvertreter für die Steuerarten der FiBu (tblVSteArt): fibu_steuerart
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class tblVSteArt : tblFiListeMitAufrufer
	{
		public static tblVSteArt CreateWindow(Control owner, SalWindowHandle hWndAufrufer)
		{
			tblVSteArt fenster = new tblVSteArt();
			fenster.Einrichten(Basis.Int.NLSTranslate("Steuerarten"), "fibu_steuerart", "i_steuerart_refid", "", hWndAufrufer);
			fenster.Öffnen(owner);
			return fenster;
		}
	}
}

// Stellvertreter für die Buchungstexte der FiBu (tblVBuText): fibu_buchtext
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class tblVBuText : tblFiListeMitAufrufer
	{
		public static tblVBuText CreateWindow(Control owner, SalWindowHandle hWndAufrufer)
		{
			tblVBuText fenster = new tblVBuText();
			fenster.Einrichten(Basis.Int.NLSTranslate("Buchungstexte"), "fibu_buchtext", "i_buchtext_refid", "", hWndAufrufer);
			fenster.Öffnen(owner);
			return fenster;
		}
	}
}

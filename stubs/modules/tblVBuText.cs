// Stand-in for the FIBU window of the posting texts (tblVBuText of the FIBU module): a plain list of fibu_buchtext.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Buchungstexte of the open firm (fibu_buchtext); opened by the MDI's hidden field, which it answers.</summary>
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

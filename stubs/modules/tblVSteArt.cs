// Stand-in for the FIBU window of the tax kinds (tblVSteArt of the FIBU module): a plain list of fibu_steuerart.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Steuerarten of the open firm (fibu_steuerart); opened by the MDI's hidden field, which it answers.</summary>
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

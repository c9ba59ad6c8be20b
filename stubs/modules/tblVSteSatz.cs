// Stand-in for the FIBU window of the tax rates (tax keys) (tblVSteSatz of the FIBU module): a plain list of fibu_steuertabelle.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Steuersätze of the open firm (fibu_steuertabelle); opened by the MDI's hidden field, which it answers.</summary>
	public class tblVSteSatz : tblFiListeMitAufrufer
	{
		public static tblVSteSatz CreateWindow(Control owner, SalWindowHandle hWndAufrufer)
		{
			tblVSteSatz fenster = new tblVSteSatz();
			fenster.Einrichten(Basis.Int.NLSTranslate("Steuersätze"), "fibu_steuertabelle", "i_steuer_refid", "", hWndAufrufer);
			fenster.Öffnen(owner);
			return fenster;
		}
	}
}

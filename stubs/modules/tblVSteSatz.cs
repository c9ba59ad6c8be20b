// Stellvertreter für die Steuersätze der FiBu (tblVSteSatz): fibu_steuertabelle
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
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

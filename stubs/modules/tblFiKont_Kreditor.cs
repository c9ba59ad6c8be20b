// Stellvertreter für das Kreditorenfenster der FiBu (tblFiKont_Kreditor von General): fibu_konto (KE)
using System.Windows.Forms;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class tblFiKont_Kreditor : tblFiListeMitAufrufer
	{
		public static tblFiKont_Kreditor CreateWindow(Control owner, fcGlobal_dsWindow window, SalString sWhere)
		{
			tblFiKont_Kreditor fenster = new tblFiKont_Kreditor();
			string bedingung = "c_kontoart = 'KE'" + (sWhere.IsNull ? "" : " AND (" + (string)sWhere + ")");
			fenster.Einrichten(Basis.Int.NLSTranslate("Kreditoren"), "fibu_konto", "i_konto", bedingung, window != null ? window.hWndAufrufer : SalWindowHandle.Null);
			fenster.Öffnen(owner);
			return fenster;
		}
	}
}

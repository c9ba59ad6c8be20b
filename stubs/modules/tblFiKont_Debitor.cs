// Stellvertreter für das Debitorenfenster der FiBu (tblFiKont_Debitor von General): fibu_konto (DE)
using System.Windows.Forms;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class tblFiKont_Debitor : tblFiListeMitAufrufer
	{
		public static tblFiKont_Debitor CreateWindow(Control owner, fcGlobal_dsWindow window, SalString sWhere)
		{
			tblFiKont_Debitor fenster = new tblFiKont_Debitor();
			string bedingung = "c_kontoart = 'DE'" + (sWhere.IsNull ? "" : " AND (" + (string)sWhere + ")");
			fenster.Einrichten(Basis.Int.NLSTranslate("Debitoren"), "fibu_konto", "i_konto", bedingung, window != null ? window.hWndAufrufer : SalWindowHandle.Null);
			fenster.Öffnen(owner);
			return fenster;
		}
	}
}

// Stand-in for the FIBU creditor account window (tblFiKont_Kreditor of General): a plain list of fibu_konto (KE).
using System.Windows.Forms;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// The Kreditoren of the open firm (fibu_konto, kind KE), opened to pick one for the caller in
	/// fcGlobal_dsWindow.hWndAufrufer: taking a row answers it with PM_Hallo, lParam = the account number.
	/// </summary>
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

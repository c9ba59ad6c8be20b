// Stand-in for the KORE window of the cost objects (tblKTräger of the cost accounting): a plain list of kr_kostentraeger.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Kostenträger of the open firm (kr_kostentraeger).</summary>
	public class tblKTräger : tblFiListeMitAufrufer
	{
		public static tblKTräger CreateWindow(Control owner, SalWindowHandle hWndAufrufer)
		{
			tblKTräger fenster = new tblKTräger();
			fenster.Einrichten(Basis.Int.NLSTranslate("Kostenträger"), "kr_kostentraeger", "c_kotr_refid", "", hWndAufrufer);
			fenster.Öffnen(owner);
			return fenster;
		}
	}
}

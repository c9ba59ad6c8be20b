// Stellvertreter für die Kostenträger der KORE (tblKTräger): kr_kostentraeger
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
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

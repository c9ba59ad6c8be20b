// Stellvertreter für die Kostenarten der KORE (tblKArten): kr_kostenart
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class tblKArten : tblKoreListe
	{
		public static tblKArten CreateWindow(Control owner, SalWindowHandle hWndAufrufer, SalString sWhere)
		{
			tblKArten fenster = new tblKArten();
			App.Statics.tblKArten = fenster;
			fenster.Öffnen(owner, Basis.Int.NLSTranslate("Kostenarten"), "kr_kostenart", "i_koart_refid", sWhere, hWndAufrufer);
			return fenster;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (App.Statics.tblKArten == this)
			{
				App.Statics.tblKArten = null;
			}
			base.OnFormClosed(e);
		}
	}
}

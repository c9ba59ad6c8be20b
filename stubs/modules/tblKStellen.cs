// Stellvertreter für die Kostenstellen der KORE (tblKStellen): kr_kostenstelle
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class tblKStellen : tblKoreListe
	{
		public static tblKStellen CreateWindow(Control owner, SalWindowHandle hWndAufrufer, SalString sWhere)
		{
			tblKStellen fenster = new tblKStellen();
			App.Statics.tblKStellen = fenster;
			fenster.Öffnen(owner, Basis.Int.NLSTranslate("Kostenstellen"), "kr_kostenstelle", "c_kost_refid", sWhere, hWndAufrufer);
			return fenster;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (App.Statics.tblKStellen == this)
			{
				App.Statics.tblKStellen = null;
			}
			base.OnFormClosed(e);
		}
	}
}

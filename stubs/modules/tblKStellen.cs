// Stand-in for the KORE window of the cost centres (tblKStellen of the cost accounting): a plain list of kr_kostenstelle.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Kostenstellen of the open firm (kr_kostenstelle), narrowed by a report selection (tblKoreListe).</summary>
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

// Stand-in for the KORE window of the cost centres (tblKStellen of the cost accounting): a plain list of kr_kostenstelle.
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Kostenstellen of the open firm (kr_kostenstelle). sParWhereKennung narrows the list (set when a report opens it for its
	/// selection); pbFüllen reads the list again with it.
	/// </summary>
	public class tblKStellen : tblFiListeMitAufrufer
	{
		/// <summary>Condition of the rows set by a report selection (SQL, without WHERE); Null: all rows.</summary>
		public SalString sParWhereKennung = SalString.Null;

		/// <summary>Reads the list again (SAM_Click).</summary>
		public SalPushbutton pbFüllen = new SalPushbutton();

		public tblKStellen()
		{
			pbFüllen.Text = Basis.Int.NLSTranslate("Aktualisieren");
			pbFüllen.Dock = DockStyle.Top;
			pbFüllen.WindowActions += pbFüllen_WindowActions;
			Controls.Add(pbFüllen);
		}

		public static tblKStellen CreateWindow(Control owner, SalWindowHandle hWndAufrufer, SalString sWhere)
		{
			tblKStellen fenster = new tblKStellen();
			fenster.sParWhereKennung = sWhere;
			fenster.Einrichten(Basis.Int.NLSTranslate("Kostenstellen"), "kr_kostenstelle", "c_kost_refid", sWhere, hWndAufrufer);
			App.Statics.tblKStellen = fenster;
			fenster.Öffnen(owner);
			return fenster;
		}

		private void pbFüllen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				Bedingung = sParWhereKennung;
				Füllen();
			}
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

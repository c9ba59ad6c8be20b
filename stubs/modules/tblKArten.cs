// Stand-in for the KORE window of the cost types (tblKArten of the cost accounting): a plain list of kr_kostenart.
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Kostenarten of the open firm (kr_kostenart). sParWhereKennung narrows the list (set when a report opens it for its
	/// selection); pbFüllen reads the list again with it.
	/// </summary>
	public class tblKArten : tblFiListeMitAufrufer
	{
		/// <summary>Condition of the rows set by a report selection (SQL, without WHERE); Null: all rows.</summary>
		public SalString sParWhereKennung = SalString.Null;

		/// <summary>Reads the list again (SAM_Click).</summary>
		public SalPushbutton pbFüllen = new SalPushbutton();

		public tblKArten()
		{
			pbFüllen.Text = Basis.Int.NLSTranslate("Aktualisieren");
			pbFüllen.Dock = DockStyle.Top;
			pbFüllen.WindowActions += pbFüllen_WindowActions;
			Controls.Add(pbFüllen);
		}

		public static tblKArten CreateWindow(Control owner, SalWindowHandle hWndAufrufer, SalString sWhere)
		{
			tblKArten fenster = new tblKArten();
			fenster.sParWhereKennung = sWhere;
			fenster.Einrichten(Basis.Int.NLSTranslate("Kostenarten"), "kr_kostenart", "i_koart_refid", sWhere, hWndAufrufer);
			App.Statics.tblKArten = fenster;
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
			if (App.Statics.tblKArten == this)
			{
				App.Statics.tblKArten = null;
			}
			base.OnFormClosed(e);
		}
	}
}

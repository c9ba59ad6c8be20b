// Ersatz für Pelsaria.PPJ.Runtime: die SAL-Fensterklasse SalComboBox (Auswahl schickt SAM_Click, Tippen SAM_AnyEdit;
// als Bindevariable ist sie ihr Text).
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalComboBox : ComboBox, ISalWindow, Sql.ISqlBindable {
		object Sql.ISqlBindable.GetSqlValue() => Text.Length == 0 ? null : Text;
		void Sql.ISqlBindable.SetSqlValue(object value) => Text = value == null || value is DBNull ? "" : Convert.ToString(value);

		public SalComboBox() {
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		protected override void OnSelectionChangeCommitted(EventArgs e) {
			base.OnSelectionChangeCommitted(e);
			SalMessaging.Send(this, Sys.SAM_Click, 0, 0);
		}

		protected override void OnTextUpdate(EventArgs e) {
			base.OnTextUpdate(e);
			SalMessaging.Send(this, Sys.SAM_AnyEdit, 0, 0);
		}

		public SalNumber AddListItem(SalNumber index, SalString text) => SalList.Insert(Items, index, text);
		public SalNumber AddListItem(SalString text) => Items.Add((string)text);
		public SalNumber InsertListItem(SalNumber index, SalString text) => AddListItem(index, text);

		public SalBoolean PopulateList(Sql.SalSqlHandle hSql, SalString select) {
			Items.Clear();
			if (!(select.IsNull ? hSql.Execute() : hSql.PrepareAndExecute(select))) {
				return false;
			}
			while (hSql.FetchNext() == Sys.FETCH_Ok) {
				Items.Add(Convert.ToString(hSql.CurrentRow[0]));
			}
			return true;
		}
		public SalNumber GetListItemsCount() => Items.Count;
		public SalNumber GetListSelectedIndex() => SelectedIndex;
		public SalBoolean SetListSelectedIndex(SalNumber index) => SalList.Select(this, Items, index);
		public SalString GetListItemText(SalNumber index) => SalList.Text(Items, index);
		public SalBoolean ClearList() { Items.Clear(); return true; }

		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Send(this, (int)msg, wParam, lParam);
		public SalBoolean HideWindow() { Visible = false; return true; }
		public SalBoolean DisableWindow() { Enabled = false; return true; }
		public SalBoolean SetFocus() => SalWindowDefaults.SetFocus(this);
		public SalNumber ToNumber() => Sal.WindowHandleToNumber(this);
	}
}

// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL window class SalComboBox, written from its callers.
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalComboBox : ComboBox, ISalWindow, Sql.ISqlBindable {
		// SAL combo box: choosing an entry sends SAM_Click, typing sends SAM_AnyEdit; as a bind variable it is its text.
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

		/// <summary>SalListPopulate: fills the list with the first column of the select's rows (an empty select: the
		/// statement prepared on the handle).</summary>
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

		#region SAL window (common to every SAL window class)
		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Send(this, (int)msg, wParam, lParam);
		public SalBoolean HideWindow() { Visible = false; return true; }
		public SalBoolean DisableWindow() { Enabled = false; return true; }
		public SalBoolean SetFocus() => SalWindowDefaults.SetFocus(this);
		public SalNumber ToNumber() => Sal.WindowHandleToNumber(this);
		#endregion
	}
}

// Ersatz für Pelsaria.PPJ.Runtime: die SAL-Fensterklasse SalFormTableWindow (eine Form, deren Fläche unter der
// Werkzeugleiste die Tabelle ist; die Nachrichten der Tabelle gehen an die Form).
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalFormTableWindow : SalForm {
		internal readonly SalTableWindow Table;
		private bool ordering;

		public SalFormTableWindow() {
			Table = new SalTableWindow(this) { Dock = DockStyle.Fill, Name = "__table" };
			Controls.Add(Table);
		}

		public static explicit operator SalTableWindow(SalFormTableWindow form) => form?.Table;

		protected override void OnControlAdded(ControlEventArgs e) {
			base.OnControlAdded(e);
			if (e.Control is SalTableColumn col) {
				Table.Columns.Add(col);
			}
		}

		// die Tabelle bleibt zuletzt angedockt und füllt, was Werkzeug- und Statusleiste lassen
		protected override void OnLayout(LayoutEventArgs levent) {
			if (!ordering && Table != null && Controls.GetChildIndex(Table) != 0) {
				ordering = true;
				try {
					Controls.SetChildIndex(Table, 0);
				} finally {
					ordering = false;
				}
			}
			base.OnLayout(levent);
		}

		public override SalNumber DefaultWindowAction(WindowActionsEventArgs e) => e.ActionType == Sys.SAM_RowValidate ? (SalNumber)1 : base.DefaultWindowAction(e);

		#region Tabellenfunktionen (SalTbl*)
		public SalTableWindowBase.ColumnCollection Columns => Table.Columns;
		public SalNumber InsertRow(SalNumber row) => Table.InsertRow(row);
		public SalBoolean DeleteRow(SalNumber row, SalNumber flags) => Table.DeleteRow(row, flags);
		public SalBoolean Reset() => Table.Reset();
		public SalBoolean GetRowFlags(SalNumber row, SalNumber flags) => Table.GetRowFlags(row, flags);
		public SalBoolean SetRowFlags(SalNumber row, SalNumber flags, SalBoolean on) => Table.SetRowFlags(row, flags, on);
		public SalBoolean SetRowFlags(SalNumber row, SalNumber flags, SalNumber on) => Table.SetRowFlags(row, flags, on);
		public SalBoolean DefineRowHeader(SalString title, SalNumber width, SalNumber flags, SalWindowHandle column) => Table.DefineRowHeader(title, width, flags, column);
		public SalBoolean QuerySplitWindow(ref SalNumber rowCount, ref SalBoolean dragAdjust) => Table.QuerySplitWindow(ref rowCount, ref dragAdjust);
		public SalBoolean FindNextRow(ref SalNumber row, SalNumber flagsOn, SalNumber flagsOff) => Table.FindNextRow(ref row, flagsOn, flagsOff);
		public SalBoolean AnyRows(SalNumber flagsOn, SalNumber flagsOff) => Table.AnyRows(flagsOn, flagsOff);
		public SalBoolean SetFlagsAnyRows(SalNumber flags, SalBoolean on, SalNumber flagsOn, SalNumber flagsOff) => Table.SetFlagsAnyRows(flags, on, flagsOn, flagsOff);
		public SalBoolean SetContextRow(SalNumber row) => Table.SetContextRow(row);
		public SalNumber GetContextRow() => Table.GetContextRow();
		public SalBoolean SetFocusCell(SalNumber row, SalWindowHandle column, SalNumber editStart, SalNumber editEnd) => Table.SetFocusCell(row, column, editStart, editEnd);
		public SalBoolean SetFocusCell(SalNumber row, SalWindowHandle column) => Table.SetFocusCell(row, column);
		public SalBoolean SetFocusRow(SalNumber row) => Table.SetFocusRow(row);
		public SalBoolean QueryFocusCell(ref SalNumber row, ref SalWindowHandle column) => Table.QueryFocusCell(ref row, ref column);
		public SalNumber ColumnSum(SalNumber columnId, SalNumber flagsOn, SalNumber flagsOff) => Table.ColumnSum(columnId, flagsOn, flagsOff);
		public SalBoolean SetColumnText(SalNumber columnId, SalString text) => Table.SetColumnText(columnId, text);
		public SalString GetColumnText(SalNumber columnId) => Table.GetColumnText(columnId);
		public SalBoolean ScrollRow(SalNumber row, SalWindowHandle column, SalNumber position) => Table.ScrollRow(row, column, position);
		public SalWindowHandle GetFirstChild(SalNumber type) => Table.GetFirstChild(type);
		public SalWindowHandle GetColumnWindow(SalNumber column, SalNumber flags) => Table.GetColumnWindow(column, flags);
		public SalNumber CreateColumn(SalNumber position, SalNumber displayWidth, SalNumber maxChars, SalString title) => Table.CreateColumn(position, displayWidth, maxChars, title);
		public SalBoolean SetTableFlags(SalNumber flags, SalBoolean on) => Table.SetTableFlags(flags, on);
		public SalBoolean SetLockedColumns(SalNumber count) => Table.SetLockedColumns(count);
		public SalBoolean DefineSplitWindow(SalNumber rowCount, SalBoolean dragAdjust) => Table.DefineSplitWindow(rowCount, dragAdjust);
		public SalBoolean DoInserts(SalSqlHandle hSql, SalBoolean clearFlags, WhenSqlErrorHandler handler) => Table.DoInserts(hSql, clearFlags, handler);
		public SalBoolean DoUpdates(SalSqlHandle hSql, SalBoolean clearFlags) => Table.DoUpdates(hSql, clearFlags);
		public SalBoolean DoUpdates(SalSqlHandle hSql, SalBoolean clearFlags, WhenSqlErrorHandler handler) => Table.DoUpdates(hSql, clearFlags, handler);
		public SalBoolean DoDeletes(SalSqlHandle hSql, SalNumber flags) => Table.DoDeletes(hSql, flags);
		#endregion
	}
}

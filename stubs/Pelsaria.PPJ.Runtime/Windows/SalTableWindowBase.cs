// Ersatz für Pelsaria.PPJ.Runtime: der Kern der SAL-Tabellenfenster (Zeilen, Zeilenflags, Kontextzeile, Fokuszelle,
// Spalten) auf einem DataGridView im virtuellen Modus.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PPJ.Runtime.Windows {
	public sealed class SalTableRow {
		internal readonly Dictionary<SalTableColumn, object> Cells = new Dictionary<SalTableColumn, object>();
		internal Color TextColor = Color.Empty;
		public int Flags { get; internal set; }
	}

	// Zeilen zählen ab 0. Nachrichten an TableWindow: SAM_RowValidate, wenn der Fokus eine geänderte oder neue Zeile verlässt,
	// SAM_Click/SAM_DoubleClick (wParam Spalte, lParam Zeile), SAM_RowHeaderClick/SAM_RowHeaderDoubleClick (lParam Zeile)
	public class SalTableWindowBase : UserControl {
		public const int TBL_Adjust = 0;
		public const int TBL_NoAdjust = 1;
		public const int COL_GetPos = 1;
		public const int TBL_Flag_MovableCols = 0x1;
		public const int TBL_Flag_SizableCols = 0x2;

		private readonly SalGrid grid;

		// weiß, ob die aktuelle Zelle durch den Benutzer (Maus oder Tastatur) wechselt
		private sealed class SalGrid : DataGridView {
			internal int UserMoves;
			protected override void OnMouseDown(MouseEventArgs e) {
				UserMoves++;
				try {
					base.OnMouseDown(e);
				} finally {
					UserMoves--;
				}
			}
			protected override bool ProcessDialogKey(Keys keyData) {
				UserMoves++;
				try {
					return base.ProcessDialogKey(keyData);
				} finally {
					UserMoves--;
				}
			}
			protected override bool ProcessDataGridViewKey(KeyEventArgs e) {
				UserMoves++;
				try {
					return base.ProcessDataGridViewKey(e);
				} finally {
					UserMoves--;
				}
			}
			protected override void OnKeyDown(KeyEventArgs e) {
				UserMoves++;
				try {
					base.OnKeyDown(e);
				} finally {
					UserMoves--;
				}
			}
			// holt eine verdeckte Spalte über die Bildlaufleiste ins Bild (Mono bliebe im 1 Pixel breiten Editor hängen)
			internal void ZeigeSpalte(DataGridViewColumn gc) {
				if (gc.Frozen || GetColumnDisplayRectangle(gc.Index, true).Width >= gc.Width) {
					return;
				}
				int links = 0;
				foreach (DataGridViewColumn c in Columns) {
					if (c.Visible && !c.Frozen && c.DisplayIndex < gc.DisplayIndex) {
						links += c.Width;
					}
				}
				HorizontalScrollBar.Value = Math.Min(links, HorizontalScrollBar.Maximum);
			}
		}
		private readonly List<SalTableRow> rows = new List<SalTableRow>();
		private readonly List<SalTableColumn> columnList = new List<SalTableColumn>();
		private readonly List<SalTableColumn> order = new List<SalTableColumn>();
		private readonly Dictionary<SalTableColumn, int> requestedPos = new Dictionary<SalTableColumn, int>();
		private int contextRow = -1;
		private int nextColumnId = 1;
		private int tableFlags = TBL_Flag_SizableCols;
		private int lockedColumns;
		private int splitRows;
		private bool splitDragAdjust;

		private int focusRow = -1;
		private int quiet; // > 0: Änderung durch das Programm, keine Nachrichten
		private bool inValidation;
		private bool cellEdited;
		private bool focusMoveQueued;
		private Action pendingMove;
		private TextBox editBox;
		private ComboBox editCombo;
		private int lastFocusRow = -1;
		private Font strikeFont;

		internal Control Owner;

		public SalTableWindowBase() {
			Columns = new ColumnCollection(this);
			Rows = rows.AsReadOnly();
			grid = new SalGrid {
				Dock = DockStyle.Fill,
				VirtualMode = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				AllowUserToResizeRows = false,
				AllowUserToOrderColumns = false,
				AutoGenerateColumns = false,
				SelectionMode = DataGridViewSelectionMode.CellSelect,
				MultiSelect = false,
				EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
				RowHeadersWidth = 24,
				RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing,
				BackgroundColor = SystemColors.Window,
				BorderStyle = BorderStyle.None,
				StandardTab = false,
			};
			grid.RowTemplate.Height = 20;
			// eigener BindingContext: Mono legt ihn sonst beim ersten Aufklappen einer Auswahlzelle an und beendet dabei deren Bearbeitung
			grid.BindingContext = new BindingContext();
			// die aktuelle Zelle zeigt der Fokusrahmen; ausgewählt gemalt werden die Zeilen mit ROW_Selected
			grid.DefaultCellStyle.SelectionBackColor = SystemColors.Window;
			grid.DefaultCellStyle.SelectionForeColor = SystemColors.WindowText;
			grid.CellValueNeeded += Grid_CellValueNeeded;
			grid.CellValuePushed += Grid_CellValuePushed;
			grid.CellBeginEdit += Grid_CellBeginEdit;
			grid.EditingControlShowing += Grid_EditingControlShowing;
			grid.CellValidating += Grid_CellValidating;
			grid.CellEnter += Grid_CellEnter;
			grid.CellLeave += Grid_CellLeave;
			grid.CellMouseDown += Grid_CellMouseDown;
			grid.CellClick += Grid_CellClick;
			grid.CellDoubleClick += Grid_CellDoubleClick;
			// Mono meldet kein RowHeaderMouse(Double)Click: den Zeilenkopf findet ein HitTest der Mausklicks
			grid.MouseClick += (s, e) => RowHeaderMaus(e, Grid_RowHeaderMouseClick);
			grid.MouseDoubleClick += (s, e) => RowHeaderMaus(e, Grid_RowHeaderMouseDoubleClick);
			grid.CellFormatting += Grid_CellFormatting;
			grid.DataError += (s, e) => e.ThrowException = false;
			grid.ColumnDisplayIndexChanged += Grid_ColumnDisplayIndexChanged;
			Controls.Add(grid);
		}

		public Control TableWindow => Owner ?? this;

		public ColumnCollection Columns { get; }

		public ReadOnlyCollection<SalTableRow> Rows { get; }

		public sealed class ColumnCollection : IEnumerable<SalTableColumn> {
			private readonly SalTableWindowBase table;
			internal ColumnCollection(SalTableWindowBase table) {
				this.table = table;
			}
			public void Add(SalTableColumn column) => table.AddColumn(column);
			public bool Contains(SalTableColumn column) => table.columnList.Contains(column);
			public IEnumerator<SalTableColumn> GetEnumerator() => table.columnList.GetEnumerator();
			IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
		}

		public static SalTableWindowBase FromWindow(Control c) {
			switch (c) {
				case SalTableWindowBase t: return t;
				case SalFormTableWindow f: return f.Table;
				case SalTableColumn col: return col.Table;
				default: return null;
			}
		}

		#region Spalten
		internal void AddColumn(SalTableColumn col) {
			if (col == null || columnList.Contains(col)) {
				return;
			}
			if (col.Table != null && col.Table != this) {
				throw new InvalidOperationException("The column belongs to another table window.");
			}
			int pos = col.Position;
			col.Table = this;
			col.ColumnId = nextColumnId++;
			columnList.Add(col);
			requestedPos[col] = pos;
			int at = order.Count;
			if (pos > 0) {
				for (int i = 0; i < order.Count; i++) {
					int p = requestedPos[order[i]];
					if (p > pos) {
						at = i;
						break;
					}
				}
			}
			order.Insert(at, col);
			col.GridColumn = CreateGridColumn(col);
			ApplyOrder();
			UpdateColumn(col);
		}

		private DataGridViewColumn CreateGridColumn(SalTableColumn col) {
			DataGridViewColumn gc;
			switch (col.CellType) {
				case CellType.CheckBox:
					gc = new DataGridViewCheckBoxColumn { ThreeState = false };
					break;
				case CellType.ComboBox:
					gc = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, FlatStyle = FlatStyle.Flat };
					break;
				default:
					gc = new DataGridViewTextBoxColumn();
					break;
			}
			gc.SortMode = DataGridViewColumnSortMode.NotSortable;
			gc.Width = col.Width;
			gc.Tag = col;
			gc.Name = col.Name;
			return gc;
		}

		internal void RebuildColumns() {
			quiet++;
			try {
				foreach (SalTableColumn col in columnList) {
					bool isCheck = col.GridColumn is DataGridViewCheckBoxColumn, isCombo = col.GridColumn is DataGridViewComboBoxColumn;
					bool wantCheck = col.CellType == CellType.CheckBox, wantCombo = col.CellType == CellType.ComboBox;
					if (isCheck == wantCheck && isCombo == wantCombo) {
						continue;
					}
					col.GridColumn = CreateGridColumn(col);
				}
				ApplyOrder();
				foreach (SalTableColumn col in columnList) {
					UpdateColumn(col);
				}
			} catch (InvalidOperationException) {
			} finally {
				quiet--;
			}
		}

		internal void UpdateColumn(SalTableColumn col) {
			DataGridViewColumn gc = col.GridColumn;
			if (gc == null) {
				return;
			}
			gc.HeaderText = col.Title;
			gc.Name = col.Name;
			gc.ReadOnly = !col.IsEditable || col.CellType == CellType.CheckBox;
			gc.DefaultCellStyle.Alignment = ToAlignment(col.TextAlign);
			gc.HeaderCell.Style.Alignment = ToAlignment(col.TitleAlign);
			gc.DefaultCellStyle.BackColor = col.CellBackColor;
			gc.DefaultCellStyle.SelectionBackColor = col.CellBackColor.IsEmpty ? Color.Empty : col.CellBackColor;
			gc.DefaultCellStyle.ForeColor = col.CellForeColor;
			if (gc is DataGridViewComboBoxColumn cc) {
				// mono füllt jeden offenen Auswahl-Editor (jeder Spalte) mit dieser Liste: erst schließen
				if (grid.EditingControl is DataGridViewComboBoxEditingControl) {
					quiet++;
					try {
						grid.EndEdit();
					} finally {
						quiet--;
					}
				}
				cc.Items.Clear();
				foreach (string s in col.ListItems) {
					cc.Items.Add(s);
				}
			}
			if (gc.Visible != col.ColumnVisible) {
				quiet++;
				try {
					if (!col.ColumnVisible && grid.CurrentCell != null && grid.CurrentCell.OwningColumn == gc) {
						grid.CurrentCell = null;
					}
					gc.Visible = col.ColumnVisible;
				} catch (InvalidOperationException) {
				} finally {
					quiet--;
				}
			}
			InvalidateColumn(col);
		}

		internal void InvalidateColumn(SalTableColumn col) {
			if (col.GridColumn != null && col.GridColumn.Visible && col.GridColumn.Index >= 0) {
				grid.InvalidateColumn(col.GridColumn.Index);
			}
		}

		private static DataGridViewContentAlignment ToAlignment(HorizontalAlignment a) {
			switch (a) {
				case HorizontalAlignment.Right: return DataGridViewContentAlignment.MiddleRight;
				case HorizontalAlignment.Center: return DataGridViewContentAlignment.MiddleCenter;
				default: return DataGridViewContentAlignment.MiddleLeft;
			}
		}

		private void ApplyOrder() {
			bool same = grid.Columns.Count == order.Count;
			for (int i = 0; same && i < order.Count; i++) {
				same = grid.Columns[i] == order[i].GridColumn && grid.Columns[i].DisplayIndex == i;
			}
			if (same) {
				ApplyLockedColumns();
				return;
			}
			quiet++;
			try {
				int row = grid.CurrentCell?.RowIndex ?? -1;
				SalTableColumn cur = grid.CurrentCell != null ? ColumnOf(grid.CurrentCell.ColumnIndex) : null;
				if (grid.IsCurrentCellInEditMode) {
					grid.EndEdit();
				}
				grid.CurrentCell = null;
				// Spalte für Spalte: ein Gitter ohne Spalten verlöre seine Zeilen
				for (int i = grid.Columns.Count - 1; i >= 0; i--) {
					if (!(grid.Columns[i].Tag is SalTableColumn c) || c.GridColumn != grid.Columns[i]) {
						grid.Columns.RemoveAt(i);
					}
				}
				for (int i = 0; i < order.Count; i++) {
					DataGridViewColumn gc = order[i].GridColumn;
					if (i < grid.Columns.Count && grid.Columns[i] == gc) {
						continue;
					}
					if (gc.DataGridView == grid) {
						grid.Columns.Remove(gc);
					}
					grid.Columns.Insert(i, gc);
				}
				// das Gitter zeigt die Spalten nach DisplayIndex, den ein Einfügen nicht immer neu zählt
				for (int i = 0; i < order.Count; i++) {
					if (order[i].GridColumn.DisplayIndex != i) {
						order[i].GridColumn.DisplayIndex = i;
					}
				}
				ApplyLockedColumns();
				if (cur != null && ValidRow(row) && cur.ColumnVisible && grid.Rows[row].Visible) {
					grid.CurrentCell = grid[cur.GridColumn.Index, row];
				}
			} catch (InvalidOperationException) {
				// das Gitter prüft oder bearbeitet gerade; die Reihenfolge wird beim nächsten Mal gerichtet
			} finally {
				quiet--;
			}
		}

		private void Grid_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e) {
			if (quiet > 0 || !(e.Column.Tag is SalTableColumn)) {
				return;
			}
			order.Sort((a, b) => a.GridColumn.DisplayIndex.CompareTo(b.GridColumn.DisplayIndex));
		}

		private void ApplyLockedColumns() {
			for (int i = 0; i < order.Count; i++) {
				order[i].GridColumn.Frozen = false;
			}
			int n = 0;
			for (int i = 0; i < order.Count && n < lockedColumns; i++) {
				if (order[i].ColumnVisible) {
					n++;
				}
				if (n == lockedColumns || i == order.Count - 1) {
					// eine fixierte Spalte fixiert alle, die vor ihr angezeigt werden
					order[i].GridColumn.Frozen = true;
				}
			}
		}

		internal List<SalTableColumn> ColumnsByPosition() => new List<SalTableColumn>(order);

		internal int QueryColumnPos(SalTableColumn col) => order.IndexOf(col) + 1;

		internal bool SetColumnPos(SalTableColumn col, int pos) {
			int i = order.IndexOf(col);
			if (i < 0 || pos < 1) {
				return false;
			}
			order.RemoveAt(i);
			order.Insert(Math.Min(pos - 1, order.Count), col);
			requestedPos[col] = pos;
			ApplyOrder();
			return true;
		}

		private SalTableColumn ColumnOf(int gridColumnIndex) => gridColumnIndex >= 0 && gridColumnIndex < grid.Columns.Count ? grid.Columns[gridColumnIndex].Tag as SalTableColumn : null;

		private SalTableColumn ColumnOf(SalWindowHandle h) {
			SalTableColumn col = h.Window as SalTableColumn;
			return col != null && col.Table == this ? col : null;
		}

		private SalTableColumn ColumnById(SalNumber id) {
			int i = id.IsNull ? -1 : (int)id;
			return i >= 1 && i <= columnList.Count ? columnList[i - 1] : null;
		}
		#endregion

		#region Zellen
		internal int ContextRow => contextRow;

		private bool ValidRow(int row) => row >= 0 && row < rows.Count;

		internal object GetCellValue(int row, SalTableColumn col) {
			if (!ValidRow(row)) {
				return null;
			}
			rows[row].Cells.TryGetValue(col, out object v);
			return v;
		}

		internal string GetCellText(int row, SalTableColumn col) => ValueToText(GetCellValue(row, col), col);

		internal bool SetCellValue(int row, SalTableColumn col, object value) {
			if (!ValidRow(row)) {
				return false;
			}
			rows[row].Cells[col] = Normalize(value, col);
			if (col.GridColumn != null && row < grid.RowCount) {
				// eine Zelle im Editor zeigt den neuen Wert, damit das Schließen des Editors nicht den alten zurückschreibt
				if (!userEdit && grid.IsCurrentCellInEditMode && grid.CurrentCell != null && grid.CurrentCell.RowIndex == row
					&& grid.CurrentCell.ColumnIndex == col.GridColumn.Index && grid.EditingControl is TextBox tb) {
					quiet++;
					try {
						tb.Text = GetCellText(row, col);
					} finally {
						quiet--;
					}
				}
				grid.InvalidateCell(col.GridColumn.Index, row);
			}
			return true;
		}

		internal bool SetCellFromText(int row, SalTableColumn col, string text) => SetCellValue(row, col, text);

		private static object Normalize(object value, SalTableColumn col) {
			switch (col.DataType) {
				case DataType.Number:
					if (value is string s) {
						return ParseNumber(s, col);
					}
					return ToNumber(value, col);
				case DataType.DateTime:
					if (value is string d) {
						return ParseDate(d, col);
					}
					return ToDateTime(value, col);
				default:
					return ValueToText(value, col);
			}
		}

		private static string ValueToText(object v, SalTableColumn col) {
			switch (v) {
				case null: return "";
				case string s: return s;
				case SalString ss: return ss.Value;
				case SalNumber n: return col.FormatNumber(n);
				case SalDateTime d: return col.FormatDate(d);
				default: return Convert.ToString(v, col.Culture);
			}
		}

		internal static SalNumber ToNumber(object v, SalTableColumn col) {
			switch (v) {
				case null: return SalNumber.Null;
				case SalNumber n: return n;
				case string s: return ParseNumber(s, col);
				case SalString ss: return ParseNumber(ss.Value, col);
				default: return SalNumber.FromObject(v);
			}
		}

		internal static SalDateTime ToDateTime(object v, SalTableColumn col) {
			switch (v) {
				case null: return SalDateTime.Null;
				case SalDateTime d: return d;
				case DateTime dt: return dt;
				case string s: return ParseDate(s, col);
				case SalString ss: return ParseDate(ss.Value, col);
				default: return SalDateTime.FromObject(v);
			}
		}

		private static SalNumber ParseNumber(string s, SalTableColumn col) {
			s = (s ?? "").Trim();
			if (s.Length == 0) {
				return SalNumber.Null;
			}
			SalString ss = s, prozent = s.Replace("%", "");
			if (ss.IsValidNumber()) {
				return ss.ToNumber();
			}
			return col.Format.Contains("%") && prozent.IsValidNumber() ? prozent.ToNumber() / 100m : SalNumber.Null;
		}

		private static SalDateTime ParseDate(string s, SalTableColumn col) {
			s = (s ?? "").Trim();
			if (s.Length == 0) {
				return SalDateTime.Null;
			}
			if (col.Format.Length > 0 && DateTime.TryParseExact(s, col.Format, col.Culture, DateTimeStyles.None, out DateTime dt)) {
				return dt;
			}
			if (DateTime.TryParse(s, col.Culture, DateTimeStyles.None, out dt)) {
				return dt;
			}
			return ((SalString)s).ToDate();
		}

		internal static bool IsEmptyValue(object v) {
			switch (v) {
				case null: return true;
				case string s: return s.Length == 0;
				case SalNumber n: return n.IsNull;
				case SalDateTime d: return d.IsNull;
				default: return false;
			}
		}

		private bool IsChecked(int row, SalTableColumn col) {
			object v = GetCellValue(row, col);
			if (col.DataType == DataType.Number) {
				SalNumber n = ToNumber(v, col);
				SalNumber c = ParseNumber(col.CheckBox.CheckedValue, col);
				return !n.IsNull && n == c;
			}
			return string.Equals(ValueToText(v, col), col.CheckBox.CheckedValue, StringComparison.OrdinalIgnoreCase);
		}
		#endregion

		#region Zeilen
		private void SyncRowCount() {
			quiet++;
			try {
				if (grid.RowCount != rows.Count) {
					if (rows.Count == 0) {
						grid.Rows.Clear();
					} else {
						grid.RowCount = rows.Count;
					}
				}
				for (int i = 0; i < rows.Count; i++) {
					bool show = (rows[i].Flags & Sys.ROW_Hidden) == 0;
					if (grid.Rows[i].Visible != show) {
						if (!show && grid.CurrentCell != null && grid.CurrentCell.RowIndex == i) {
							grid.CurrentCell = null;
						}
						grid.Rows[i].Visible = show;
					}
				}
			} catch (InvalidOperationException) {
			} finally {
				quiet--;
			}
			grid.Invalidate();
		}

		public SalNumber InsertRow(SalNumber row) {
			int at = row.IsNull || row < 0 || row > rows.Count ? rows.Count : (int)row;
			SalTableRow neu = new SalTableRow { Flags = Sys.ROW_New };
			// ein Kontrollkästchen der neuen Zeile hält seinen Wert für "nicht angekreuzt"
			foreach (SalTableColumn c in columnList) {
				if (c.CellType == CellType.CheckBox) {
					neu.Cells[c] = Normalize(c.CheckBox.UncheckedValue, c);
				}
			}
			rows.Insert(at, neu);
			if (focusRow >= at) {
				focusRow++;
			}
			if (lastFocusRow >= at) {
				lastFocusRow++;
			}
			SyncRowCount();
			contextRow = at;
			return at;
		}

		public SalBoolean DeleteRow(SalNumber row, SalNumber flags) {
			if (row.IsNull || !ValidRow((int)row)) {
				return false;
			}
			RemoveRow((int)row);
			return true;
		}

		private void RemoveRow(int row) {
			quiet++;
			try {
				if (grid.CurrentCell != null && grid.CurrentCell.RowIndex == row) {
					if (grid.IsCurrentCellInEditMode) {
						grid.CancelEdit();
					}
					grid.CurrentCell = null;
				}
				rows.RemoveAt(row);
				if (row < grid.RowCount) {
					grid.Rows.RemoveAt(row);
				}
			} catch (InvalidOperationException) {
				// das Gitter ließ seine aktuelle Zelle nicht wechseln; die Zeilenzahl richtet SyncRowCount
			} finally {
				quiet--;
			}
			contextRow = contextRow == row ? -1 : contextRow > row ? contextRow - 1 : contextRow;
			focusRow = focusRow == row ? -1 : focusRow > row ? focusRow - 1 : focusRow;
			lastFocusRow = lastFocusRow == row ? -1 : lastFocusRow > row ? lastFocusRow - 1 : lastFocusRow;
			SyncRowCount();
		}

		public SalBoolean Reset() {
			quiet++;
			try {
				if (grid.IsCurrentCellInEditMode) {
					grid.CancelEdit();
				}
				grid.CurrentCell = null;
			} catch (InvalidOperationException) {
			} finally {
				quiet--;
			}
			rows.Clear();
			contextRow = -1;
			focusRow = -1;
			lastFocusRow = -1;
			SyncRowCount();
			foreach (SalTableColumn c in columnList) {
				c.ClearModified();
			}
			return true;
		}

		public SalBoolean GetRowFlags(SalNumber row, SalNumber flags) => !row.IsNull && ValidRow((int)row) && (rows[(int)row].Flags & (int)flags) != 0;

		public SalBoolean SetRowFlags(SalNumber row, SalNumber flags, SalNumber on) => SetRowFlags(row, flags, (SalBoolean)(bool)on);

		public SalBoolean SetRowFlags(SalNumber row, SalNumber flags, SalBoolean on) {
			if (row.IsNull || !ValidRow((int)row)) {
				return false;
			}
			SetFlags((int)row, (int)flags, on);
			if (((int)flags & Sys.ROW_Hidden) != 0) {
				SyncRowCount();
			}
			return true;
		}

		private void SetFlags(int row, int flags, bool on) {
			SalTableRow r = rows[row];
			r.Flags = on ? r.Flags | flags : r.Flags & ~flags;
			if (row < grid.RowCount) {
				grid.InvalidateRow(row);
			}
		}

		private bool Matches(SalTableRow r, int flagsOn, int flagsOff) => (flagsOn == 0 || (r.Flags & flagsOn) != 0) && (r.Flags & flagsOff) == 0;

		public SalBoolean FindNextRow(ref SalNumber row, SalNumber flagsOn, SalNumber flagsOff) {
			int start = row.IsNull || row < 0 ? 0 : (int)Math.Min((long)row + 1, int.MaxValue);
			for (int i = start; i < rows.Count; i++) {
				if (Matches(rows[i], (int)flagsOn, (int)flagsOff)) {
					row = i;
					return true;
				}
			}
			return false;
		}

		public SalBoolean AnyRows(SalNumber flagsOn, SalNumber flagsOff) {
			foreach (SalTableRow r in rows) {
				if (Matches(r, (int)flagsOn, (int)flagsOff)) {
					return true;
				}
			}
			return false;
		}

		public SalBoolean SetFlagsAnyRows(SalNumber flags, SalBoolean on, SalNumber flagsOn, SalNumber flagsOff) {
			bool any = false;
			for (int i = 0; i < rows.Count; i++) {
				if (Matches(rows[i], (int)flagsOn, (int)flagsOff)) {
					SetFlags(i, (int)flags, on);
					any = true;
				}
			}
			if (((int)flags & Sys.ROW_Hidden) != 0) {
				SyncRowCount();
			}
			return any;
		}

		public SalBoolean SetContextRow(SalNumber row) {
			if (row.IsNull || !ValidRow((int)row)) {
				return false;
			}
			contextRow = (int)row;
			return true;
		}

		public SalNumber GetContextRow() => contextRow;

		public SalNumber ColumnSum(SalNumber columnId, SalNumber flagsOn, SalNumber flagsOff) {
			SalTableColumn col = ColumnById(columnId);
			if (col == null) {
				return 0;
			}
			decimal sum = 0;
			foreach (SalTableRow r in rows) {
				if (Matches(r, (int)flagsOn, (int)flagsOff)) {
					r.Cells.TryGetValue(col, out object v);
					SalNumber n = ToNumber(v, col);
					sum += n.Value;
				}
			}
			return sum;
		}

		public SalBoolean SetColumnText(SalNumber columnId, SalString text) {
			SalTableColumn col = ColumnById(columnId);
			return col != null && SetCellFromText(contextRow, col, text);
		}

		public SalString GetColumnText(SalNumber columnId) {
			SalTableColumn col = ColumnById(columnId);
			return col == null ? "" : GetCellText(contextRow, col);
		}

		public SalString GetCellText(SalNumber row, SalWindowHandle column) {
			SalTableColumn col = ColumnOf(column);
			return col == null || row.IsNull ? "" : GetCellText((int)row, col);
		}

		public SalBoolean SetRowColor(SalNumber row, SalNumber color) {
			if (row.IsNull || !ValidRow((int)row)) {
				return false;
			}
			rows[(int)row].TextColor = SalWindowDefaults.ToColor(color);
			if ((int)row < grid.RowCount) {
				grid.InvalidateRow((int)row);
			}
			return true;
		}
		#endregion

		#region Fokus
		// SalTblSetFocusCell: setzt auch die Kontextzeile; SAM_RowValidate wird nicht geschickt
		public SalBoolean SetFocusCell(SalNumber row, SalWindowHandle column, SalNumber editStart, SalNumber editEnd) {
			SalTableColumn col = ColumnOf(column);
			if (col == null || row.IsNull || !ValidRow((int)row)) {
				return false;
			}
			contextRow = (int)row;
			MoveFocus((int)row, col, true, editStart.IsNull ? 0 : (int)editStart, editEnd.IsNull ? 0 : (int)editEnd);
			return true;
		}

		public SalBoolean SetFocusCell(SalNumber row, SalWindowHandle column) => SetFocusCell(row, column, 0, -1);

		public SalBoolean SetFocusRow(SalNumber row) {
			if (row.IsNull || !ValidRow((int)row)) {
				return false;
			}
			contextRow = (int)row;
			SalTableColumn col = grid.CurrentCell != null ? ColumnOf(grid.CurrentCell.ColumnIndex) : null;
			MoveFocus((int)row, col, false, 0, 0);
			return true;
		}

		public SalBoolean QueryFocusCell(ref SalNumber row, ref SalWindowHandle column) {
			if (!ValidRow(focusRow)) {
				return false;
			}
			row = focusRow;
			SalTableColumn col = grid.CurrentCell != null ? ColumnOf(grid.CurrentCell.ColumnIndex) : null;
			column = col != null ? (SalWindowHandle)col : SalWindowHandle.Null;
			return true;
		}

		private void MoveFocus(int row, SalTableColumn col, bool edit, int start, int end) {
			if (inValidation) {
				// während der Prüfung kann das Gitter die aktuelle Zelle nicht wechseln: das geschieht danach; die geprüfte Zelle
				// hat den Fokus schon, und der Wechsel des Benutzers weg von ihr geht weiter
				if (row == focusRow && grid.CurrentCell != null && col != null && col.GridColumn != null
					&& grid.CurrentCell.ColumnIndex == col.GridColumn.Index) {
					return;
				}
				// (erst am Ende der Prüfung: die Schleife eines Meldungsfensters darin führte ihn sonst immer wieder aus)
				focusMoveQueued = true;
				pendingMove = () => MoveFocus(row, col, edit, start, end);
				return;
			}
			if (!ValidRow(row)) {
				return;
			}
			if (col == null || !col.ColumnVisible) {
				col = null;
				foreach (SalTableColumn c in order) {
					if (c.ColumnVisible) {
						col = c;
						break;
					}
				}
			}
			focusRow = row;
			if (row != lastFocusRow) {
				ClearColumnEdits();
				lastFocusRow = row;
			}
			if (col == null || (rows[row].Flags & Sys.ROW_Hidden) != 0) {
				return;
			}
			quiet++;
			try {
				if (grid.IsCurrentCellInEditMode) {
					grid.EndEdit();
				}
				grid.ZeigeSpalte(col.GridColumn);
				grid.CurrentCell = grid[col.GridColumn.Index, row];
				if (edit && col.IsEditable && col.CellType != CellType.CheckBox && grid.CanFocus) {
					grid.Focus();
					cellEdited = false;
					if (grid.BeginEdit(false) && grid.EditingControl is TextBox tb) {
						int len = tb.TextLength;
						int s = Math.Max(0, Math.Min(start, len));
						int e = end < 0 ? len : Math.Max(s, Math.Min(end, len));
						tb.Select(s, e - s);
					}
				}
			} catch (InvalidOperationException) {
			} finally {
				quiet--;
			}
		}

		private void RunPendingMove() {
			Action move = pendingMove;
			pendingMove = null;
			if (move != null && IsHandleCreated) {
				BeginInvoke(move);
			}
		}

		private void ClearColumnEdits() {
			foreach (SalTableColumn c in columnList) {
				c.ClearModified();
			}
		}

		/// <summary>
		/// In this stub the column and position arguments are ignored, and a visible row always
		/// becomes the first row shown. SalTblScrollRow in SAL uses the position value to choose
		/// between scrolling the row to the top, to the bottom, or just into view.
		/// </summary>
		public SalBoolean ScrollRow(SalNumber row, SalWindowHandle column, SalNumber position) {
			if (row.IsNull || !ValidRow((int)row) || (rows[(int)row].Flags & Sys.ROW_Hidden) != 0) {
				return false;
			}
			try {
				grid.FirstDisplayedScrollingRowIndex = (int)row;
			} catch (InvalidOperationException) {
				return false;
			}
			return true;
		}
		#endregion

		#region Tabelleneinstellungen
		public SalWindowHandle GetFirstChild(SalNumber type) {
			if (((int)type & SalTableColumn.TYPE_TableColumn) == 0 || order.Count == 0) {
				return SalWindowHandle.Null;
			}
			return order[0];
		}

		public SalWindowHandle GetColumnWindow(SalNumber column, SalNumber flags) {
			if ((int)flags == COL_GetPos) {
				int i = (int)column;
				return i >= 1 && i <= order.Count ? order[i - 1] : SalWindowHandle.Null;
			}
			SalTableColumn col = ColumnById(column);
			return col != null ? (SalWindowHandle)col : SalWindowHandle.Null;
		}

		// Breite in Zoll
		public SalNumber CreateColumn(SalNumber position, SalNumber displayWidth, SalNumber maxChars, SalString title) {
			SalStringColumn col = new SalStringColumn {
				Title = title,
				MaxLength = maxChars.IsNull ? 0 : (int)maxChars,
				Width = (int)Math.Round(displayWidth.Value * 96m),
			};
			AddColumn(col);
			if (!position.IsNull && position > 0) {
				SetColumnPos(col, (int)position);
			}
			return col.ColumnId;
		}

		public SalBoolean SetTableFlags(SalNumber flags, SalBoolean on) {
			tableFlags = on ? tableFlags | (int)flags : tableFlags & ~(int)flags;
			grid.AllowUserToOrderColumns = (tableFlags & TBL_Flag_MovableCols) != 0;
			grid.AllowUserToResizeColumns = (tableFlags & TBL_Flag_SizableCols) != 0;
			return true;
		}

		public SalBoolean SetLockedColumns(SalNumber count) {
			lockedColumns = count.IsNull ? 0 : Math.Max(0, (int)count);
			ApplyLockedColumns();
			return true;
		}

		/// <summary>
		/// This stub ignores the flags and column arguments and only sets the header width,
		/// visibility and title. In SAL the flags set how the row header behaves, and the column
		/// argument names a column whose value the row header shows.
		/// </summary>
		public SalBoolean DefineRowHeader(SalString title, SalNumber width, SalNumber flags, SalWindowHandle column) {
			grid.RowHeadersVisible = width > 0;
			if (width > 0) {
				grid.RowHeadersWidth = Math.Max(4, (int)width);
			}
			grid.TopLeftHeaderCell.Value = (string)title;
			return true;
		}

		public SalBoolean QuerySplitWindow(ref SalNumber rowCount, ref SalBoolean dragAdjust) {
			rowCount = splitRows;
			dragAdjust = splitDragAdjust;
			return true;
		}

		// die Zeilenzahl wird gemerkt, ein geteiltes Fenster nicht gezeichnet
		public SalBoolean DefineSplitWindow(SalNumber rowCount, SalBoolean dragAdjust) {
			splitRows = rowCount.IsNull ? 0 : (int)rowCount;
			splitDragAdjust = dragAdjust;
			return true;
		}
		#endregion

		#region SQL
		public SalBoolean DoInserts(SalSqlHandle hSql, SalBoolean clearFlags, WhenSqlErrorHandler handler) =>
			ExecuteForRows(hSql, Sys.ROW_New, Sys.ROW_MarkDeleted, clearFlags ? Sys.ROW_New | Sys.ROW_Edited : 0, false, handler);

		public SalBoolean DoUpdates(SalSqlHandle hSql, SalBoolean clearFlags) => DoUpdates(hSql, clearFlags, null);

		public SalBoolean DoUpdates(SalSqlHandle hSql, SalBoolean clearFlags, WhenSqlErrorHandler handler) =>
			ExecuteForRows(hSql, Sys.ROW_Edited, Sys.ROW_New | Sys.ROW_MarkDeleted, clearFlags ? Sys.ROW_Edited : 0, false, handler);

		public SalBoolean DoDeletes(SalSqlHandle hSql, SalNumber flags) => DoDeletes(hSql, flags, null);

		public SalBoolean DoDeletes(SalSqlHandle hSql, SalNumber flags, WhenSqlErrorHandler handler) =>
			ExecuteForRows(hSql, (int)flags, 0, 0, true, handler);

		private bool ExecuteForRows(SalSqlHandle hSql, int flagsOn, int flagsOff, int clear, bool remove, WhenSqlErrorHandler handler) {
			if (hSql == null || flagsOn == 0) {
				return false;
			}
			List<SalTableRow> done = new List<SalTableRow>();
			int savedContext = contextRow;
			SalTableRow savedRow = ValidRow(savedContext) ? rows[savedContext] : null;
			for (int i = 0; i < rows.Count; i++) {
				if (!Matches(rows[i], flagsOn, flagsOff)) {
					continue;
				}
				contextRow = i;
				if (!hSql.Execute(handler)) {
					return false;
				}
				done.Add(rows[i]);
			}
			foreach (SalTableRow r in done) {
				int i = rows.IndexOf(r);
				if (remove) {
					RemoveRow(i);
				} else if (clear != 0) {
					SetFlags(i, clear, false);
				}
			}
			contextRow = savedRow != null ? rows.IndexOf(savedRow) : -1;
			return true;
		}
		#endregion

		#region Ereignisse des Gitters
		private SalNumber ColumnHandleNumber(SalTableColumn col) => col != null ? Sal.WindowHandleToNumber(col) : (SalNumber)0;

		private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
			SalTableColumn col = ColumnOf(e.ColumnIndex);
			if (col == null || !ValidRow(e.RowIndex)) {
				return;
			}
			switch (col.CellType) {
				case CellType.CheckBox:
					e.Value = IsChecked(e.RowIndex, col);
					break;
				case CellType.ComboBox:
					string s = GetCellText(e.RowIndex, col);
					e.Value = col.ListItems.Contains(s) ? s : null;
					break;
				default:
					e.Value = GetCellText(e.RowIndex, col);
					break;
			}
		}

		private void Grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e) {
			SalTableColumn col = ColumnOf(e.ColumnIndex);
			if (col == null || !ValidRow(e.RowIndex) || col.CellType == CellType.CheckBox) {
				return;
			}
			string text = Convert.ToString(e.Value, col.Culture) ?? "";
			// Mono schreibt den vor SAM_Validate gelesenen Text zurück; was der Handler gesetzt hat, zeigt der Editor
			if (grid.EditingControl is TextBox tb && tb.Text != text) {
				return;
			}
			if (text != GetCellText(e.RowIndex, col)) {
				UserEdit(e.RowIndex, col, text);
			}
		}

		private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
			SalTableColumn col = ColumnOf(e.ColumnIndex);
			if (col == null || !ValidRow(e.RowIndex) || !col.IsEditable || col.CellType == CellType.CheckBox || !Enabled) {
				e.Cancel = true;
				return;
			}
			cellEdited = false;
		}

		private void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
			if (editBox != null) {
				editBox.TextChanged -= EditBox_TextChanged;
				editBox.KeyPress -= EditBox_KeyPress;
				editBox.KeyUp -= EditBox_KeyUp;
				editBox = null;
			}
			if (editCombo != null) {
				editCombo.SelectionChangeCommitted -= EditCombo_SelectionChangeCommitted;
				editCombo = null;
			}
			SalTableColumn col = grid.CurrentCell != null ? ColumnOf(grid.CurrentCell.ColumnIndex) : null;
			if (col == null) {
				return;
			}
			if (e.Control is TextBox tb) {
				editBox = tb;
				int max = col.MaxLength;
				if (col.EditMask.Length > 0 && (max == 0 || col.EditMask.Length < max)) {
					max = col.EditMask.Length;
				}
				tb.MaxLength = max > 0 ? max : 32767;
				tb.TextChanged += EditBox_TextChanged;
				tb.KeyPress += EditBox_KeyPress;
				tb.KeyUp += EditBox_KeyUp;
			} else if (e.Control is ComboBox cb) {
				editCombo = cb;
				cb.DropDownStyle = col.ComboBox.DropDownStyle;
				cb.SelectionChangeCommitted += EditCombo_SelectionChangeCommitted;
			}
		}

		private bool userEdit;

		private void EditBox_KeyPress(object sender, KeyPressEventArgs e) {
			SalTableColumn col = grid.CurrentCell != null ? ColumnOf(grid.CurrentCell.ColumnIndex) : null;
			if (col == null || col.EditMask.Length == 0 || char.IsControl(e.KeyChar)) {
				return;
			}
			int at = ((TextBox)sender).SelectionStart;
			if (at < col.EditMask.Length && col.EditMask[at] == '9' && !char.IsDigit(e.KeyChar)) {
				e.Handled = true;
			}
		}

		// eine losgelassene Taste hört die Spalte der bearbeiteten Zelle als WM_KEYUP
		private void EditBox_KeyUp(object sender, KeyEventArgs e) {
			SalTableColumn col = grid.CurrentCell != null ? ColumnOf(grid.CurrentCell.ColumnIndex) : null;
			if (col != null) {
				SalMessaging.Send(col, Sys.WM_KEYUP, (int)e.KeyCode, 0);
			}
		}

		private void EditBox_TextChanged(object sender, EventArgs e) {
			if (quiet > 0 || grid.CurrentCell == null) {
				return;
			}
			SalTableColumn col = ColumnOf(grid.CurrentCell.ColumnIndex);
			if (col != null && ValidRow(grid.CurrentCell.RowIndex)) {
				UserEdit(grid.CurrentCell.RowIndex, col, ((TextBox)sender).Text);
			}
		}

		private void EditCombo_SelectionChangeCommitted(object sender, EventArgs e) {
			if (quiet > 0 || grid.CurrentCell == null) {
				return;
			}
			SalTableColumn col = ColumnOf(grid.CurrentCell.ColumnIndex);
			if (col != null && ValidRow(grid.CurrentCell.RowIndex)) {
				UserEdit(grid.CurrentCell.RowIndex, col, ((ComboBox)sender).Text);
			}
		}

		private void UserEdit(int row, SalTableColumn col, string text) {
			// der Editor behält, was der Benutzer tippt (er wird nicht mit dem formatierten Wert überschrieben)
			userEdit = true;
			try {
				SetCellFromText(row, col, text);
			} finally {
				userEdit = false;
			}
			MarkEdited(row, col);
			contextRow = row;
			SalMessaging.Send(col, Sys.SAM_AnyEdit, 0, row);
		}

		private void MarkEdited(int row, SalTableColumn col) {
			cellEdited = true;
			col.SetModified(true);
			if ((rows[row].Flags & Sys.ROW_New) == 0) {
				SetFlags(row, Sys.ROW_Edited, true);
			}
		}

		private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
			if (quiet > 0 || inValidation || !cellEdited) {
				return;
			}
			SalTableColumn col = ColumnOf(e.ColumnIndex);
			if (col == null || !ValidRow(e.RowIndex)) {
				return;
			}
			inValidation = true;
			try {
				contextRow = e.RowIndex;
				SalNumber r = SalMessaging.SendRaw(col, Sys.SAM_Validate, 0, e.RowIndex);
				if (!r.IsNull && r == 0) {
					e.Cancel = true;
					return;
				}
				cellEdited = false;
			} finally {
				inValidation = false;
				RunPendingMove();
			}
		}

		// verlässt der Benutzer eine geänderte oder neue Zeile, bekommt sie zuerst SAM_RowValidate; 0 setzt den Fokus
		// zurück (unter Mono prüft das Gitter keine Zeilen)
		private void Grid_CellEnter(object sender, DataGridViewCellEventArgs e) {
			if (!ValidRow(e.RowIndex)) {
				return;
			}
			SalTableColumn col = ColumnOf(e.ColumnIndex);
			int prev = lastFocusRow;
			focusRow = e.RowIndex;
			contextRow = e.RowIndex;
			if (e.RowIndex != prev) {
				if (quiet == 0 && grid.UserMoves > 0 && !inValidation && ValidRow(prev) && (rows[prev].Flags & (Sys.ROW_Edited | Sys.ROW_New)) != 0) {
					SalNumber r;
					inValidation = true;
					focusMoveQueued = false;
					try {
						contextRow = prev;
						r = SalMessaging.SendRaw(TableWindow, Sys.SAM_RowValidate, 0, prev);
					} finally {
						inValidation = false;
						RunPendingMove();
					}
					if (!r.IsNull && r == 0) {
						if (!focusMoveQueued && IsHandleCreated) {
							BeginInvoke((Action)(() => MoveFocus(prev, col, false, 0, 0)));
						}
						return;
					}
					contextRow = e.RowIndex;
				}
				ClearColumnEdits();
				lastFocusRow = e.RowIndex;
			}
			if (quiet == 0 && col != null && (grid.UserMoves > 0 || grid.ContainsFocus)) {
				SalMessaging.Send(col, Sys.SAM_SetFocus, 0, e.RowIndex);
			}
		}

		private void Grid_CellLeave(object sender, DataGridViewCellEventArgs e) {
			if (quiet > 0 || !ValidRow(e.RowIndex) || !(grid.UserMoves > 0 || grid.ContainsFocus)) {
				return;
			}
			SalTableColumn col = ColumnOf(e.ColumnIndex);
			if (col != null) {
				SalMessaging.Send(col, Sys.SAM_KillFocus, 0, e.RowIndex);
			}
		}

		private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
			if (e.Button == MouseButtons.Right && ValidRow(e.RowIndex) && e.ColumnIndex >= 0 && ColumnOf(e.ColumnIndex) != null) {
				SetFocusCell(e.RowIndex, ColumnOf(e.ColumnIndex), 0, 0);
				System.Drawing.Point p = Control.MousePosition;
				SalMessaging.Send(TableWindow, Sys.SAM_ContextMenu, p.X, p.Y);
				return;
			}
			if (e.Button != MouseButtons.Left || !ValidRow(e.RowIndex) || e.ColumnIndex < 0) {
				return;
			}
			SalTableColumn col = ColumnOf(e.ColumnIndex);
			bool ctrl = (ModifierKeys & Keys.Control) != 0;
			if (col != null && !col.IsEditable && col.CellType != CellType.CheckBox) {
				// ein Klick auf eine Zelle, die der Benutzer nicht bearbeiten kann, wählt die Zeile aus
				SelectRow(e.RowIndex, ctrl);
			} else if (!ctrl) {
				SetFlagsAnyRows(Sys.ROW_Selected, false, Sys.ROW_Selected, 0);
			}
		}

		private void SelectRow(int row, bool toggle) {
			if (toggle) {
				SetFlags(row, Sys.ROW_Selected, (rows[row].Flags & Sys.ROW_Selected) == 0);
				return;
			}
			for (int i = 0; i < rows.Count; i++) {
				if (i != row && (rows[i].Flags & Sys.ROW_Selected) != 0) {
					SetFlags(i, Sys.ROW_Selected, false);
				}
			}
			SetFlags(row, Sys.ROW_Selected, true);
		}

		private void Grid_CellClick(object sender, DataGridViewCellEventArgs e) {
			if (!ValidRow(e.RowIndex) || e.ColumnIndex < 0) {
				return;
			}
			SalTableColumn col = ColumnOf(e.ColumnIndex);
			contextRow = e.RowIndex;
			if (col != null && col.CellType == CellType.CheckBox && col.IsEditable && Enabled) {
				string value = IsChecked(e.RowIndex, col) ? col.CheckBox.UncheckedValue : col.CheckBox.CheckedValue;
				SetCellFromText(e.RowIndex, col, value);
				MarkEdited(e.RowIndex, col);
				SalMessaging.Send(col, Sys.SAM_AnyEdit, 0, e.RowIndex);
				contextRow = e.RowIndex;
				SalMessaging.Send(col, Sys.SAM_Click, 0, e.RowIndex);
			}
			if (ValidRow(e.RowIndex)) {
				contextRow = e.RowIndex;
				SalMessaging.Send(TableWindow, Sys.SAM_Click, ColumnHandleNumber(col), e.RowIndex);
			}
		}

		private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
			if (!ValidRow(e.RowIndex) || e.ColumnIndex < 0) {
				return;
			}
			SalTableColumn col = ColumnOf(e.ColumnIndex);
			contextRow = e.RowIndex;
			if (col != null) {
				SalMessaging.Send(col, Sys.SAM_DoubleClick, 0, e.RowIndex);
			}
			if (ValidRow(e.RowIndex)) {
				contextRow = e.RowIndex;
				SalMessaging.Send(TableWindow, Sys.SAM_DoubleClick, ColumnHandleNumber(col), e.RowIndex);
			}
		}

		private void RowHeaderMaus(MouseEventArgs e, Action<object, DataGridViewCellMouseEventArgs> handler) {
			DataGridView.HitTestInfo hit = grid.HitTest(e.X, e.Y);
			if (hit.Type == DataGridViewHitTestType.RowHeader) {
				handler(grid, new DataGridViewCellMouseEventArgs(-1, hit.RowIndex, e.X, e.Y, e));
			}
		}

		private void Grid_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
			if (e.Button != MouseButtons.Left || !ValidRow(e.RowIndex)) {
				return;
			}
			SelectRow(e.RowIndex, (ModifierKeys & Keys.Control) != 0);
			contextRow = e.RowIndex;
			SalMessaging.Send(TableWindow, Sys.SAM_RowHeaderClick, 0, e.RowIndex);
		}

		private void Grid_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
			if (e.Button != MouseButtons.Left || !ValidRow(e.RowIndex)) {
				return;
			}
			contextRow = e.RowIndex;
			SalMessaging.Send(TableWindow, Sys.SAM_RowHeaderDoubleClick, 0, e.RowIndex);
		}

		private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			if (!ValidRow(e.RowIndex)) {
				return;
			}
			SalTableRow r = rows[e.RowIndex];
			if ((r.Flags & Sys.ROW_Selected) != 0) {
				e.CellStyle.BackColor = SystemColors.Highlight;
				e.CellStyle.ForeColor = SystemColors.HighlightText;
				e.CellStyle.SelectionBackColor = SystemColors.Highlight;
				e.CellStyle.SelectionForeColor = SystemColors.HighlightText;
			} else if (!r.TextColor.IsEmpty) {
				e.CellStyle.ForeColor = r.TextColor;
				e.CellStyle.SelectionForeColor = r.TextColor;
			}
			if ((r.Flags & Sys.ROW_MarkDeleted) != 0) {
				e.CellStyle.ForeColor = SystemColors.GrayText;
				e.CellStyle.SelectionForeColor = SystemColors.GrayText;
				Font f = e.CellStyle.Font ?? grid.Font;
				if (strikeFont == null || strikeFont.FontFamily.Name != f.FontFamily.Name || strikeFont.Size != f.Size) {
					strikeFont = new Font(f, FontStyle.Strikeout);
				}
				e.CellStyle.Font = strikeFont;
			}
		}
		#endregion
	}
}

// Ersatz für Pelsaria.PPJ.Runtime: die Spalte eines SAL-Tabellenfensters.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public enum CellType {
		Standard,
		CheckBox,
		ComboBox,
	}

	public class SalColumnCheckBox {
		public string CheckedValue { get; set; } = "1";
		public string UncheckedValue { get; set; } = "0";
	}

	public class SalColumnComboBox {
		public ComboBoxStyle DropDownStyle { get; set; } = ComboBoxStyle.DropDownList;
		public bool Sorted { get; set; }
	}

	// das Steuerelement selbst ist unsichtbar: Text, Number und DateTime lesen und schreiben die Zelle der Kontextzeile
	public class SalTableColumn : Control, ISalWindow, Sql.ISqlBindable {
		public const int TYPE_TableColumn = 0x1000;

		internal SalTableWindowBase Table;
		internal DataGridViewColumn GridColumn;
		internal int ColumnId;
		internal readonly List<string> ListItems = new List<string>();
		private string title = "";
		private int width = 80;
		private int position;
		private int maxLength = 0;
		private DataType dataType = DataType.String;
		private CellType cellType = CellType.Standard;
		private string format = "";
		private HorizontalAlignment textAlign = HorizontalAlignment.Left;
		private HorizontalAlignment titleAlign = HorizontalAlignment.Left;
		private bool columnVisible = true;
		private int columnFlags = Sys.COL_Editable;
		private bool modified;

		public SalTableColumn() {
			SetStyle(ControlStyles.Selectable, false);
			TabStop = false;
			base.Size = new Size(0, 0);
		}

		public Control TableWindow => Table?.TableWindow;

		public string Title {
			get => title;
			set { title = value ?? ""; Table?.UpdateColumn(this); }
		}

		public int Position {
			get => GridColumn != null ? Table.QueryColumnPos(this) : position;
			set { position = value; if (Table != null) Table.SetColumnPos(this, value); }
		}

		public new int Width {
			get => GridColumn?.Width ?? width;
			set {
				width = Math.Max(value, 5);
				if (GridColumn != null) {
					GridColumn.Width = width;
				}
			}
		}

		public int MaxLength {
			get => maxLength;
			set => maxLength = Math.Max(0, value);
		}

		public DataType DataType {
			get => dataType;
			set { dataType = value; Table?.UpdateColumn(this); }
		}

		public CellType CellType {
			get => cellType;
			set { cellType = value; Table?.RebuildColumns(); }
		}

		public SalColumnCheckBox CheckBox { get; } = new SalColumnCheckBox();
		public SalColumnComboBox ComboBox { get; } = new SalColumnComboBox();

		public string Format {
			get => format;
			set { format = value ?? ""; Table?.InvalidateColumn(this); }
		}

		public string EditMask { get; set; } = "";

		public CultureInfo CultureInfo { get; set; }

		public HorizontalAlignment TextAlign {
			get => textAlign;
			set { textAlign = value; Table?.UpdateColumn(this); }
		}

		public HorizontalAlignment TitleAlign {
			get => titleAlign;
			set { titleAlign = value; Table?.UpdateColumn(this); }
		}

		public SalBoolean SetFormat(SalString picture) {
			Format = picture;
			return true;
		}

		internal bool ColumnVisible => columnVisible;
		internal CultureInfo Culture => CultureInfo ?? CultureInfo.CurrentCulture;

		protected override void SetVisibleCore(bool value) {
			columnVisible = value;
			base.SetVisibleCore(value);
			Table?.UpdateColumn(this);
		}

		protected override void OnEnabledChanged(EventArgs e) {
			base.OnEnabledChanged(e);
			if (Parent == null || Parent.Enabled) {
				enabledSelf = base.Enabled;
			}
			Table?.UpdateColumn(this);
		}

		internal Color CellBackColor = Color.Empty;
		internal Color CellForeColor = Color.Empty;

		public SalBoolean SetWindowColor(SalNumber colorIndex, SalNumber color) {
			if (colorIndex == SalWindowDefaults.COLOR_IndexWindow) {
				CellBackColor = SalWindowDefaults.ToColor(color);
			} else {
				CellForeColor = SalWindowDefaults.ToColor(color);
			}
			Table?.UpdateColumn(this);
			return true;
		}

		internal bool IsEditable => (columnFlags & Sys.COL_Editable) != 0 && IsColumnEnabled;

		// Control.Enabled folgt auch dem Elternfenster
		private bool enabledSelf = true;
		private bool IsColumnEnabled => enabledSelf;

		#region Zelle der Kontextzeile
		public override string Text {
			get => Table == null ? "" : Table.GetCellText(Table.ContextRow, this);
			set { if (Table != null) Table.SetCellFromText(Table.ContextRow, this, value ?? ""); }
		}

		public SalNumber Number {
			get => Table == null ? SalNumber.Null : SalTableWindowBase.ToNumber(Table.GetCellValue(Table.ContextRow, this), this);
			set { if (Table != null) Table.SetCellValue(Table.ContextRow, this, dataType == DataType.Number ? (object)value : FormatNumber(value)); }
		}

		public SalDateTime DateTime {
			get => Table == null ? SalDateTime.Null : SalTableWindowBase.ToDateTime(Table.GetCellValue(Table.ContextRow, this), this);
			set { if (Table != null) Table.SetCellValue(Table.ContextRow, this, dataType == DataType.DateTime ? (object)value : FormatDate(value)); }
		}

		public SalBoolean IsEmpty() => Table == null || SalTableWindowBase.IsEmptyValue(Table.GetCellValue(Table.ContextRow, this));

		public SalBoolean IsValidDateTime() => !DateTime.IsNull;

		public SalBoolean IsModified() => modified;

		public SalBoolean SetModified(SalBoolean on) {
			modified = on;
			return true;
		}

		internal void ClearModified() => modified = false;

		internal string FormatNumber(SalNumber n) {
			if (n.IsNull) {
				return "";
			}
			return format.Length > 0 ? n.Value.ToString(format, Culture) : n.ToString();
		}

		internal string FormatDate(SalDateTime d) {
			if (d.IsNull) {
				return "";
			}
			return d.Value.ToString(format.Length > 0 ? format : (d.Value.TimeOfDay == TimeSpan.Zero ? "d" : "g"), Culture);
		}
		#endregion

		#region Spaltenfunktionen
		public SalNumber GetColumnID() => Table == null ? -1 : ColumnId;

		public SalNumber GetColumnPosition() => Table == null ? 0 : Table.QueryColumnPos(this);

		public SalBoolean SetColumnFlags(SalNumber flags, SalBoolean on) {
			columnFlags = on ? columnFlags | (int)flags : columnFlags & ~(int)flags;
			Table?.UpdateColumn(this);
			return true;
		}

		public SalBoolean QueryColumnFlags(SalNumber flags) => (columnFlags & (int)flags) != 0;

		public SalBoolean SetColumnTitle(SalString text) {
			Title = text;
			return true;
		}

		public SalString GetColumnTitle() => title;

		public SalWindowHandle GetNextChild(SalNumber type) {
			if (Table == null || ((int)type & TYPE_TableColumn) == 0) {
				return SalWindowHandle.Null;
			}
			List<SalTableColumn> cols = Table.ColumnsByPosition();
			int i = cols.IndexOf(this);
			return i >= 0 && i + 1 < cols.Count ? cols[i + 1] : SalWindowHandle.Null;
		}

		public SalNumber AddListItem(SalString text) => AddListItem(-1, text);

		public SalNumber AddListItem(SalNumber index, SalString text) {
			int i = index.IsNull || index < 0 || index >= ListItems.Count ? ListItems.Count : (int)index;
			ListItems.Insert(i, text);
			if (ComboBox.Sorted) {
				ListItems.Sort(StringComparer.CurrentCultureIgnoreCase);
				i = ListItems.IndexOf(text);
			}
			Table?.UpdateColumn(this);
			return i;
		}

		public SalBoolean ClearList() {
			ListItems.Clear();
			Table?.UpdateColumn(this);
			return true;
		}

		public SalNumber GetListSelectedIndex() => ListItems.IndexOf(Text);

		public SalBoolean SetListSelectedIndex(SalNumber index) {
			if (index.IsNull || index < 0) {
				Text = "";
				return true;
			}
			if (index >= ListItems.Count) {
				return false;
			}
			Text = ListItems[(int)index];
			return true;
		}
		#endregion

		object Sql.ISqlBindable.GetSqlValue() {
			if (Table == null) {
				return null;
			}
			object v = Table.GetCellValue(Table.ContextRow, this);
			switch (dataType) {
				case DataType.Number: return SalTableWindowBase.ToNumber(v, this).ToObject();
				case DataType.DateTime: return SalTableWindowBase.ToDateTime(v, this).ToObject();
				default:
					string s = v as string ?? "";
					return s.Length == 0 ? null : s;
			}
		}

		void Sql.ISqlBindable.SetSqlValue(object value) {
			if (Table == null) {
				return;
			}
			switch (dataType) {
				case DataType.Number: Table.SetCellValue(Table.ContextRow, this, SalNumber.FromObject(value)); break;
				case DataType.DateTime: Table.SetCellValue(Table.ContextRow, this, SalDateTime.FromObject(value)); break;
				default: Table.SetCellValue(Table.ContextRow, this, value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.InvariantCulture)); break;
			}
		}

		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		// unbehandelt nimmt SAM_Validate den Wert an (VALIDATE_Ok)
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => e.ActionType == Sys.SAM_Validate ? (SalNumber)1 : SalWindowDefaults.Action(this, e);
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Send(this, (int)msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Post(this, (int)msg, wParam, lParam);
		public SalBoolean HideWindow() { Visible = false; return true; }
		public SalBoolean ShowWindow() { Visible = true; return true; }
		public SalBoolean EnableWindow() { Enabled = true; return true; }
		public SalBoolean DisableWindow() { Enabled = false; return true; }
		public SalBoolean IsWindowVisible() => columnVisible;
		public SalBoolean SetFocus() => Table != null && Table.SetFocusCell(Table.ContextRow, this, 0, -1);
	}

	public class SalStringColumn : SalTableColumn {
		public SalStringColumn() {
			DataType = DataType.String;
		}
	}
}

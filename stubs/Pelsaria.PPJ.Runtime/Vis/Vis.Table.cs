// Ersatz für Pelsaria.PPJ.Runtime: die VisTbl*-Funktionen der Vis-Bibliothek.
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime.Vis {
	public static partial class Vis {
		public static SalString TblGetCell(SalWindowHandle table, SalNumber row, SalWindowHandle column) {
			SalTableWindowBase t = SalTableWindowBase.FromWindow(table.Window);
			return t == null ? SalString.Null : t.GetCellText(row, column);
		}

		public static SalString TblGetColumnTitle(SalWindowHandle column) {
			SalTableColumn col = column.Window as SalTableColumn;
			return col == null ? SalString.Null : col.GetColumnTitle();
		}

		public static SalBoolean TblSetRowColor(SalWindowHandle table, SalNumber row, SalNumber color) {
			SalTableWindowBase t = SalTableWindowBase.FromWindow(table.Window);
			return t != null && t.SetRowColor(row, color);
		}
	}
}

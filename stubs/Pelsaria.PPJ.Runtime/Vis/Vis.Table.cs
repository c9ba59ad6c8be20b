// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: the VisTbl* functions of the Vis library.
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime.Vis {
	public static partial class Vis {
		/// <summary>VisTblGetCell: the text of a cell of any row (the context row does not move).</summary>
		public static SalString TblGetCell(SalWindowHandle table, SalNumber row, SalWindowHandle column) {
			SalTableWindowBase t = SalTableWindowBase.FromWindow(table.Window);
			return t == null ? SalString.Null : t.GetCellText(row, column);
		}

		/// <summary>VisTblGetColumnTitle.</summary>
		public static SalString TblGetColumnTitle(SalWindowHandle column) {
			SalTableColumn col = column.Window as SalTableColumn;
			return col == null ? SalString.Null : col.GetColumnTitle();
		}

		/// <summary>VisTblSetRowColor: the text colour of a row.</summary>
		public static SalBoolean TblSetRowColor(SalWindowHandle table, SalNumber row, SalNumber color) {
			SalTableWindowBase t = SalTableWindowBase.FromWindow(table.Window);
			return t != null && t.SetRowColor(row, color);
		}
	}
}

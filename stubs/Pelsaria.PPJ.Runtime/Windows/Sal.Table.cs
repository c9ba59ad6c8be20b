// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: the SalTbl* functions that take a column handle.
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime {
	public static partial class Sal {
		/// <summary>SalTblSetColumnPos: moves the column to the position (1 = first).</summary>
		public static SalBoolean TblSetColumnPos(SalWindowHandle column, SalNumber position) {
			SalTableColumn col = column.Window as SalTableColumn;
			return col != null && col.Table != null && !position.IsNull && col.Table.SetColumnPos(col, (int)position);
		}

		/// <summary>SalTblQueryColumnPos: the column's position (1 = first), 0 when it is no column of a table.</summary>
		public static SalNumber TblQueryColumnPos(SalWindowHandle column) {
			SalTableColumn col = column.Window as SalTableColumn;
			return col != null && col.Table != null ? col.Table.QueryColumnPos(col) : 0;
		}

		/// <summary>SalTblQueryColumnID: the column's ID (its place in the order the columns were made, 1 = first); -1 when none.</summary>
		public static SalNumber TblQueryColumnID(SalWindowHandle column) {
			SalTableColumn col = column.Window as SalTableColumn;
			return col != null && col.Table != null ? col.GetColumnID() : -1;
		}
	}
}

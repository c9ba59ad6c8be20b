// Ersatz für Pelsaria.PPJ.Runtime: die SalTbl*-Funktionen auf einem Spalten-Handle.
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime {
	public static partial class Sal {
		public static SalBoolean TblSetColumnPos(SalWindowHandle column, SalNumber position) {
			SalTableColumn col = column.Window as SalTableColumn;
			return col != null && col.Table != null && !position.IsNull && col.Table.SetColumnPos(col, (int)position);
		}

		public static SalNumber TblQueryColumnPos(SalWindowHandle column) {
			SalTableColumn col = column.Window as SalTableColumn;
			return col != null && col.Table != null ? col.Table.QueryColumnPos(col) : 0;
		}

		public static SalNumber TblQueryColumnID(SalWindowHandle column) {
			SalTableColumn col = column.Window as SalTableColumn;
			return col != null && col.Table != null ? col.GetColumnID() : -1;
		}
	}
}

using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// Table column of the Basis module. Its data type comes from the designer (DataType); used as a number it gives
	/// the cell at the table's context row.
	/// </summary>
	public class clsColSpr : SalTableColumn
	{
		/// <summary>Start of the selection in a cell of the column when the user begins to edit it (designer setting).</summary>
		public int SelectionStart { get; set; }

		/// <summary>SalClearField: empties the cell at the context row.</summary>
		public SalBoolean Clear()
		{
			Text = "";
			return true;
		}

		/// <summary>The cell at the context row as a number (as SAL reads a column in an expression).</summary>
		public static implicit operator SalNumber(clsColSpr col)
		{
			return ReferenceEquals(col, null) ? SalNumber.Null : col.Number;
		}

		// comparisons of the cell at the context row with a number (operators of SalNumber are not found through the conversion)
		public static bool operator <(clsColSpr col, SalNumber n) => (SalNumber)col < n;
		public static bool operator >(clsColSpr col, SalNumber n) => (SalNumber)col > n;
	}
}

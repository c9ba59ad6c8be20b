using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Base class of the product's child table windows (a table window placed on a form).</summary>
	public class clsGlobalChildTbl : SalTableWindow
	{
		/// <summary>A column placed in the table (Controls.Add, as the designer code does it) is one of its columns.</summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is SalTableColumn col && !Columns.Contains(col))
				Columns.Add(col);
		}

		/// <summary>Is any row selected?</summary>
		public SalBoolean IsAnyRowSelected() => AnyRows(Sys.ROW_Selected, 0);

		/// <summary>The first selected row; TBL_Error (-1) when no row is selected.</summary>
		public SalNumber GetFirstSelectedRow()
		{
			SalNumber row = Sys.TBL_MinRow;
			return FindNextRow(ref row, Sys.ROW_Selected, 0) ? row : (SalNumber)Sys.TBL_Error;
		}

		/// <summary>Empties the table (SalTblReset).</summary>
		public SalBoolean ResetTable() => Reset();

		/// <summary>The table as the runtime's table window, for calls that go past the product's classes.</summary>
		public SalTableWindow _Super => this;
	}
}

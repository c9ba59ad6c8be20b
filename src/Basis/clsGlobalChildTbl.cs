/*
 * A table window that also registers any column control placed in Controls as a table column, once
 * each, and wraps common selection queries.
 */
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalChildTbl : SalTableWindow
	{
		// eine Spalte, die der Designer-Code mit Controls.Add einfügt, wird Spalte der Tabelle
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is SalTableColumn col && !Columns.Contains(col))
				Columns.Add(col);
		}

		public SalBoolean IsAnyRowSelected() => AnyRows(Sys.ROW_Selected, 0);

		public SalNumber GetFirstSelectedRow()
		{
			SalNumber row = Sys.TBL_MinRow;
			// Scans from TBL_MinRow for the first row flagged as selected; if there is none, it
			// returns TBL_Error.
			return FindNextRow(ref row, Sys.ROW_Selected, 0) ? row : (SalNumber)Sys.TBL_Error;
		}

		public SalBoolean ResetTable() => Reset();

		public SalTableWindow _Super => this;
	}
}

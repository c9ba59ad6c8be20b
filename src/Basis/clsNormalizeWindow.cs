/*
 * A button on F12 that puts the columns of its form's table window back into the order and widths
 * they had when the button was created. On SAM_Create, Merken walks column positions 1, 2, 3 …
 * until no column window comes back, recording each column and its width. On SAM_Click,
 * Wiederherstellen replays that order and then the widths. Both lists are cleared and refilled
 * together at each recording.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	// Knopf (F12): stellt Reihenfolge und Breiten der Spalten wieder her, die sie beim Öffnen hatten
	public class clsNormalizeWindow : clsGlobalPushbutton
	{
		private readonly List<KeyValuePair<SalTableColumn, int>> breiten = new List<KeyValuePair<SalTableColumn, int>>();
		private readonly List<SalTableColumn> reihenfolge = new List<SalTableColumn>();

		public clsNormalizeWindow()
		{
			Text = Int.NLSTranslate("Standard");
			AcceleratorKey = Keys.F12;
			WindowActions += clsNormalizeWindow_WindowActions;
		}

		private SalTableWindowBase Tabelle()
		{
			return SalTableWindowBase.FromWindow(FindForm());
		}

		private void clsNormalizeWindow_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					e.Handled = true;
					Merken();
					break;
				case Sys.SAM_Click:
					e.Handled = true;
					e.Return = Wiederherstellen();
					break;
			}
		}

		private void Merken()
		{
			breiten.Clear();
			reihenfolge.Clear();
			SalTableWindowBase t = Tabelle();
			// Without a table window on the form the lists stay empty, so a later click returns
			// FALSE.
			if (t == null)
			{
				return;
			}
			SalWindowHandle h = t.GetColumnWindow(1, SalTableWindowBase.COL_GetPos);
			for (int pos = 1; !h.IsNull; h = t.GetColumnWindow(++pos, SalTableWindowBase.COL_GetPos))
			{
				SalTableColumn col = (SalTableColumn)h.Window;
				reihenfolge.Add(col);
				breiten.Add(new KeyValuePair<SalTableColumn, int>(col, col.Width));
			}
		}

		private SalBoolean Wiederherstellen()
		{
			if (reihenfolge.Count == 0)
			{
				return false;
			}
			for (int i = 0; i < reihenfolge.Count; i++)
			{
				Sal.TblSetColumnPos(reihenfolge[i], i + 1);
			}
			// Widths are set only after every column has its position again.
			foreach (KeyValuePair<SalTableColumn, int> b in breiten)
			{
				b.Key.Width = b.Value;
			}
			return true;
		}
	}
}

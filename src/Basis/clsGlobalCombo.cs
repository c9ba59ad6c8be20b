/*
 * A combo box that answers Int.PM_Mußfeld in the same way as clsGlobalAuswahl, and adds an
 * emptiness test and a search by item text.
 */
using System;
using System.Drawing;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalCombo : SalComboBox
	{
		public clsGlobalCombo()
		{
			WindowActions += clsGlobalCombo_WindowActions;
		}

		public SalBoolean IsEmpty()
		{
			// Counts as empty only when nothing is selected and no text is typed.
			return SelectedIndex < 0 && string.IsNullOrEmpty(Text);
		}

		public SalNumber SetListSelectedText(SalNumber nStart, SalString sText)
		{
			// The search starts after nStart, ignoring case; any nStart below 0 starts at item 0.
			// For example, nStart 2 checks items 3 and onward. A miss returns -1 and leaves the
			// selection unchanged.
			for (int i = Math.Max(0, (int)nStart + 1); i < Items.Count; i++)
			{
				if (string.Equals(Items[i].ToString(), (string)sText, StringComparison.OrdinalIgnoreCase))
				{
					SelectedIndex = i;
					return i;
				}
			}
			return -1;
		}

		private void clsGlobalCombo_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Int.PM_Mußfeld:
					e.Handled = true;
					Int.MarkMußfeld(this, e.WParam);
					e.Return = e.WParam;
					break;
			}
		}
	}
}

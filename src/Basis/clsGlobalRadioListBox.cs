/*
 * Multi-select list box whose items each carry a display text and a number; selections can be read
 * and set by index or by that number. IsIndex checks every index argument, so a null or
 * out-of-range index reads as unselected or as a null value. The focus index is tracked in
 * clickedIndex, which mouse-down and key-down update. ListGetFocusIndex falls back to the first
 * selected item and then to 0, and returns -1 for an empty list.
 */
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalRadioListBox : SalListBox
	{
		private sealed class Entry
		{
			public string Text;
			public SalNumber Value;
			public override string ToString() => Text;
		}

		public clsGlobalRadioListBox()
		{
			SelectionMode = SelectionMode.MultiSimple;
		}

		public SalBoolean ListClear()
		{
			Items.Clear();
			return true;
		}

		public SalNumber AddValue(SalString sText, SalBoolean bSelected, SalNumber nValue)
		{
			// The Entry's ToString supplies the text the list box paints, and Value rides along
			// for ListGetValue and SelectValue.
			int i = Items.Add(new Entry { Text = sText, Value = nValue });
			if (bSelected)
			{
				SetSelected(i, true);
			}
			return i;
		}

		public SalNumber ListQueryCount()
		{
			return Items.Count;
		}

		public SalNumber ListQueryMultiCount()
		{
			return SelectedIndices.Count;
		}

		public SalBoolean ListQueryState(SalNumber nIndex)
		{
			return IsIndex(nIndex) && GetSelected((int)nIndex);
		}

		public SalBoolean GetListItemState(SalNumber nIndex)
		{
			return ListQueryState(nIndex);
		}

		public SalNumber ListGetValue(SalNumber nIndex)
		{
			return IsIndex(nIndex) ? ((Entry)Items[(int)nIndex]).Value : SalNumber.Null;
		}

		public SalNumber ListGetFocusIndex()
		{
			return Items.Count == 0 ? -1 : FocusedIndex();
		}

		public SalBoolean SetListSelectedItems(SalNumber nIndex, SalBoolean bSelected)
		{
			// Index -1 stands for every item; BeginUpdate and EndUpdate spare a repaint for each
			// SetSelected call.
			if (nIndex == -1)
			{
				BeginUpdate();
				for (int i = 0; i < Items.Count; i++)
				{
					SetSelected(i, bSelected);
				}
				EndUpdate();
				return true;
			}
			if (!IsIndex(nIndex))
			{
				return false;
			}
			SetSelected((int)nIndex, bSelected);
			return true;
		}

		public SalBoolean SelectValue(SalNumber nValue, SalNumber nState)
		{
			bool found = false;
			for (int i = 0; i < Items.Count; i++)
			{
				// Every item with that value is set, not only the first; any non-zero nState
				// selects and 0 deselects.
				if (((Entry)Items[i]).Value == nValue)
				{
					SetSelected(i, nState != 0);
					found = true;
				}
			}
			return found;
		}

		private bool IsIndex(SalNumber n)
		{
			return !n.IsNull && n >= 0 && n < Items.Count;
		}

		private int FocusedIndex()
		{
			// ein Klick setzt den Fokus auf den Eintrag; ohne Klick gilt der erste markierte
			int i = clickedIndex >= 0 && clickedIndex < Items.Count ? clickedIndex : (SelectedIndices.Count > 0 ? SelectedIndices[0] : 0);
			return i;
		}

		private int clickedIndex = -1;

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// IndexFromPoint gives -1 for a click below the last item, and FocusedIndex then
			// ignores the stored value.
			clickedIndex = IndexFromPoint(e.Location);
			base.OnMouseDown(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			clickedIndex = SelectedIndex;
		}
	}
}

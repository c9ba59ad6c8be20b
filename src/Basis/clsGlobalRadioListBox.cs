using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>List box whose entries carry a number (value) and can be selected each on its own.</summary>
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

		/// <summary>Removes all entries.</summary>
		public SalBoolean ListClear()
		{
			Items.Clear();
			return true;
		}

		/// <summary>Appends an entry with its value, selected or not; returns its index.</summary>
		public SalNumber AddValue(SalString sText, SalBoolean bSelected, SalNumber nValue)
		{
			int i = Items.Add(new Entry { Text = sText, Value = nValue });
			if (bSelected)
			{
				SetSelected(i, true);
			}
			return i;
		}

		/// <summary>Number of entries.</summary>
		public SalNumber ListQueryCount()
		{
			return Items.Count;
		}

		/// <summary>Number of selected entries.</summary>
		public SalNumber ListQueryMultiCount()
		{
			return SelectedIndices.Count;
		}

		/// <summary>Is the entry selected?</summary>
		public SalBoolean ListQueryState(SalNumber nIndex)
		{
			return IsIndex(nIndex) && GetSelected((int)nIndex);
		}

		/// <summary>Is the entry selected? (same as ListQueryState)</summary>
		public SalBoolean GetListItemState(SalNumber nIndex)
		{
			return ListQueryState(nIndex);
		}

		/// <summary>The value of the entry, NULL for no entry.</summary>
		public SalNumber ListGetValue(SalNumber nIndex)
		{
			return IsIndex(nIndex) ? ((Entry)Items[(int)nIndex]).Value : SalNumber.Null;
		}

		/// <summary>Index of the entry that has the focus (-1: none).</summary>
		public SalNumber ListGetFocusIndex()
		{
			return Items.Count == 0 ? -1 : FocusedIndex();
		}

		/// <summary>Selects (or deselects) the entry at nIndex; -1: all entries.</summary>
		public SalBoolean SetListSelectedItems(SalNumber nIndex, SalBoolean bSelected)
		{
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

		/// <summary>Sets the selection state (0 off, else on) of the entries that carry the value.</summary>
		public SalBoolean SelectValue(SalNumber nValue, SalNumber nState)
		{
			bool found = false;
			for (int i = 0; i < Items.Count; i++)
			{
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
			// a click on an entry (SAM_Click) has moved the focus rectangle there; without a click the first selected one
			int i = clickedIndex >= 0 && clickedIndex < Items.Count ? clickedIndex : (SelectedIndices.Count > 0 ? SelectedIndices[0] : 0);
			return i;
		}

		private int clickedIndex = -1;

		protected override void OnMouseDown(MouseEventArgs e)
		{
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

using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// Drop-down table column whose entries carry a number: the cell shows an entry's text, GetSelValue gives the
	/// number of the entry the context row's cell holds, SetSelectOnValue puts the entry of a number into the cell.
	/// </summary>
	public class clsColDropDownList : clsColSpr
	{
		private readonly List<SalNumber> values = new List<SalNumber>();

		public clsColDropDownList()
		{
			CellType = CellType.ComboBox;
		}

		/// <summary>Removes all entries.</summary>
		public new SalBoolean Clear()
		{
			values.Clear();
			return ClearList();
		}

		/// <summary>Appends an entry with its number; returns its index.</summary>
		public SalNumber AddItemValue(SalString sText, SalNumber nValue)
		{
			SalNumber i = AddListItem(-1, sText);
			if (i >= 0)
			{
				values.Insert((int)i, nValue);
			}
			return i;
		}

		/// <summary>The number of the entry the cell at the context row holds; FALSE (value NULL) if it holds none.</summary>
		public SalBoolean GetSelValue(ref SalNumber nValue)
		{
			int i = (int)GetListSelectedIndex();
			if (i < 0 || i >= values.Count)
			{
				nValue = SalNumber.Null;
				return false;
			}
			nValue = values[i];
			return true;
		}

		/// <summary>Puts the entry that carries the number into the cell at the context row (empties it if none does).</summary>
		public SalBoolean SetSelectOnValue(SalNumber nValue)
		{
			int i = values.IndexOf(nValue);
			SetListSelectedIndex(i);
			return i >= 0;
		}
	}
}

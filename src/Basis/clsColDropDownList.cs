/*
 * A table-column combo cell that keeps a number for each entry in a list parallel to the entries,
 * so a selected index maps to its number.
 */
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	// Klappliste in einer Tabellenspalte, deren Einträge eine Nummer tragen
	public class clsColDropDownList : clsColSpr
	{
		private readonly List<SalNumber> values = new List<SalNumber>();

		public clsColDropDownList()
		{
			CellType = CellType.ComboBox;
		}

		public new SalBoolean Clear()
		{
			values.Clear();
			return ClearList();
		}

		public SalNumber AddItemValue(SalString sText, SalNumber nValue)
		{
			SalNumber i = AddListItem(-1, sText);
			if (i >= 0)
			{
				// Inserting at the index the entry received keeps values aligned with the list
				// positions.
				values.Insert((int)i, nValue);
			}
			return i;
		}

		public SalBoolean GetSelValue(ref SalNumber nValue)
		{
			int i = (int)GetListSelectedIndex();
			// With no selection, or an index beyond values, the result is Null and the method
			// returns false.
			if (i < 0 || i >= values.Count)
			{
				nValue = SalNumber.Null;
				return false;
			}
			nValue = values[i];
			return true;
		}

		public SalBoolean SetSelectOnValue(SalNumber nValue)
		{
			int i = values.IndexOf(nValue);
			// An unknown value gives -1, which is passed on as the selection, and the method
			// returns false.
			SetListSelectedIndex(i);
			return i >= 0;
		}
	}
}

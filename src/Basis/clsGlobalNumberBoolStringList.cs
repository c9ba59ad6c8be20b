/*
 * Stores number, flag and text triples in insertion order and returns them by the index that Add
 * handed out. Item copies all three into the caller's ref variables, turning the flag back into 1
 * or 0. It returns false and leaves them untouched when the index is null or outside 0 to
 * ItemCount() - 1.
 */
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	// Einträge (Nummer, Kennzeichen, Text), z. B. Knoten eines Baums mit Elternknoten, "ist Bereich" und Beschriftung
	public class clsGlobalNumberBoolStringList
	{
		private sealed class Entry
		{
			public SalNumber Number;
			public bool Flag;
			public SalString Text;
		}

		private readonly List<Entry> items = new List<Entry>();

		public SalNumber Add(SalNumber nNumber, SalNumber bFlag, SalString sText)
		{
			items.Add(new Entry { Number = nNumber, Flag = bFlag, Text = sText });
			return items.Count - 1;
		}

		public SalBoolean Clear()
		{
			items.Clear();
			return true;
		}

		public SalNumber ItemCount() => items.Count;

		public SalBoolean Item(SalNumber nIndex, ref SalNumber nNumber, ref SalNumber bFlag, ref SalString sText)
		{
			if (nIndex.IsNull || nIndex < 0 || nIndex >= items.Count)
				return false;
			Entry e = items[(int)nIndex];
			nNumber = e.Number;
			bFlag = e.Flag ? 1 : 0;
			sText = e.Text;
			return true;
		}
	}
}

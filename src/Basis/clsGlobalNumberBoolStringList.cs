using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// A list of (number, flag, text) entries, e.g. loadable elements with "selected" and their name, or tree nodes
	/// with their parent node, "is an area" and their caption. The flag counts as set when it is not 0.
	/// </summary>
	public class clsGlobalNumberBoolStringList
	{
		private sealed class Entry
		{
			public SalNumber Number;
			public bool Flag;
			public SalString Text;
		}

		private readonly List<Entry> items = new List<Entry>();

		/// <summary>Appends an entry; returns its index (the node id when the list holds a tree).</summary>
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

		/// <summary>Reads the entry at <paramref name="nIndex"/> (0-based); FALSE outside the list.</summary>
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

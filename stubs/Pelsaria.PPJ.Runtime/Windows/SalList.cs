// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL's list functions for combo and list boxes.
using System.Collections;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	/// <summary>SalListInsertItem, SalListSetSelect and SalListQueryText on the items of a combo or list box.</summary>
	internal static class SalList {
		/// <summary>SalListInsertItem: -1 (or an index past the end) appends; returns the index.</summary>
		public static SalNumber Insert(IList items, SalNumber index, SalString text) {
			if (index < 0 || index >= items.Count) {
				return items.Add((string)text);
			}
			items.Insert((int)index, (string)text);
			return index;
		}

		/// <summary>SalListSetSelect: FALSE for an index the list does not have (-1 or NULL clears the selection).</summary>
		public static SalBoolean Select(ListControl list, IList items, SalNumber index) {
			int i = index.IsNull ? -1 : (int)index;
			if (i >= items.Count || i < -1) {
				return false;
			}
			list.SelectedIndex = i;
			return true;
		}

		/// <summary>SalListQueryText: the entry's text, "" for an index the list does not have.</summary>
		public static SalString Text(IList items, SalNumber index) => index >= 0 && index < items.Count ? items[(int)index].ToString() : "";
	}
}

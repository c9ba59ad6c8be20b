// Ersatz für Pelsaria.PPJ.Runtime: SALs Listenfunktionen für Kombinations- und Listenfelder.
using System.Collections;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	internal static class SalList {
		public static SalNumber Insert(IList items, SalNumber index, SalString text) {
			if (index < 0 || index >= items.Count) {
				return items.Add((string)text);
			}
			items.Insert((int)index, (string)text);
			return index;
		}

		public static SalBoolean Select(ListControl list, IList items, SalNumber index) {
			int i = index.IsNull ? -1 : (int)index;
			if (i >= items.Count || i < -1) {
				return false;
			}
			list.SelectedIndex = i;
			return true;
		}

		public static SalString Text(IList items, SalNumber index) => index >= 0 && index < items.Count ? items[(int)index].ToString() : "";
	}
}

// Ersatz für Pelsaria.PPJ.Runtime: die Funktionen der Vis-Bibliothek.
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Vis {
	public static partial class Vis {
		/// <summary>
		/// This stub only checks that the handle is not null, so a window that has been destroyed
		/// still counts; VisWinIsWindow asks whether the window exists.
		/// </summary>
		public static SalBoolean WinIsWindow(SalWindowHandle h) => !h.IsNull;

		public static SalNumber ListFindString(SalWindowHandle h, SalNumber start, SalString text) {
			ListControl list = h.Window as ListControl;
			System.Collections.IList items = list is ComboBox cb ? (System.Collections.IList)cb.Items : list is ListBox lb ? lb.Items : null;
			if (items == null) {
				return -1;
			}
			for (int i = Math.Max(0, (int)start + 1); i < items.Count; i++) {
				if (string.Equals(items[i]?.ToString(), (string)text, StringComparison.OrdinalIgnoreCase)) {
					return i;
				}
			}
			return -1;
		}
	}
}

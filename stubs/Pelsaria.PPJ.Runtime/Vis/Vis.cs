// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: the Vis function library and its visual settings,
// written from the callers in src/.
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Vis {
	public static partial class Vis {
		/// <summary>VisWinIsWindow: does the handle refer to a living window?</summary>
		public static SalBoolean WinIsWindow(SalWindowHandle h) => !h.IsNull;

		/// <summary>VisListFindString: index of the first entry (after start) equal to the text, -1 if none.</summary>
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

// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: the SAL window tree (forms, items, columns).
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public static class SalWindowTree {
		/// <summary>
		/// SAL children of a window: its items wherever a container (tool bar, frame) holds them, without the
		/// items of other top-level or table windows; a table window's children are its columns.
		/// </summary>
		public static List<Control> Children(Control parent) {
			List<Control> list = new List<Control>();
			if (parent is SalTableWindowBase tbl) {
				foreach (SalTableColumn c in tbl.Columns) {
					list.Add(c);
				}
				return list;
			}
			Collect(parent, list);
			return list;
		}

		private static void Collect(Control parent, List<Control> list) {
			List<Control> items = new List<Control>();
			foreach (Control c in parent.Controls) {
				items.Add(c);
			}
			// stable by TabIndex: the order of the window's outline
			items = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(items, c => c.TabIndex));
			foreach (Control c in items) {
				if (c is Form) {
					continue;
				}
				if (c is ISalWindow) {
					list.Add(c);
				}
				if (!(c is SalTableWindowBase) && !(c is MdiClient)) {
					Collect(c, list);
				}
			}
		}

		/// <summary>The top-level window (form) an item belongs to.</summary>
		public static Control FormOf(Control c) {
			if (c is SalTableColumn col && col.TableWindow != null) {
				c = col.TableWindow;
			}
			while (c != null && !(c is Form)) {
				c = c.Parent;
			}
			return c;
		}

		/// <summary>Finds a child item by name (SAL names are case-insensitive).</summary>
		public static Control FindChild(Control parent, string name) {
			foreach (Control c in Children(parent)) {
				if (string.Equals(c.Name, name, System.StringComparison.OrdinalIgnoreCase)) {
					return c;
				}
			}
			return null;
		}
	}
}

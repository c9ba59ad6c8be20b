// Ersatz für Pelsaria.PPJ.Runtime: der SAL-Fensterbaum (Formen, Elemente, Spalten).
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public static class SalWindowTree {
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
			// nach TabIndex: die Reihenfolge der Gliederung des Fensters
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

		public static Control FormOf(Control c) {
			if (c is SalTableColumn col && col.TableWindow != null) {
				c = col.TableWindow;
			}
			while (c != null && !(c is Form)) {
				c = c.Parent;
			}
			return c;
		}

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

// Ersatz für Pelsaria.PPJ.Runtime: SALs Standardverhalten der Fensterfunktionen.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public static class SalWindowDefaults {
		public const int COLOR_IndexWindow = 100;

		public static SalNumber Action(Control window, WindowActionsEventArgs e) => SalNumber.Null;

		public static SalBoolean SetFocus(Control c) {
			if (c is Form f) {
				f.Activate();
				return true;
			}
			return c.Focus() || c.CanSelect;
		}

		public static SalBoolean Destroy(Control c) {
			if (c is SalForm f) {
				f.DestroyForm();
			} else if (c is Form form) {
				form.Close();
			} else {
				c.Dispose();
			}
			return true;
		}

		public static SalBoolean SetColor(Control c, SalNumber index, SalNumber color) {
			Color col = ToColor(color);
			if (index == COLOR_IndexWindow) {
				c.BackColor = col;
			} else {
				c.ForeColor = col;
			}
			return true;
		}

		// eine SAL-Farbe ist 0x00BBGGRR
		public static Color ToColor(SalNumber color) {
			int v = (int)color;
			return Color.FromArgb(v & 0xFF, (v >> 8) & 0xFF, (v >> 16) & 0xFF);
		}

		public static SalWindowHandle ParentOf(Control c) {
			if (c is SalTableColumn col) {
				return col.TableWindow;
			}
			if (c is Form f) {
				return (Control)f.MdiParent ?? f.Owner;
			}
			Control p = c.Parent;
			while (p != null && !(p is ISalWindow)) {
				p = p.Parent;
			}
			return p;
		}
	}

	public class SalWindow {
		public static object FromHandle(SalWindowHandle handle, Type type) {
			Control c = handle.Window;
			return c != null && type.IsInstanceOfType(c) ? c : null;
		}
	}
}

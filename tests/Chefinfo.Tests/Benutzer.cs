using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Chefinfo.Tests {
	// Tasten und Mausklicks, wie die Nachrichtenschleife sie weitergibt: PreProcessControlMessage, dann WndProc
	// des Elements mit dem Fokus (bzw. des geklickten)
	internal static class Benutzer {
		private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_CHAR = 0x102, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202;
		private static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

		private static void Nachricht(Control c, int msg, int wParam, int lParam) {
			Message m = Message.Create(c.Handle, msg, (IntPtr)wParam, (IntPtr)lParam);
			if (c.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
				wndProc.Invoke(c, new object[] { m });
			Application.DoEvents();
		}

		private static Control Fokus(Control fenster) => Gesucht(fenster, c => c.Focused) ?? fenster;

		public static Control Gesucht(Control c, Func<Control, bool> passt) {
			if (passt(c))
				return c;
			foreach (Control k in c.Controls) {
				Control t = Gesucht(k, passt);
				if (t != null)
					return t;
			}
			return null;
		}

		public static void Taste(Control fenster, Keys taste) {
			Nachricht(Fokus(fenster), WM_KEYDOWN, (int)taste, 0);
			Nachricht(Fokus(fenster), WM_KEYUP, (int)taste, 0);
		}

		public static void Tippe(Control fenster, string text) {
			foreach (char z in text) {
				Keys k = char.IsLetterOrDigit(z) ? (Keys)char.ToUpperInvariant(z) : z == ',' ? Keys.Oemcomma : z == '.' ? Keys.OemPeriod : Keys.Space;
				Nachricht(Fokus(fenster), WM_KEYDOWN, (int)k, 0);
				Nachricht(Fokus(fenster), WM_CHAR, z, 0);
				Nachricht(Fokus(fenster), WM_KEYUP, (int)k, 0);
			}
		}

		public static void Klick(Control c, Point p) {
			int lParam = p.Y << 16 | p.X & 0xFFFF;
			// der Klick gibt dem Element den Fokus
			if (!c.ContainsFocus)
				c.Focus();
			Nachricht(c, WM_LBUTTONDOWN, 1, lParam);
			Nachricht(c, WM_LBUTTONUP, 0, lParam);
		}

		public static void Klick(SalTableColumn col, int row) {
			DataGridView grid = ReportsHelfer.Gitter(col.TableWindow);
			foreach (DataGridViewColumn gc in grid.Columns)
				if (gc.Tag == col) {
					Rectangle r = grid.GetCellDisplayRectangle(gc.Index, row, false);
					Klick(grid, new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				}
		}

		// Klick in die Zelle; ist ihr Editor offen, bekommt er den Fokus und sein Text wird überschrieben; mit Tab weiter
		public static void Tippe(Control fenster, int row, SalTableColumn col, string text) {
			Klick(col, row);
			Control editor = ReportsHelfer.Gitter(fenster).EditingControl;
			editor?.Focus();
			(editor as IDataGridViewEditingControl)?.PrepareEditingControlForEdit(true);
			Tippe(fenster, text);
			Taste(fenster, Keys.Tab);
		}
	}
}

using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Chefinfo.Tests {
	// Tasten und Mausklicks, wie die Nachrichtenschleife sie weitergibt: PreProcessControlMessage, dann WndProc
	// des Elements mit dem Fokus (bzw. des geklickten)
	internal static class Benutzer {
		/// <summary>
		/// Win32 message numbers for key and left/right mouse button messages, as defined by
		/// Windows.
		/// </summary>
		private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_CHAR = 0x102, WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202,
			WM_LBUTTONDBLCLK = 0x203, WM_RBUTTONDOWN = 0x204;
		/// <summary>
		/// Control.WndProc is protected, so reflection is used to deliver a message the way the
		/// message loop would.
		/// </summary>
		private static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

		// zwischen dem Drücken und dem Loslassen der Maustaste läuft die Nachrichtenschleife nicht (eine Liste wählt
		// sonst, solange die Taste gedrückt ist, den Eintrag unter dem Mauszeiger des Bildschirms)
		private static void Nachricht(Control c, int msg, int wParam, int lParam) {
			Message m = Message.Create(c.Handle, msg, (IntPtr)wParam, (IntPtr)lParam);
			// PreProcessControlMessage lets dialog keys and shortcuts act first. Only a message it
			// does not process reaches WndProc.
			if (c.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
				wndProc.Invoke(c, new object[] { m });
			if (msg != WM_LBUTTONDOWN)
				Application.DoEvents();
		}

		/// <summary>
		/// Focused is true only for the control that holds the focus itself. If no control has it,
		/// the window gets the message.
		/// </summary>
		private static Control Fokus(Control fenster) => Gesucht(fenster, c => c.Focused) ?? fenster;

		/// <summary>
		/// Depth-first and parent before children, so a matching parent wins over its children.
		/// Returns null if nothing matches.
		/// </summary>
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
			// The focus is looked up again because the key down may have moved it, for example
			// Tab. Key up then goes to the new element.
			Nachricht(Fokus(fenster), WM_KEYUP, (int)taste, 0);
		}

		public static void Tippe(Control fenster, string text) {
			foreach (char z in text) {
				// A letter or digit uses its upper-case code, which is its Keys value ('a' is
				// Keys.A, 65; '7' is Keys.D7, 55). Every other character except comma and period
				// is sent as Space down/up, and only WM_CHAR carries the real character.
				Keys k = char.IsLetterOrDigit(z) ? (Keys)char.ToUpperInvariant(z) : z == ',' ? Keys.Oemcomma : z == '.' ? Keys.OemPeriod : Keys.Space;
				Nachricht(Fokus(fenster), WM_KEYDOWN, (int)k, 0);
				Nachricht(Fokus(fenster), WM_CHAR, z, 0);
				Nachricht(Fokus(fenster), WM_KEYUP, (int)k, 0);
			}
		}

		/// <summary>
		/// y goes into the high word and x into the low word; x is masked so a negative x cannot
		/// overwrite the y bits. (10, 20) gives 20 &lt;&lt; 16 | 10 = 1310730.
		/// </summary>
		private static int Punkt(Point p) => p.Y << 16 | p.X & 0xFFFF;

		/// <summary>
		/// Halves are rounded down: width 5 at X 0 gives x 2.
		/// </summary>
		private static Point Mitte(Rectangle r) => new Point(r.X + r.Width / 2, r.Y + r.Height / 2);

		public static void Klick(Control c, Point p) {
			// der Klick gibt dem Element den Fokus
			if (!c.ContainsFocus)
				c.Focus();
			// wParam 1 is MK_LBUTTON, the button held during the press; the release sends 0.
			Nachricht(c, WM_LBUTTONDOWN, 1, Punkt(p));
			Nachricht(c, WM_LBUTTONUP, 0, Punkt(p));
		}

		/// <summary>
		/// The point is in client coordinates, as mouse messages carry them.
		/// </summary>
		public static void Klick(Control c) => Klick(c, Mitte(c.ClientRectangle));

		// die Mitte der Zelle (Spaltenname oder -Tag); eine verdeckte holt der Benutzer mit der Bildlaufleiste ins Bild
		private static Point Zelle(DataGridView grid, object spalte, int row) {
			// The column matches by its Tag object or by its Name. Single throws if none or more
			// than one column matches.
			DataGridViewColumn gc = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == spalte || c.Name.Equals(spalte));
			// A display width of 0 means the column is scrolled out of view.
			if (grid.GetCellDisplayRectangle(gc.Index, row, false).Width == 0)
				grid.FirstDisplayedScrollingColumnIndex = gc.Index;
			return Mitte(grid.GetCellDisplayRectangle(gc.Index, row, false));
		}

		public static void Klick(DataGridView grid, object spalte, int row) => Klick(grid, Zelle(grid, spalte, row));

		/// <summary>
		/// The SalTableColumn object itself is compared with the grid column's Tag.
		/// </summary>
		public static void Klick(SalTableColumn col, int row) => Klick(ReportsHelfer.Gitter(col.TableWindow), col, row);

		// Klick in die Zelle; ist ihr Editor offen, bekommt er den Fokus und sein Text wird überschrieben (ein leerer Text:
		// F2 öffnet ihn, Entf löscht); mit Tab weiter
		public static void Tippe(Control fenster, int row, SalTableColumn col, string text) {
			Klick(col, row);
			if (text.Length == 0)
				Taste(fenster, Keys.F2);
			// EditingControl is null when no editor opened; both following calls then do nothing.
			Control editor = ReportsHelfer.Gitter(fenster).EditingControl;
			// The editor needs the focus so the typed keys reach it and not the grid.
			// PrepareEditingControlForEdit(true) selects all its text so typing replaces it.
			editor?.Focus();
			(editor as IDataGridViewEditingControl)?.PrepareEditingControlForEdit(true);
			if (text.Length == 0)
				Taste(fenster, Keys.Delete);
			Tippe(fenster, text);
			Taste(fenster, Keys.Tab);
		}

		// Klick ins Feld, sein Text wird überschrieben (ein leerer Text mit Entf gelöscht); mit Tab weiter
		public static void Feld(TextBox feld, string text) {
			Klick(feld);
			// Selecting all makes the typed text replace the old content.
			feld.SelectAll();
			Tippe(feld, text);
			if (text.Length == 0)
				Taste(feld, Keys.Delete);
			Taste(feld, Keys.Tab);
		}

		// Doppelklick auf den Zeilenkopf
		public static void Doppelklick(Control fenster, int row) {
			DataGridView grid = ReportsHelfer.Gitter(fenster);
			// x lies in the middle of the row header, y in the middle of the row.
			Point p = new Point(grid.RowHeadersWidth / 2, Mitte(grid.GetRowDisplayRectangle(row, false)).Y);
			Klick(grid, p);
			// Windows sends down, up, double-click, up. The first Klick gives down and up, and
			// WM_LBUTTONDBLCLK takes the place of the second down.
			Nachricht(grid, WM_LBUTTONDBLCLK, 1, Punkt(p));
			Nachricht(grid, WM_LBUTTONUP, 0, Punkt(p));
		}

		// was die Aktion aufklappt (Kontextmenü, Liste eines Auswahlfelds), ein Fenster ohne Eltern, das Nachrichten bekommt
		private sealed class Aufgeklappt : IMessageFilter {
			public Control Fenster;
			/// <summary>
			/// The last visible control without a parent that is not a Form and gets a message is
			/// kept. Returning false lets every message through.
			/// </summary>
			public bool PreFilterMessage(ref Message m) {
				Control c = Control.FromHandle(m.HWnd);
				if (c != null && c.Parent == null && !(c is Form) && c.Visible)
					Fenster = c;
				return false;
			}
		}

		private static Control Aufklappen(Action aktion) {
			Aufgeklappt a = new Aufgeklappt();
			// The filter is active only while the action runs. It is removed even if the action
			// throws, and no popup seen means an exception.
			Application.AddMessageFilter(a);
			try {
				aktion();
			} finally {
				Application.RemoveMessageFilter(a);
			}
			return a.Fenster ?? throw new InvalidOperationException("nothing opened");
		}

		// Rechtsklick in die Zelle, dann Klick auf den Eintrag des Kontextmenüs
		public static void Kontextmenü(SalTableColumn col, int row, string eintrag) {
			DataGridView grid = ReportsHelfer.Gitter(col.TableWindow);
			// wParam 2 is MK_RBUTTON; only the press is sent. The cast throws if the popup is not
			// a ToolStripDropDown.
			ToolStripDropDown menü = (ToolStripDropDown)Aufklappen(() => Nachricht(grid, WM_RBUTTONDOWN, 2, Punkt(Zelle(grid, col, row))));
			Point p = Mitte(menü.Items.Cast<ToolStripItem>().Single(i => i.Text == eintrag).Bounds);
			// Moving the mouse first makes the entry the active one before it is clicked.
			foreach (int msg in new[] { WM_MOUSEMOVE, WM_LBUTTONDOWN, WM_LBUTTONUP })
				Nachricht(menü, msg, 0, Punkt(p));
		}

		// ein verdeckter Eintrag wird erst ins Bild gerollt
		public static void Wähle(ListBox l, string eintrag) {
			// FindString matches a prefix, ignoring case, and gives the first hit. With no hit it
			// gives -1, and GetItemRectangle then throws.
			int i = l.FindString(eintrag);
			if (!l.ClientRectangle.Contains(Mitte(l.GetItemRectangle(i))))
				l.TopIndex = i;
			Klick(l, Mitte(l.GetItemRectangle(i)));
		}

		// ein Klick in die Auswahlzelle öffnet ihre Liste (war sie nicht die aktuelle Zelle, der zweite)
		public static void Wähle(SalTableColumn col, int row, string eintrag) {
			DataGridView grid = ReportsHelfer.Gitter(col.TableWindow);
			Control liste = Aufklappen(() => {
				Klick(col, row);
				// The second click is sent only if the first did not leave a dropped-down ComboBox
				// editor.
				if (!(grid.EditingControl is ComboBox c && c.DroppedDown))
					Klick(col, row);
			});
			Eintrag(liste, (ComboBox)grid.EditingControl, eintrag);
		}

		// Klick auf den Pfeil des Auswahlfelds, dann auf den Eintrag in seiner Liste
		public static void Wähle(ComboBox c, string eintrag) => Eintrag(Aufklappen(() => Klick(c, new Point(c.Width - 6, c.Height / 2))), c, eintrag);

		private static void Eintrag(Control liste, ComboBox c, string eintrag) {
			Nachricht(liste, WM_LBUTTONDOWN, 1, 0);
			// The press goes to the list's corner and the release over the entry. Index 2 with
			// ItemHeight 15 gives y = 30 + 7 + 1 = 38, counted from the list's top.
			Nachricht(liste, WM_LBUTTONUP, 0, Punkt(new Point(liste.Width / 2, c.FindStringExact(eintrag) * c.ItemHeight + c.ItemHeight / 2 + 1)));
		}
	}
}

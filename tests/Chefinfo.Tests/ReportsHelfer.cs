/*
 * Shared helpers for the Chefinfo tests. Each SQL helper opens its own connection, runs its
 * statements and disconnects; Exec commits, while Zahl and Text read one value through an INTO
 * bind into a Wert object. Fenster, Klick and Gitter find open forms, ribbon entries and grids.
 * Zeile, Wähle and Fokus work on table rows. WennOffen acts on modal dialogs that would otherwise
 * block the calling code.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using Xunit;

namespace Chefinfo.Tests {
	public static class ReportsHelfer {
		/// <summary>
		/// Bind target for Lies: the INTO variable :n or :s names one of these fields, which is
		/// then returned.
		/// </summary>
		private sealed class Wert {
			public SalNumber n = 0;
			public SalString s = "";
		}

		public static void Exec(params string[] sql) {
			SalSqlHandle h = new SalSqlHandle();
			// A failed connection or statement fails the test with the SQL error text. All
			// statements of one call are committed together at the end.
			Assert.True(h.Connect(), h.ErrorText);
			try {
				foreach (string s in sql)
					Assert.True(h.PrepareAndExecute(s), s + ": " + h.ErrorText);
				Assert.True(h.Commit(), h.ErrorText);
			} finally {
				h.Disconnect();
			}
		}

		private static Wert Lies(string select, string ziel) {
			Wert w = new Wert();
			SalSqlHandle h = new SalSqlHandle();
			Assert.True(h.Connect(), h.ErrorText);
			try {
				using (new SqlContext(w)) {
					Assert.True(h.PrepareAndExecute(select + "\r\nINTO " + ziel), h.ErrorText);
					SalNumber fetch = 0;
					// A query that returns no row fails the test instead of returning the default
					// 0 or "".
					Assert.True(h.FetchNext(ref fetch), "no row: " + select);
				}
			} finally {
				h.Disconnect();
			}
			return w;
		}

		public static decimal Zahl(string select) => Lies(select, ":n").n.Value;

		public static string Text(string select) => Lies(select, ":s").s;

		public static T Fenster<T>() where T : Form {
			// If several forms match, the last one in OpenForms is returned. Disposed forms are
			// skipped, and null means none is open.
			T gefunden = null;
			foreach (Form f in Application.OpenForms)
				if (f is T t && !t.IsDisposed)
					gefunden = t;
			return gefunden;
		}

		/// <summary>
		/// Single throws if no ribbon item, or more than one, has this name.
		/// </summary>
		public static void Klick(string name) => Pelsaria.PelsaLin.Chefinfo.App.Statics.mdiMain.RibbonBar.GetAllItems().Single(i => i.Name == name).PerformClick();

		public static DataGridView Gitter(Control c) => (DataGridView)Benutzer.Gesucht(c, g => g is DataGridView);

		public static SalNumber Fokus(SalFormTableWindow t) {
			SalNumber row = 0;
			SalWindowHandle h = SalWindowHandle.Null;
			// The row of the focused cell, for example the new row after pbNeu.
			Assert.True(t.QueryFocusCell(ref row, ref h));
			return row;
		}

		public static SalNumber Neu(clsGlobalTblVerwaltung t) {
			t.pbNeu.PerformClick();
			return Fokus(t);
		}

		public static SalNumber Zeile(SalFormTableWindow t, SalTableColumn col, string text) {
			SalNumber row = Sys.TBL_MinRow;
			while (t.FindNextRow(ref row, 0, 0))
				if (((string)((SalTableWindow)t).GetCellText(row, col)).Trim() == text)
					return row;
			// Returns -1 instead of throwing, so callers must check the result.
			return -1;
		}

		// wie ein Klick auf die Zeile: sie hat den Fokus und ist als einzige markiert
		public static void Wähle(SalFormTableWindow t, SalNumber row) {
			// Clears every row's selection first, so only this row stays selected.
			t.SetFlagsAnyRows(Sys.ROW_Selected, false, 0, 0);
			t.SetFocusRow(row);
			t.SetContextRow(row);
			t.SetRowFlags(row, Sys.ROW_Selected, true);
		}

		public static void Schließen(SalForm f) {
			if (f != null && !f.IsDisposed)
				f.Close();
		}

		// die Tabelle, die die Liste auf der ersten Seite einer Reportvorschau zeigt
		public static DataTable Liste(Form vorschau) {
			TabControl seiten = vorschau.Controls.OfType<TabControl>().Single();
			return (DataTable)seiten.TabPages[0].Controls.OfType<DataGridView>().Single().DataSource;
		}

		// wählt im Suchfenster (Stellvertreter unter stubs/modules) die Zeile mit dem Schlüssel und übernimmt sie
		public static void Übernimm(Form f, SalNumber schlüssel) {
			((ListView)Benutzer.Gesucht(f, c => c is ListView)).Items.Cast<ListViewItem>().Single(i => i.Tag.Equals(schlüssel)).Selected = true;
			((Button)Benutzer.Gesucht(f, c => c is Button && c.Text == "Übernehmen")).PerformClick();
		}

		// führt aktion aus, sobald ein Fenster vom Typ T sichtbar ist (ein modaler Dialog hält den Code an, der ihn
		// öffnet); vor diesem Code aufrufen
		public static void WennOffen<T>(Action<T> aktion) where T : Form {
			EventHandler idle = null;
			// The handler removes itself before calling aktion, so aktion runs only once even if
			// it opens another modal loop.
			idle = (s, e) => {
				T f = Fenster<T>();
				if (f == null || !f.Visible)
					return;
				Application.Idle -= idle;
				aktion(f);
			};
			Application.Idle += idle;
		}
	}
}

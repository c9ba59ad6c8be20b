using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Xunit;

namespace Chefinfo.Tests {
	public static class ReportsHelfer {
		private sealed class Wert {
			public SalNumber n = 0;
		}

		public static void Exec(params string[] sql) {
			SalSqlHandle h = new SalSqlHandle();
			Assert.True(h.Connect(), h.ErrorText);
			try {
				foreach (string s in sql)
					Assert.True(h.PrepareAndExecute(s), s + ": " + h.ErrorText);
				Assert.True(h.Commit(), h.ErrorText);
			} finally {
				h.Disconnect();
			}
		}

		public static decimal Zahl(string select) {
			Wert w = new Wert();
			SalSqlHandle h = new SalSqlHandle();
			Assert.True(h.Connect(), h.ErrorText);
			try {
				using (new SqlContext(w)) {
					Assert.True(h.PrepareAndExecute(select + "\r\nINTO :n"), h.ErrorText);
					SalNumber fetch = 0;
					Assert.True(h.FetchNext(ref fetch), "no row: " + select);
				}
			} finally {
				h.Disconnect();
			}
			return w.n.Value;
		}

		public static T Fenster<T>() where T : Form {
			T gefunden = null;
			foreach (Form f in Application.OpenForms)
				if (f is T t && !t.IsDisposed)
					gefunden = t;
			return gefunden;
		}

		public static void Klick(string name) => Pelsaria.PelsaLin.Chefinfo.App.Statics.mdiMain.RibbonBar.GetAllItems().Single(i => i.Name == name).PerformClick();

		public static DataGridView Gitter(Control c) => c as DataGridView ?? c.Controls.Cast<Control>().Select(Gitter).FirstOrDefault(g => g != null);

		// wie der Benutzer: die Zelle bekommt den Fokus, ihr Editor den Text
		public static void Tippe(DataGridView g, int zeile, string spalte, string text) {
			g.CurrentCell = g[spalte, zeile];
			Assert.True(g.BeginEdit(true));
			g.EditingControl.Text = text;
		}

		// die Tabelle, die die Liste auf der ersten Seite einer Reportvorschau zeigt
		public static DataTable Liste(Form vorschau) {
			TabControl seiten = vorschau.Controls.OfType<TabControl>().Single();
			return (DataTable)seiten.TabPages[0].Controls.OfType<DataGridView>().Single().DataSource;
		}

		// führt aktion aus, sobald ein Fenster vom Typ T sichtbar ist (ein modaler Dialog hält den Code an, der ihn
		// öffnet); vor diesem Code aufrufen
		public static void WennOffen<T>(Action<T> aktion) where T : Form {
			EventHandler idle = null;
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

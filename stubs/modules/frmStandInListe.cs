// Plain list window the stand-ins under stubs/modules are built on (the list, card and report windows of the other Hera modules).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// A window titled for its purpose that lists the rows of one table of the open firm, each column as the database
	/// has it (a plain list; a table the schema does not have shows a line saying so). A window opened for a caller
	/// answers it with the row the user takes (double click or "Übernehmen"): PM_Hallo with wParam and lParam = the
	/// row's key.
	/// </summary>
	public class frmStandInListe : SalForm
	{
		public const int PM_Hallo = 16686;
		private const int MaxZeilen = 2000;

		protected readonly ListView liste = new ListView();
		protected readonly Label lblHinweis = new Label();
		protected readonly Button pbÜbernehmen = new Button();
		protected readonly Button pbSchließen = new Button();
		private readonly FlowLayoutPanel leiste = new FlowLayoutPanel();

		/// <summary>The window that gets the chosen row (Null: nobody).</summary>
		public SalWindowHandle hWndAufrufer = SalWindowHandle.Null;
		/// <summary>The table listed; empty lists nothing.</summary>
		public string Tabelle = "";
		/// <summary>The column whose value is the row's key (answered to the caller).</summary>
		public string Schlüsselspalte = "";
		/// <summary>Further condition of the rows (SQL, without WHERE).</summary>
		public string Bedingung = "";
		/// <summary>Sort order (SQL, without ORDER BY); empty sorts by the key column.</summary>
		public string Sortierung = "";

		public frmStandInListe()
		{
			Size = new Size(640, 420);
			liste.View = View.Details;
			liste.FullRowSelect = true;
			liste.GridLines = true;
			liste.HideSelection = false;
			liste.MultiSelect = false;
			liste.Dock = DockStyle.Fill;
			liste.DoubleClick += (s, e) => Übernehmen();
			lblHinweis.Dock = DockStyle.Top;
			lblHinweis.Height = 22;
			lblHinweis.TextAlign = ContentAlignment.MiddleLeft;
			leiste.Dock = DockStyle.Bottom;
			leiste.Height = 34;
			leiste.FlowDirection = FlowDirection.RightToLeft;
			pbSchließen.AutoSize = true;
			pbÜbernehmen.AutoSize = true;
			pbSchließen.Text = Basis.Int.NLSTranslate("Schließen");
			pbSchließen.Click += (s, e) => Close();
			pbÜbernehmen.Text = Basis.Int.NLSTranslate("Übernehmen");
			pbÜbernehmen.Click += (s, e) => Übernehmen();
			leiste.Controls.Add(pbSchließen);
			leiste.Controls.Add(pbÜbernehmen);
			Controls.Add(liste);
			Controls.Add(lblHinweis);
			Controls.Add(leiste);
		}

		/// <summary>Sets the window up: title, table, key column, caller.</summary>
		protected void Einrichten(SalString titel, string tabelle, string schlüssel, SalWindowHandle aufrufer)
		{
			Text = titel;
			Tabelle = tabelle;
			Schlüsselspalte = schlüssel;
			hWndAufrufer = aufrufer;
		}

		/// <summary>Shows the window as a child of the MDI window of owner.</summary>
		protected void Öffnen(Control owner)
		{
			Show(owner ?? (Control)Sys.hWndMDI);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			pbÜbernehmen.Visible = !hWndAufrufer.IsNull;
			Füllen();
		}

		/// <summary>The row the user chose, or null.</summary>
		protected ListViewItem GewählteZeile => liste.SelectedItems.Count > 0 ? liste.SelectedItems[0] : null;

		/// <summary>The key of the chosen row (Null when none is chosen).</summary>
		public SalNumber GewählterSchlüssel
		{
			get
			{
				ListViewItem zeile = GewählteZeile;
				return zeile?.Tag is SalNumber n ? n : SalNumber.Null;
			}
		}

		/// <summary>Answers the caller with the chosen row.</summary>
		protected virtual void Übernehmen()
		{
			SalNumber schlüssel = GewählterSchlüssel;
			if (schlüssel.IsNull || hWndAufrufer.IsNull)
			{
				return;
			}
			hWndAufrufer.SendMessage(PM_Hallo, schlüssel, schlüssel);
		}

		private sealed class Locals
		{
			public SalString sTabelle = "";
			public SalString sSpalte = "";
			public SalString sSchlüssel = "";
			public SalString sZeile = "";
			public SalNumber nFetch = 0;
		}

		/// <summary>Reads the rows of the table into the list.</summary>
		public void Füllen()
		{
			liste.BeginUpdate();
			try
			{
				liste.Items.Clear();
				liste.Columns.Clear();
				if (Tabelle.Length == 0)
				{
					lblHinweis.Text = "";
					return;
				}
				SalSqlHandle h = new SalSqlHandle();
				if (!h.Connect())
				{
					lblHinweis.Text = Basis.Int.NLSTranslate("Keine Verbindung zur Datenbank.");
					return;
				}
				try
				{
					Lesen(h);
				}
				finally
				{
					h.Disconnect();
				}
			}
			finally
			{
				liste.EndUpdate();
			}
		}

		private void Lesen(SalSqlHandle h)
		{
			Locals l = new Locals { sTabelle = Tabelle };
			List<string> spalten = new List<string>();
			WhenSqlErrorHandler fehler = x => false;
			using (new SqlContext(l))
			{
				if (h.PrepareAndExecute("SELECT column_name FROM information_schema.columns\r\nWHERE table_schema = current_schema() AND table_name = :sTabelle\r\nORDER BY ordinal_position\r\nINTO :sSpalte", fehler))
				{
					while (h.FetchNext(ref l.nFetch, fehler))
					{
						spalten.Add(l.sSpalte);
					}
				}
				if (spalten.Count == 0)
				{
					lblHinweis.Text = Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Tabelle ##1 gibt es in dieser Datenbank nicht."), Tabelle);
					return;
				}
				List<string> bedingungen = new List<string>();
				if (spalten.Contains("i_firm_refid"))
				{
					bedingungen.Add("i_firm_refid = " + (string)Basis.Var.Statics.gsFirmRefID);
				}
				else if (spalten.Contains("i_firmid"))
				{
					bedingungen.Add("i_firmid = " + (string)Basis.Var.Statics.gsFirmRefID);
				}
				if (Bedingung.Length > 0)
				{
					bedingungen.Add("(" + Bedingung + ")");
				}
				List<string> texte = new List<string>();
				foreach (string spalte in spalten)
				{
					texte.Add("COALESCE(" + spalte + "::text, '')");
					liste.Columns.Add(spalte, 110);
				}
				string schlüssel = Schlüsselspalte.Length > 0 && spalten.Contains(Schlüsselspalte) ? Schlüsselspalte : "NULL";
				string reihenfolge = Sortierung.Length > 0 ? Sortierung : (schlüssel != "NULL" ? schlüssel : spalten[0]);
				string sql = "SELECT COALESCE(" + schlüssel + "::text, ''), concat_ws(chr(9), " + string.Join(", ", texte) + ")\r\n"
					+ "FROM " + Tabelle + "\r\n"
					+ (bedingungen.Count > 0 ? "WHERE " + string.Join(" AND ", bedingungen) + "\r\n" : "")
					+ "ORDER BY " + reihenfolge + "\r\n"
					+ "LIMIT " + MaxZeilen + "\r\n"
					+ "INTO :sSchlüssel, :sZeile";
				if (!h.PrepareAndExecute(sql, fehler))
				{
					lblHinweis.Text = Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Tabelle ##1 kann nicht gelesen werden: ##2"), Tabelle + "~" + h.ErrorText);
					return;
				}
				int anzahl = 0;
				while (h.FetchNext(ref l.nFetch, fehler))
				{
					string[] werte = ((string)l.sZeile).Split('\t');
					ListViewItem zeile = new ListViewItem(werte[0]);
					for (int i = 1; i < werte.Length; i++)
					{
						zeile.SubItems.Add(werte[i]);
					}
					zeile.Tag = l.sSchlüssel.IsValidNumber() ? l.sSchlüssel.ToNumber() : SalNumber.Null;
					liste.Items.Add(zeile);
					anzahl++;
				}
				lblHinweis.Text = Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1: ##2 Einträge"), Tabelle + "~" + anzahl.ToString());
			}
		}

		/// <summary>Brings the window to the front, choosing the row whose key is schlüssel.</summary>
		public void Zeigen(SalNumber schlüssel)
		{
			foreach (ListViewItem zeile in liste.Items)
			{
				if (zeile.Tag is SalNumber n && n == schlüssel)
				{
					zeile.Selected = true;
					zeile.EnsureVisible();
					break;
				}
			}
			Basis.Int.ZeigeFenster(this, SalWindowHandle.Null);
		}
	}
}

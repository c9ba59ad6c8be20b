// Listenfenster, auf dem die Stellvertreter unter stubs/modules aufbauen: die Zeilen einer Tabelle des offenen Mandanten
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	public class frmStandInListe : SalForm
	{
		public const int PM_Hallo = 16686;
		private const int MaxZeilen = 2000;

		protected readonly ListView liste = new ListView();
		protected readonly Label lblHinweis = new Label();
		protected readonly Button pbÜbernehmen = new Button();
		protected readonly Button pbSchließen = new Button();
		private readonly FlowLayoutPanel leiste = new FlowLayoutPanel();

		public SalWindowHandle hWndAufrufer = SalWindowHandle.Null;
		public string Tabelle = "";
		public string Schlüsselspalte = "";
		// Bedingung und Sortierung: SQL ohne WHERE und ORDER BY
		public string Bedingung = "";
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

		protected void Einrichten(SalString titel, string tabelle, string schlüssel, SalWindowHandle aufrufer)
		{
			Text = titel;
			Tabelle = tabelle;
			Schlüsselspalte = schlüssel;
			hWndAufrufer = aufrufer;
		}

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

		protected ListViewItem GewählteZeile => liste.SelectedItems.Count > 0 ? liste.SelectedItems[0] : null;

		public SalNumber GewählterSchlüssel
		{
			get
			{
				ListViewItem zeile = GewählteZeile;
				return zeile?.Tag is SalNumber n ? n : SalNumber.Null;
			}
		}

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

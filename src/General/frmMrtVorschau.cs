// Einfacher Ersatz für die Report-Engine hinter General.Int.MrtReport (.mrt-Vorlagen werden nicht gerendert): eine
// Vorschau mit Titel, Zeitraum, Auswahl und Tabellen; ein Klick sendet die Aktion des Reports an die MDI (PM_RSNotify).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Each instance shows one report run with one tab per table. Only the first table gets action
	/// links, titles from the header entries, and hidden columns.
	/// </summary>
	public class frmMrtVorschau : SalForm
	{
		private readonly MrtParams p;
		// eine Vorschau behält die Daten ihres Laufs, auch wenn der Report seine Tabellen neu füllt
		private readonly List<DataTable> daten;
		/// <summary>
		/// Keyed by column name, which is the component name without its leading d, ignoring case.
		/// A later action for the same column replaces an earlier one.
		/// </summary>
		private readonly Dictionary<string, MrtAktion> aktionen = new Dictionary<string, MrtAktion>(StringComparer.OrdinalIgnoreCase);
		private readonly TabControl tabs = new TabControl();

		public frmMrtVorschau(MrtParams par)
		{
			p = par;
			daten = par.dataList.ConvertAll(t => t.Copy());
			foreach (MrtAktion a in p.mrtAktionList)
			{
				aktionen[Spaltenname(a.Komponente)] = a;
			}
			Name = "frmMrtVorschau";
			// A null or empty title falls back to the translated "Report", and the bold header
			// label reuses this text.
			Text = string.IsNullOrEmpty(p.titel) ? Basis.Int.NLSTranslate("Report") : (string)p.titel;
			Size = new Size(900, 560);
			Aufbauen();
		}

		public static frmMrtVorschau Anzeigen(MrtParams p)
		{
			frmMrtVorschau f = new frmMrtVorschau(p);
			// Without a parent window, the MDI frame owns the preview.
			Control owner = p.parent.IsNull ? (Control)Sys.hWndMDI : p.parent.Window;
			f.Show(owner);
			return f;
		}

		private static string Spaltenname(string komponente)
		{
			// Komponenten der Vorlage heißen wie ihre Spalte mit "d" davor (dName zeigt Name)
			return komponente != null && komponente.Length > 1 && komponente[0] == 'd' ? komponente.Substring(1) : komponente ?? "";
		}

		private void Aufbauen()
		{
			Panel kopf = new Panel { Dock = DockStyle.Top, Height = 80, Padding = new Padding(8, 6, 8, 4) };
			List<string> zeilen = new List<string>();
			// Null parts are left out, and an entry may itself hold line breaks.
			if (!p.zeitraum.IsNull)
				zeilen.Add(p.zeitraum);
			if (!p.auswahl.IsNull)
				zeilen.Add(p.auswahl);
			if (!p.auswertungskreis.IsNull)
				zeilen.Add(Basis.Int.NLSTranslate("Auswertungskreis") + " " + p.auswertungskreis.ToString(0));
			Label titel = new Label { Text = Text, Dock = DockStyle.Top, Height = 24, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold), Name = "lblTitel" };
			Label text = new Label { Text = string.Join("\r\n", zeilen), Dock = DockStyle.Fill, Name = "lblKopf" };
			kopf.Controls.Add(text);
			kopf.Controls.Add(titel);
			// Joining with \n and splitting again counts the lines inside entries too. A period
			// plus a two-line selection gives 3 lines and a height of 36 + 45 = 81. No lines still
			// counts 1, giving 51.
			int anzahl = string.Join("\n", zeilen).Split('\n').Length;
			kopf.Height = 36 + 15 * Math.Max(1, anzahl);

			tabs.Dock = DockStyle.Fill;
			for (int i = 0; i < daten.Count; i++)
			{
				DataTable t = daten[i];
				DataGridView g = Liste(t, i == 0);
				TabPage seite = new TabPage(t.TableName) { Name = "tp" + t.TableName };
				seite.Controls.Add(g);
				tabs.TabPages.Add(seite);
			}
			// The fill control is added before the top one because WinForms docks the last-added
			// control first, so the header takes the top and the tabs get the rest.
			Controls.Add(tabs);
			Controls.Add(kopf);
		}

		private DataGridView Liste(DataTable t, bool haupt)
		{
			DataGridView g = new DataGridView
			{
				Dock = DockStyle.Fill,
				ReadOnly = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				RowHeadersVisible = false,
				SelectionMode = DataGridViewSelectionMode.CellSelect,
				AutoGenerateColumns = false,
				ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
				Name = "grid" + t.TableName,
			};
			g.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
			foreach (DataColumn c in t.Columns)
			{
				DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn
				{
					Name = c.ColumnName,
					DataPropertyName = c.ColumnName,
					HeaderText = haupt ? Spaltentitel(c.ColumnName) : c.ColumnName,
					SortMode = DataGridViewColumnSortMode.NotSortable,
				};
				if (IsZahl(c.DataType))
				{
					col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					// Only decimal and double get the global decimal format, while int and long
					// are just right-aligned.
					if (c.DataType == typeof(decimal) || c.DataType == typeof(double))
						col.DefaultCellStyle.Format = (string)Basis.Var.Statics.gsDecimalFormat;
				}
				// A column with an action is drawn like a link, with the action's hint as tooltip.
				if (haupt && aktionen.TryGetValue(c.ColumnName, out MrtAktion a))
				{
					col.DefaultCellStyle.ForeColor = Color.Blue;
					col.DefaultCellStyle.Font = new Font(Font, FontStyle.Underline);
					col.ToolTipText = a.Hinweis;
				}
				if (haupt && Ausgeblendet(c.ColumnName))
					col.Visible = false;
				g.Columns.Add(col);
			}
			// With AutoGenerateColumns off, only the columns built above appear, bound through
			// DataPropertyName.
			g.DataSource = t;
			if (haupt)
				g.CellClick += Liste_CellClick;
			return g;
		}

		private static bool IsZahl(Type t)
		{
			return t == typeof(decimal) || t == typeof(double) || t == typeof(int) || t == typeof(long);
		}

		private bool Ausgeblendet(string spalte)
		{
			foreach (MrtSpalte s in p.mrtAusgeblendeteSpaltenList)
			{
				if (!s.Sichtbar && string.Equals(Spaltenname(s.Komponente), spalte, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		// Überschrift aus Kopftabellen und Kopfeinträgen mit derselben Endnummer (Wert03: Ueberschrift103, BezPeriode03)
		private string Spaltentitel(string spalte)
		{
			// Takes the trailing digits, for example "03" from Wert03. A column without them keeps
			// its own name as title.
			Match m = Regex.Match(spalte, @"(\d+)$");
			if (!m.Success)
				return spalte;
			string nummer = m.Groups[1].Value;
			List<string> texte = new List<string>();
			// Starts at 1 and skips the main table. Only tables with exactly one row count as
			// header tables.
			for (int i = 1; i < daten.Count; i++)
			{
				DataTable t = daten[i];
				if (t.Rows.Count != 1)
					continue;
				foreach (DataColumn c in t.Columns)
				{
					// The character before the digits must not be a digit, so for "03"
					// BezPeriode03 matches and Periode103 does not.
					if (c.ColumnName.EndsWith(nummer, StringComparison.Ordinal) && !char.IsDigit(c.ColumnName[c.ColumnName.Length - nummer.Length - 1]))
					{
						string s = Convert.ToString(t.Rows[0][c], CultureInfo.CurrentCulture);
						if (!string.IsNullOrEmpty(s))
							texte.Add(s);
					}
				}
			}
			foreach (MrtHeaderEintrag h in p.mrtHeaderEintragList)
			{
				if (h.Name != null && h.Name.EndsWith(nummer, StringComparison.Ordinal) && !char.IsDigit(h.Name[h.Name.Length - nummer.Length - 1]) && !string.IsNullOrEmpty(h.Text))
					texte.Add(h.Text);
			}
			// Several matches become stacked lines, which the header shows because its WrapMode is
			// set to wrap.
			return texte.Count > 0 ? string.Join("\r\n", texte) : spalte;
		}

		private void Liste_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Clicks on the column header report a row index of -1 and are ignored.
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			DataGridView g = (DataGridView)sender;
			string spalte = g.Columns[e.ColumnIndex].Name;
			DataRowView zeile = g.Rows[e.RowIndex].DataBoundItem as DataRowView;
			if (zeile != null)
				AktionAusführen(spalte, zeile.Row);
		}

		private bool AktionAusführen(string spalte, DataRow zeile)
		{
			if (!aktionen.TryGetValue(spalte, out MrtAktion a) || string.IsNullOrEmpty(a.Aktion))
				return false;
			// The template's placeholders are filled from the clicked row first. The action number
			// is then read from the text before the first comma.
			string text = Ersetzen(a.Aktion, zeile);
			int komma = text.IndexOf(',');
			// For example, "12,{Liste.Nr}" with Nr 7 becomes "12,7", giving action 12 and value
			// "7". Without a comma the whole text is the number and the value is empty. A number
			// that does not parse sends nothing and returns false.
			string nummer = komma < 0 ? text : text.Substring(0, komma);
			string wert = komma < 0 ? "" : text.Substring(komma + 1);
			if (!int.TryParse(nummer.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int aktion))
				return false;
			SalWindowHandle ziel = p.parent.IsNull ? Sys.hWndMDI : p.parent;
			// The value travels to the parent, or to the MDI frame, as a string handle with the
			// PM_RSNotify message.
			ziel.SendMessage(Chefinfo.mdiMain.PM_RSNotify, aktion, ((SalString)wert).ToHandle());
			return true;
		}

		// {Tabelle.Spalte}: Wert der Spalte in der Zeile (eigene Tabelle) oder in der ersten Zeile der Tabelle
		private string Ersetzen(string vorlage, DataRow zeile)
		{
			// The table part cannot contain a dot, so {A.B.C} reads table A and column "B.C".
			// Table names are compared ignoring case. A missing table, column or a DBNull value
			// becomes "", so no placeholder survives.
			return Regex.Replace(vorlage, @"\{([^.}]+)\.([^}]+)\}", m =>
			{
				string tabelle = m.Groups[1].Value;
				string spalte = m.Groups[2].Value;
				DataRow r = null;
				if (string.Equals(zeile.Table.TableName, tabelle, StringComparison.OrdinalIgnoreCase))
					r = zeile;
				else
				{
					foreach (DataTable t in daten)
					{
						if (string.Equals(t.TableName, tabelle, StringComparison.OrdinalIgnoreCase) && t.Rows.Count > 0)
						{
							r = t.Rows[0];
							break;
						}
					}
				}
				if (r == null || !r.Table.Columns.Contains(spalte) || r[spalte] is DBNull)
					return "";
				return Convert.ToString(r[spalte], CultureInfo.CurrentCulture);
			});
		}
	}
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.General;

namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>
	/// "Zahlungen bearbeiten" (Chefinfo window 20): the loaded payments of the liquidity planning (cif_li_zahlung) with
	/// their line and element, filtered by element and due dates; the correction of each payment can be entered and is
	/// saved (pbOk). Opened from the menu (all payments) or by a drill-down of the liquidity report with the text
	/// "element~period" (the period as the report's column header gives it: "dd.MM. - dd.MM.yyyy", or a date for what is
	/// due before it). Element 0 stands for all elements. PM_Hallo reads the payments again (after a load; with the
	/// handle of such a text as lParam, for that element and period).
	/// </summary>
	public class frmCif_FZahlungen : SalForm
	{
		private const int PM_Hallo = 16686;
		private const int FENSTER = 20;

		public SalNumber nElement = 0;
		public SalDateTime dtVon = SalDateTime.Null;
		public SalDateTime dtBis = SalDateTime.Null;

		public Basis.clsGlobalLabel label1;
		public Basis.clsGlobalCombo cmbElement;
		public Basis.clsGlobalLabel label2;
		public clsFi_dfdPeriode dfdVon;
		public Basis.clsGlobalLabel label3;
		public clsFi_dfdPeriode dfdBis;
		public Basis.clsGlobalPushbutton pbFüllen;
		public DataGridView tblZahlungen;
		public Basis.clsGlobalAnzString dfsSumme;
		public Basis.clsGlobalPushbutton pbOk;
		public Basis.clsGlobalPbFrmEsc pbEsc;

		private readonly DataTable daten = new DataTable("Zahlungen");
		private readonly List<SalNumber> elemente = new List<SalNumber>();

		private sealed class Locals
		{
			public SalNumber nZahlung = 0;
			public SalDateTime dtFaellig = SalDateTime.Null;
			public SalString sZeile = "";
			public SalString sElement = "";
			public SalNumber nKonto = SalNumber.Null;
			public SalString sText = "";
			public SalNumber nBetrag = 0;
			public SalNumber nKorrektur = 0;
			public SalNumber nElement = 0;
			public SalString sName = "";
		}

		public frmCif_FZahlungen(SalNumber lParam)
		{
			InitializeComponent();
			Auswahl(lParam > 0 ? SalString.FromHandle(lParam) : SalString.Null);
			WindowActions += frmCif_FZahlungen_WindowActions;
		}

		/// <summary>Opens the payments; <paramref name="lParam"/> is 0 or the handle of the text "element~period".</summary>
		public static frmCif_FZahlungen CreateWindow(Control owner, SalNumber lParam)
		{
			frmCif_FZahlungen w = new frmCif_FZahlungen(lParam);
			w.Show(owner);
			return w;
		}

		private void InitializeComponent()
		{
			Panel kopf = new Panel { Dock = DockStyle.Top, Height = 36 };
			label1 = new Basis.clsGlobalLabel { Name = "label1", Location = new Point(8, 10), Size = new Size(60, 16), Text = Basis.Int.NLSTranslate("&Element:") };
			cmbElement = new Basis.clsGlobalCombo { Name = "cmbElement", Location = new Point(70, 7), Size = new Size(200, 22) };
			label2 = new Basis.clsGlobalLabel { Name = "label2", Location = new Point(280, 10), Size = new Size(60, 16), Text = Basis.Int.NLSTranslate("fällig &ab:") };
			dfdVon = new clsFi_dfdPeriode { Name = "dfdVon", Location = new Point(340, 7), Size = new Size(100, 22), Label = label2 };
			label3 = new Basis.clsGlobalLabel { Name = "label3", Location = new Point(448, 10), Size = new Size(30, 16), Text = Basis.Int.NLSTranslate("&bis:") };
			dfdBis = new clsFi_dfdPeriode { Name = "dfdBis", Location = new Point(480, 7), Size = new Size(100, 22), Label = label3 };
			pbFüllen = new Basis.clsGlobalPushbutton { Name = "pbFüllen", Location = new Point(590, 6), Size = new Size(90, 24), Text = Basis.Int.NLSTranslate("&füllen (F5)"), AcceleratorKey = Keys.F5 };
			kopf.Controls.AddRange(new Control[] { label1, cmbElement, label2, dfdVon, label3, dfdBis, pbFüllen });

			Panel fuß = new Panel { Dock = DockStyle.Bottom, Height = 36 };
			dfsSumme = new Basis.clsGlobalAnzString { Name = "dfsSumme", Location = new Point(8, 10), Size = new Size(420, 17) };
			pbOk = new Basis.clsGlobalPushbutton { Name = "pbOk", Location = new Point(500, 6), Size = new Size(85, 25), Text = Basis.Int.NLSTranslate("&speichern") };
			pbEsc = new Basis.clsGlobalPbFrmEsc { Name = "pbEsc", Location = new Point(592, 6), Size = new Size(85, 25) };
			fuß.Controls.AddRange(new Control[] { dfsSumme, pbOk, pbEsc });

			daten.Columns.Add("Zahlung", typeof(int));
			daten.Columns.Add("Fällig", typeof(DateTime));
			daten.Columns.Add("Zeile", typeof(string));
			daten.Columns.Add("Element", typeof(string));
			daten.Columns.Add("Konto", typeof(int));
			daten.Columns.Add("Text", typeof(string));
			daten.Columns.Add("Betrag", typeof(decimal));
			daten.Columns.Add("Korrektur", typeof(decimal));
			daten.Columns.Add("Summe", typeof(decimal), "Betrag + ISNULL(Korrektur, 0)");
			tblZahlungen = new DataGridView
			{
				Name = "tblZahlungen",
				Dock = DockStyle.Fill,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				RowHeadersVisible = false,
				SelectionMode = DataGridViewSelectionMode.CellSelect,
				DataSource = daten,
			};
			tblZahlungen.DataBindingComplete += (s, e) => SpaltenEinrichten();
			tblZahlungen.CellEndEdit += (s, e) => SummeZeigen();

			Controls.Add(tblZahlungen);
			Controls.Add(kopf);
			Controls.Add(fuß);
			Name = "frmCif_FZahlungen";
			Text = Basis.Int.NLSTranslate("Zahlungen bearbeiten");
			Size = new Size(760, 460);
			pbFüllen.WindowActions += pbFüllen_WindowActions;
			pbOk.WindowActions += pbOk_WindowActions;
		}

		private void SpaltenEinrichten()
		{
			foreach (DataGridViewColumn c in tblZahlungen.Columns)
			{
				c.ReadOnly = c.Name != "Korrektur";
				c.SortMode = DataGridViewColumnSortMode.NotSortable;
				if (c.ValueType == typeof(decimal))
				{
					c.DefaultCellStyle.Format = (string)Basis.Var.Statics.gsDecimalFormat;
					c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				}
				else if (c.ValueType == typeof(DateTime))
					c.DefaultCellStyle.Format = (string)Basis.Var.Statics.gsDateFormat;
			}
			if (tblZahlungen.Columns.Contains("Zahlung"))
				tblZahlungen.Columns["Zahlung"].Visible = false;
			if (tblZahlungen.Columns.Contains("Korrektur"))
				tblZahlungen.Columns["Korrektur"].DefaultCellStyle.BackColor = Color.LightYellow;
		}

		/// <summary>
		/// Reads the drill-down text "element~period": the element and, from the period, the due dates (a range
		/// "dd.MM. - dd.MM.yyyy" as its days, a single date as "due before it").
		/// </summary>
		public void Auswahl(SalString sAuswahl)
		{
			nElement = 0;
			dtVon = SalDateTime.Null;
			dtBis = SalDateTime.Null;
			string s = sAuswahl;
			if (s.Length == 0)
				return;
			int tilde = s.IndexOf('~');
			string element = tilde < 0 ? s : s.Substring(0, tilde);
			string periode = tilde < 0 ? "" : s.Substring(tilde + 1).Trim();
			if (int.TryParse(element.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int e))
				nElement = e;
			Match bereich = Regex.Match(periode, @"^(\d{1,2})\.(\d{1,2})\.\s*-\s*(\d{1,2})\.(\d{1,2})\.(\d{4})$");
			Match datum = Regex.Match(periode, @"^(\d{1,2})\.(\d{1,2})\.(\d{4})$");
			if (bereich.Success)
			{
				int jahrBis = int.Parse(bereich.Groups[5].Value, CultureInfo.InvariantCulture);
				int monatVon = int.Parse(bereich.Groups[2].Value, CultureInfo.InvariantCulture);
				int monatBis = int.Parse(bereich.Groups[4].Value, CultureInfo.InvariantCulture);
				int jahrVon = monatVon > monatBis ? jahrBis - 1 : jahrBis;
				dtVon = new SalDateTime(jahrVon, monatVon, int.Parse(bereich.Groups[1].Value, CultureInfo.InvariantCulture));
				dtBis = new SalDateTime(jahrBis, monatBis, int.Parse(bereich.Groups[3].Value, CultureInfo.InvariantCulture));
			}
			else if (datum.Success)
			{
				dtBis = new SalDateTime(int.Parse(datum.Groups[3].Value, CultureInfo.InvariantCulture), int.Parse(datum.Groups[2].Value, CultureInfo.InvariantCulture),
					int.Parse(datum.Groups[1].Value, CultureInfo.InvariantCulture)) - 1;
			}
		}

		private void frmCif_FZahlungen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					e.Handled = true;
					General.Var.Statics.CiFenster.Create(FENSTER, this, SalWindowHandle.Null);
					ElementeFüllen();
					dfdVon.DateTime = dtVon;
					dfdBis.DateTime = dtBis;
					Füllen();
					break;
				case PM_Hallo:
					e.Handled = true;
					if (Sys.lParam > 0)
					{
						// a drill-down into the open window: its element and period
						Auswahl(SalString.FromHandle(Sys.lParam));
						ElementeFüllen();
						dfdVon.DateTime = dtVon;
						dfdBis.DateTime = dtBis;
					}
					Füllen();
					break;
				case Sys.SAM_Close:
					e.Handled = true;
					if (Geändert() && !Basis.Int.GlobalFrage(Basis.Int.NLSTranslate("Möchten Sie die geänderten Korrekturen verwerfen?")))
					{
						e.Return = 0;
						return;
					}
					e.Return = 1;
					break;
				case Sys.SAM_Destroy:
					e.Handled = true;
					General.Var.Statics.CiFenster.Destroy(FENSTER);
					break;
			}
		}

		private void ElementeFüllen()
		{
			cmbElement.Items.Clear();
			elemente.Clear();
			elemente.Add(0);
			cmbElement.Items.Add(Basis.Int.NLSTranslate("alle Elemente"));
			Locals l = new Locals();
			SalSqlHandle hSql = new SalSqlHandle();
			if (hSql.Connect())
			{
				using (new SqlContext(l))
				{
					SalNumber fetch = 0;
					if (hSql.PrepareAndExecute("SELECT i_element_refid, c_bezeichnung FROM cif_li_element WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID
						+ "\r\nORDER BY c_bezeichnung\r\nINTO :nElement, :sName"))
					{
						while (hSql.FetchNext(ref fetch))
						{
							elemente.Add(l.nElement);
							cmbElement.Items.Add((string)l.sName);
						}
					}
				}
				hSql.Disconnect();
			}
			int i = elemente.IndexOf(nElement);
			cmbElement.SelectedIndex = i >= 0 ? i : 0;
		}

		/// <summary>Reads the payments of the chosen element and due dates.</summary>
		public SalBoolean Füllen()
		{
			int i = cmbElement.SelectedIndex;
			nElement = i > 0 && i < elemente.Count ? elemente[i] : (SalNumber)0;
			dtVon = dfdVon.DateTime;
			dtBis = dfdBis.DateTime;
			daten.Rows.Clear();
			string where = "z.i_firm_refid = " + Basis.Var.Statics.gsFirmRefID;
			if (nElement > 0)
				where += " AND z.i_element_id = " + Basis.Int.SqlFormatInteger(nElement);
			if (!dtVon.IsNull)
				where += " AND z.d_netto_faellig >= " + Basis.Int.SqlFormatDate(dtVon);
			if (!dtBis.IsNull)
				where += " AND z.d_netto_faellig <= " + Basis.Int.SqlFormatDate(dtBis);
			Locals l = new Locals();
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return false;
			try
			{
				using (new SqlContext(l))
				{
					if (!hSql.PrepareAndExecute("SELECT z.i_zahlung_refid, z.d_netto_faellig, a.i_index || ' ' || a.c_text, e.c_bezeichnung, z.i_konto, z.c_text, "
						+ "z.dec_eigen_brutto, COALESCE(z.dec_eigen_korrektur, 0)\r\n"
						+ "FROM cif_li_zahlung z\r\n"
						+ "LEFT JOIN cif_li_zeilenaufbau a ON a.i_firm_refid = z.i_firm_refid AND a.i_zeilen_refid = z.i_aufbauzeile_id\r\n"
						+ "LEFT JOIN cif_li_element e ON e.i_firm_refid = z.i_firm_refid AND e.i_element_refid = z.i_element_id\r\n"
						+ "WHERE " + where + "\r\nORDER BY z.d_netto_faellig, a.i_index, z.i_zahlung_refid\r\n"
						+ "INTO :nZahlung, :dtFaellig, :sZeile, :sElement, :nKonto, :sText, :nBetrag, :nKorrektur"))
						return false;
					SalNumber fetch = 0;
					while (hSql.FetchNext(ref fetch))
					{
						daten.Rows.Add((int)l.nZahlung, l.dtFaellig.IsNull ? (object)DBNull.Value : l.dtFaellig.Value, (string)l.sZeile, (string)l.sElement,
							l.nKonto.IsNull ? (object)DBNull.Value : (int)l.nKonto, (string)l.sText, l.nBetrag.Value, l.nKorrektur.Value);
					}
				}
			}
			finally
			{
				hSql.Disconnect();
			}
			daten.AcceptChanges();
			SummeZeigen();
			return true;
		}

		private void SummeZeigen()
		{
			decimal summe = 0m;
			foreach (DataRow r in daten.Rows)
				if (r.RowState != DataRowState.Deleted && !(r["Summe"] is DBNull))
					summe += (decimal)r["Summe"];
			dfsSumme.Text = Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 Zahlungen, Summe ##2"),
				daten.Rows.Count.ToString() + "~" + ((SalNumber)summe).ToString(Basis.Var.Statics.gsDecimalFormat));
		}

		private bool Geändert()
		{
			tblZahlungen.EndEdit();
			return daten.GetChanges(DataRowState.Modified) != null;
		}

		/// <summary>Sets the correction of the payment in row <paramref name="nZeile"/> (0-based) of the list.</summary>
		public SalBoolean SetKorrektur(SalNumber nZeile, SalNumber nKorrektur)
		{
			if (nZeile < 0 || nZeile >= daten.Rows.Count)
				return false;
			daten.Rows[(int)nZeile]["Korrektur"] = nKorrektur.IsNull ? (object)DBNull.Value : nKorrektur.Value;
			SummeZeigen();
			return true;
		}

		/// <summary>Saves the changed corrections.</summary>
		public SalBoolean Speichern()
		{
			tblZahlungen.EndEdit();
			DataTable änderungen = daten.GetChanges(DataRowState.Modified);
			if (änderungen == null)
				return true;
			Locals l = new Locals();
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return false;
			try
			{
				using (new SqlContext(l))
				{
					foreach (DataRow r in änderungen.Rows)
					{
						l.nZahlung = (int)r["Zahlung"];
						l.nKorrektur = r["Korrektur"] is DBNull ? (SalNumber)0 : (SalNumber)(decimal)r["Korrektur"];
						if (!hSql.PrepareAndExecute("UPDATE cif_li_zahlung SET dec_eigen_korrektur = :nKorrektur WHERE i_firm_refid = "
							+ Basis.Var.Statics.gsFirmRefID + " AND i_zahlung_refid = :nZahlung"))
						{
							Basis.Int.GlobalSqlRollback(hSql);
							return false;
						}
					}
				}
				if (!Basis.Int.GlobalSqlCommit(hSql))
					return false;
			}
			finally
			{
				hSql.Disconnect();
			}
			daten.AcceptChanges();
			return true;
		}

		private void pbFüllen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				if (Geändert() && !Basis.Int.GlobalFrage(Basis.Int.NLSTranslate("Möchten Sie die geänderten Korrekturen verwerfen?")))
					return;
				e.Return = Füllen();
			}
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				e.Return = Speichern();
				if (!e.Return)
					Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Korrekturen können nicht gespeichert werden."));
			}
		}
	}
}

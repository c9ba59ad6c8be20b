/*
 * Shows the imported payments of the firm's liquidity plan in a table where only the correction
 * can be edited. A drilldown string of element and period is read by Auswahl, either at
 * construction or later through PM_Hallo, and fills the element number and the From and To dates.
 * ElementWählen then selects the matching combo entry, and Füllen refills the table. Before each
 * fill, PM_Populate builds the extra WHERE and ORDER clauses from the combo and date fields and
 * resets nSumme. Each fetched row then adds its amount and correction to nSumme, which is shown in
 * the toolbar.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;

namespace Pelsaria.PelsaLin.Chefinfo
{
	// Zahlungen bearbeiten: die geladenen Zahlungen der Liquiditätsplanung (cif_li_zahlung); nur die Korrektur kann
	// geändert werden. Der Drilldown des Liquiditätsreports gibt "Element~Zeitraum" mit (lParam als String-Handle).
	public class frmCif_FZahlungen : clsGlobalTblVerwaltung
	{
		/// <summary>
		/// These are the message numbers this form handles or forwards. CiFensterZahlungen is the
		/// key used to look up the window's name, help number and rights in CiFenster and to
		/// register the window there.
		/// </summary>
		private const int UMSG_Create = 16393;
		private const int UMSG_Destroy = 16394;
		private const int PM_Sql = 16584;
		private const int PM_Populate = 16585;
		private const int PM_Hallo = 16686;
		private const int CiFensterZahlungen = 20;

		/// <summary>
		/// Element filter; 0 means all elements and matches the first combo entry.
		/// </summary>
		public SalNumber nElement = 0;
		/// <summary>
		/// Total of amount plus correction over the loaded rows. PM_Populate resets it to 0, each
		/// fetched row adds to it, and an edit of the correction rebuilds it from the column sums.
		/// </summary>
		public SalNumber nSumme = 0;

		public clsGlobalLabel label1;
		public clsGlobalCombo cmbElement;
		public clsGlobalLabel label2;
		public clsFi_dfdPeriode dfdVon;
		public clsGlobalLabel label3;
		public clsFi_dfdPeriode dfdBis;
		public clsGlobalPushbutton pbFüllen;
		public clsGlobalAnzString dfsSumme;
		public clsColSpr cdtFällig;
		public clsColSpr csZeile;
		public clsColSpr csElement;
		public clsColSpr cnKonto;
		public clsGlobalSpalteGeldbetrag cnBetrag;
		public clsGlobalSpalteGeldbetrag cnKorrektur;

		/// <summary>
		/// Element numbers in the same order as the combo items, so a combo index maps directly to
		/// an element; index 0 holds 0 for all elements.
		/// </summary>
		private readonly List<SalNumber> elemente = new List<SalNumber>();
		/// <summary>
		/// Database expression of each column added through Spalte, looked up when that column is
		/// asked for its part of the SQL.
		/// </summary>
		private readonly Dictionary<SalTableColumn, SalString> datenbankSpalten = new Dictionary<SalTableColumn, SalString>();

		/// <summary>
		/// Fetch targets for the element query; SqlContext binds :nElement and :sName to these
		/// fields.
		/// </summary>
		private sealed class ElementLocals
		{
			public SalNumber nElement = 0;
			public SalString sName = "";
			public SalNumber nFetch = 0;
		}

		/// <summary>
		/// The controls must exist first because Auswahl writes the From and To fields. A zero
		/// handle leaves all filters empty.
		/// </summary>
		public frmCif_FZahlungen(SalNumber lParam)
		{
			InitializeComponent();
			if (lParam > 0)
				Auswahl(SalString.FromHandle(lParam));
		}

		public static frmCif_FZahlungen CreateWindow(Control owner, SalNumber lParam)
		{
			frmCif_FZahlungen w = new frmCif_FZahlungen(lParam);
			w.Show(owner);
			return w;
		}

		// "Element~Zeitraum": der Zeitraum wie im Spaltenkopf des Liquiditätsreports ("TT.MM. - TT.MM.JJJJ")
		// oder ein Datum, vor dem fällig ist
		private void Auswahl(SalString sAuswahl)
		{
			SalArray<SalString> saToken = new SalArray<SalString>();
			SalArray<SalString> saDatum = new SalArray<SalString>();
			SalDateTime dtVon = SalDateTime.Null;
			SalDateTime dtBis;
			// The part before the tilde is the element number; the part after it is a period or a
			// single date.
			sAuswahl.Tokenize("", "~", saToken);
			nElement = saToken[0].ToNumber();
			// Exactly two parts around the dash mean a range. Otherwise the text is one date and
			// the payments due before it are wanted, so To becomes the previous day and From stays
			// empty.
			if (saToken[1].Tokenize(" ", "-", saDatum) == 2)
			{
				dtBis = saDatum[1].ToDate();
				// The start has only day and month, so it takes the end's year. If that puts it
				// after the end, as for a range from December into January, the year before is
				// used.
				dtVon = (saDatum[0].Trim() + dtBis.Year().ToString(0)).ToDate();
				if (dtVon > dtBis)
					dtVon = (saDatum[0].Trim() + (dtBis.Year() - 1).ToString(0)).ToDate();
			}
			else
				dtBis = saToken[1].ToDate() - 1;
			dfdVon.DateTime = dtVon;
			dfdBis.DateTime = dtBis;
		}

		private void ElementWählen()
		{
			// IndexOf gives -1 for an element not in the list, which falls back to index 0, all
			// elements.
			cmbElement.SelectedIndex = System.Math.Max(0, elemente.IndexOf(nElement));
		}

		private SalBoolean Füllen()
		{
			// A refill would lose unsaved edits, so the user is asked first. Declining returns
			// false and leaves the table unchanged.
			if (AnyRows(Sys.ROW_Edited, 0) && !Basis.Int.GlobalFrage(Basis.Int.NLSTranslate("Möchten Sie die bearbeiteten Zeilen verwerfen?")))
				return false;
			// PM_Populate must run before Populate, because it sets the WHERE and ORDER additions
			// and resets the sum that the fetch then rebuilds.
			SendMessage(PM_Populate, 0, 0);
			return Populate();
		}

		private void SummeZeigen()
		{
			dfsSumme.Text = Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Summe: ##1"), nSumme.ToString(Basis.Var.Statics.gsDecimalFormat));
		}

		private void frmCif_FZahlungen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case UMSG_Create:
					frmCif_FZahlungen_OnUMSG_Create(sender, e);
					break;
				case PM_Populate:
					frmCif_FZahlungen_OnPM_Populate(sender, e);
					break;
				case Sys.SAM_FetchRowDone:
					e.Handled = true;
					// Each fetched row adds its amount and correction; a payment of 100 with a
					// correction of -20 raises the sum by 80.
					nSumme = nSumme + cnBetrag.Number + cnKorrektur.Number;
					SummeZeigen();
					break;
				case Sys.SAM_RowValidate:
					frmCif_FZahlungen_OnSAM_RowValidate(sender, e);
					break;
				case PM_Hallo:
					e.Handled = true;
					// A further drilldown into the open window carries its selection in lParam.
					// Without one, the current filters are kept and only refilled.
					if (Sys.lParam > 0)
					{
						Auswahl(SalString.FromHandle(Sys.lParam));
						ElementWählen();
					}
					e.Return = Füllen();
					break;
				case UMSG_Destroy:
					e.Handled = true;
					Sal.SendClassMessage(UMSG_Destroy, Sys.wParam, Sys.lParam);
					// Frees the window's CiFenster slot after the base class has run its destroy
					// handling.
					General.Var.Statics.CiFenster.Destroy(CiFensterZahlungen);
					break;
			}
		}

		/// <summary>
		/// Points the base table management at cif_li_zahlung of the current firm, registers the
		/// window in CiFenster and then runs the base class's create handling.
		/// </summary>
		private void frmCif_FZahlungen_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			isTableName = "cif_li_zahlung";
			isWhereFirmRefID = "i_firm_refid = " + Basis.Var.Statics.gsFirmRefID;
			isFirmSpalte = "i_firm_refid";
			isIniSection = Basis.Int.GlobalGetIniSection();
			isIniEintrag = General.Var.Statics.CiFenster.Name(CiFensterZahlungen);
			isHilfedatei = fcGlobal_NetHelp.GetHilfePfad(1037);
			inHilfeNr = General.Var.Statics.CiFenster.Help(CiFensterZahlungen);
			inRechteArt = General.Var.Statics.CiFenster.Recht(CiFensterZahlungen);
			General.Var.Statics.CiFenster.Create(CiFensterZahlungen, this, ihWndAufrufer);
			Sal.SendClassMessage(UMSG_Create, Sys.wParam, Sys.lParam);
			// Every column except the correction is locked, so a row can only change in that
			// value.
			foreach (SalTableColumn col in Columns)
			{
				if (col != cnKorrektur)
					col.SetColumnFlags(Sys.COL_Editable, false);
			}
		}

		private void frmCif_FZahlungen_OnPM_Populate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// With no combo selection, the element from the last Auswahl stays in force.
			if (cmbElement.SelectedIndex >= 0)
				nElement = elemente[cmbElement.SelectedIndex];
			isWhereZusatz = "";
			if (nElement > 0)
				isWhereZusatz = isWhereZusatz + "\r\nAND i_element_id = " + nElement.ToString(0);
			// The dates are passed as bind variables named after the date fields. An empty field
			// adds no bound on that side.
			if (!dfdVon.IsEmpty())
				isWhereZusatz = isWhereZusatz + "\r\nAND d_netto_faellig >= :dfdVon";
			if (!dfdBis.IsEmpty())
				isWhereZusatz = isWhereZusatz + "\r\nAND d_netto_faellig <= :dfdBis";
			// The payment number as second key keeps rows with the same due date in a fixed order.
			isOrder = "\r\nORDER BY d_netto_faellig, i_zahlung_refid";
			nSumme = 0;
			SummeZeigen();
			e.Return = true;
		}

		private void frmCif_FZahlungen_OnSAM_RowValidate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Makes the validated row current so the column values read below belong to it.
			SetContextRow(Sys.lParam);
			// eine ungültige Zahl lässt die Zelle leer
			if (GetRowFlags(Sys.lParam, Sys.ROW_Edited) && cnKorrektur.IsEmpty())
			{
				// Only an edited row with an empty correction is refused. Focus moves to that cell
				// and MessageCancel supplies the validation result.
				SetFocusCell(Sys.lParam, cnKorrektur, 0, -1);
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie die Korrektur ein."));
				return;
			}
			e.Return = 1;
		}

		// gelesen werden alle Spalten, gespeichert nur die Korrektur
		private void Spalte_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == PM_Sql && (Sys.wParam == 1 || sender == cnKorrektur))
			{
				e.Handled = true;
				// Every column wired to this handler was added through Spalte, so its entry in
				// datenbankSpalten exists.
				Basis.Int.SqlBuild(Sys.wParam, (SalTableColumn)sender, datenbankSpalten[(SalTableColumn)sender]);
			}
		}

		private void cnKorrektur_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_AnyEdit)
			{
				e.Handled = true;
				// An edit changes a value that was already counted, so the total is rebuilt from
				// the full column sums instead of adjusted.
				nSumme = ColumnSum(cnBetrag.GetColumnID(), 0, 0) + ColumnSum(cnKorrektur.GetColumnID(), 0, 0);
				SummeZeigen();
			}
		}

		private void cmbElement_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Create)
			{
				e.Handled = true;
				ElementLocals l = new ElementLocals();
				// Both lists are cleared and filled in step so that combo index and element number
				// stay aligned. Entry 0 is always all elements.
				cmbElement.Items.Clear();
				elemente.Clear();
				cmbElement.Items.Add(Basis.Int.NLSTranslate("alle Elemente"));
				elemente.Add(0);
				using (new SqlContext(l))
				{
					// Loads the current firm's elements sorted by name; if the statement fails,
					// only the all-elements entry remains.
					if (Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute("SELECT i_element_refid, c_bezeichnung FROM cif_li_element\r\nWHERE i_firm_refid = "
						+ Basis.Var.Statics.gsFirmRefID + "\r\nORDER BY c_bezeichnung\r\nINTO :nElement, :sName"))
					{
						while (Basis.Var.Statics.ghSqlGlobal.FetchNext(ref l.nFetch))
						{
							cmbElement.Items.Add((string)l.sName);
							elemente.Add(l.nElement);
						}
					}
				}
				// Selects the element that the constructor's Auswahl may already have set.
				ElementWählen();
			}
		}

		/// <summary>
		/// F5 is the button's accelerator key, so a click and F5 both refill through Füllen.
		/// </summary>
		private void pbFüllen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				e.Return = Füllen();
			}
		}

		/// <summary>
		/// Sets name, position, translated title and width of a table column. It routes the
		/// column's SQL requests to Spalte_WindowActions and records its database expression.
		/// </summary>
		private void Spalte(clsColSpr col, string sName, int nPosition, string sTitel, int nBreite, SalString sDatenbankSpalte)
		{
			col.Name = sName;
			col.Position = nPosition;
			col.Title = Basis.Int.NLSTranslate(sTitel);
			col.Width = nBreite;
			col.WindowActions += Spalte_WindowActions;
			datenbankSpalten[col] = sDatenbankSpalte;
			Controls.Add(col);
		}

		/// <summary>
		/// Places a translated label and its input field side by side in the toolbar. The field
		/// sits 2 pixels right of the label and slightly higher, to line up with it.
		/// </summary>
		private void Feld(clsGlobalLabel label, string sText, int x, int nLabelBreite, Control feld, string sName, int nBreite)
		{
			label.Text = Basis.Int.NLSTranslate(sText);
			label.Location = new System.Drawing.Point(x, 55);
			label.Size = new System.Drawing.Size(nLabelBreite, 16);
			feld.Name = sName;
			feld.Location = new System.Drawing.Point(x + nLabelBreite + 2, 52);
			feld.Size = new System.Drawing.Size(nBreite, 22);
			ToolBar.Controls.Add(label);
			ToolBar.Controls.Add(feld);
		}

		/// <summary>
		/// Hides the new, delete, account, name and sort controls of the base form and puts the
		/// filters, fill button and sum in a taller toolbar. Zeile and Element are read through
		/// subqueries on cif_li_zeilenaufbau and cif_li_element of the same firm.
		/// </summary>
		private void InitializeComponent()
		{
			label1 = new clsGlobalLabel();
			cmbElement = new clsGlobalCombo();
			label2 = new clsGlobalLabel();
			dfdVon = new clsFi_dfdPeriode();
			label3 = new clsGlobalLabel();
			dfdBis = new clsFi_dfdPeriode();
			pbFüllen = new clsGlobalPushbutton();
			dfsSumme = new clsGlobalAnzString();
			cdtFällig = new clsColSpr();
			csZeile = new clsColSpr();
			csElement = new clsColSpr();
			cnKonto = new clsColSpr();
			cnBetrag = new clsGlobalSpalteGeldbetrag();
			cnKorrektur = new clsGlobalSpalteGeldbetrag();
			ToolBar.SuspendLayout();
			SuspendLayout();
			// Zahlungen werden geladen, nicht angelegt oder gelöscht; sortiert wird nach Fälligkeit
			pbNeu.Visible = false;
			pbLöschen.Visible = false;
			pbKonto.Visible = false;
			pbName.Visible = false;
			dfsSortierung.Visible = false;
			Feld(label1, "&Element:", 4, 60, cmbElement, "cmbElement", 180);
			cmbElement.WindowActions += cmbElement_WindowActions;
			Feld(label2, "fällig &ab:", 256, 60, dfdVon, "dfdVon", 90);
			dfdVon.Label = label2;
			Feld(label3, "&bis:", 416, 30, dfdBis, "dfdBis", 90);
			dfdBis.Label = label3;
			pbFüllen.Name = "pbFüllen";
			pbFüllen.Text = Basis.Int.NLSTranslate("&füllen (F5)");
			pbFüllen.AcceleratorKey = Keys.F5;
			pbFüllen.Location = new System.Drawing.Point(548, 51);
			pbFüllen.Size = new System.Drawing.Size(90, 24);
			pbFüllen.WindowActions += pbFüllen_WindowActions;
			dfsSumme.Name = "dfsSumme";
			dfsSumme.BorderStyle = BorderStyle.None;
			dfsSumme.Location = new System.Drawing.Point(648, 55);
			dfsSumme.Size = new System.Drawing.Size(200, 17);
			ToolBar.Controls.Add(pbFüllen);
			ToolBar.Controls.Add(dfsSumme);
			ToolBar.Height = 82;

			cnNr.Visible = false;
			cnUnterNr.Visible = false;
			cnZusatz.Visible = false;
			Spalte(cnNr, "cnNr", 1, "Nr.", 50, "i_zahlung_refid");
			Spalte(csName, "csName", 3, "Text", 170, "c_text");
			Spalte(cdtFällig, "cdtFällig", 2, "fällig", 75, "d_netto_faellig");
			cdtFällig.DataType = DataType.DateTime;
			cdtFällig.Format = Basis.Var.Statics.gsDateFormat;
			Spalte(csZeile, "csZeile", 2, "Zeile", 130,
				"(SELECT a.i_index || ' ' || a.c_text FROM cif_li_zeilenaufbau a WHERE a.i_firm_refid = cif_li_zahlung.i_firm_refid AND a.i_zeilen_refid = cif_li_zahlung.i_aufbauzeile_id)");
			Spalte(csElement, "csElement", 2, "Element", 110,
				"(SELECT e.c_bezeichnung FROM cif_li_element e WHERE e.i_firm_refid = cif_li_zahlung.i_firm_refid AND e.i_element_refid = cif_li_zahlung.i_element_id)");
			Spalte(cnKonto, "cnKonto", 2, "Konto", 55, "i_konto");
			cnKonto.DataType = DataType.Number;
			Spalte(cnBetrag, "cnBetrag", 4, "Betrag", 85, "dec_eigen_brutto");
			cnBetrag.Format = Basis.Var.Statics.gsDecimalFormat;
			Spalte(cnKorrektur, "cnKorrektur", 4, "Korrektur", 85, "dec_eigen_korrektur");
			cnKorrektur.Format = Basis.Var.Statics.gsDecimalFormat;
			cnKorrektur.WindowActions += cnKorrektur_WindowActions;

			ClientSize = new System.Drawing.Size(860, 420);
			Name = "frmCif_FZahlungen";
			Text = Basis.Int.NLSTranslate("Zahlungen bearbeiten");
			WindowActions += frmCif_FZahlungen_WindowActions;
			ToolBar.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}

/*
 * Edits the extra columns of one layout, one row each with a number, a heading and a value, plus a
 * read-only preview of the value. ZeilenSpalten maps the first three cells to cif_nullspalte
 * columns. After each row is read, and whenever the value cell validates, Beispiel replaces the
 * placeholders ##0 to ##4 with isNullSpalteWertMakro. Row validation requires a number unique in
 * the table and a heading. The New button appends the next number, and Delete removes the selected
 * rows or else the focus row.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;

namespace Pelsaria.PelsaLin.General
{
	// Zusatzspalten eines Spaltenaufbaus (cif_nullspalte); "Beispiel" zeigt den Wert mit isNullSpalteWertMakro für ##0 .. ##4
	public class clsCif_tblNullSpalte : clsCif_tblAuswahl
	{
		/// <summary>
		/// Replacement texts for ##0 to ##4; the index matches the digit.
		/// </summary>
		public SalArray<SalString> isNullSpalteWertMakro = new SalArray<SalString>(5);

		public clsGlobalPBFlat pbNeu;
		public clsGlobalPBFlat pbLöschen;

		public clsColSpr cnNr;
		public clsColSpr csÜberschrift;
		public clsColSpr csWert;
		public clsColSpr csBeispiel;

		public clsCif_tblNullSpalte()
		{
			InitializeComponent();
			WindowActions += clsCif_tblNullSpalte_WindowActions;
		}

		protected override string Zeilentabelle => "cif_nullspalte";
		protected override string ZeilenFirma => "i_firm_refid";
		protected override string ZeilenAuswahl => "i_darstell_refid";
		protected override string Druckvorlage => "ci_nullspalten.mrt";

		/// <summary>
		/// csBeispiel is left out of the mapping because it is only derived from csWert.
		/// </summary>
		protected override List<KeyValuePair<SalTableColumn, string>> ZeilenSpalten()
		{
			return new List<KeyValuePair<SalTableColumn, string>>
			{
				new KeyValuePair<SalTableColumn, string>(cnNr, "si_nr"),
				new KeyValuePair<SalTableColumn, string>(csÜberschrift, "c_ueberschrift"),
				new KeyValuePair<SalTableColumn, string>(csWert, "c_wert"),
			};
		}

		protected override void ZeileGelesen(SalNumber nRow)
		{
			csBeispiel.Text = Beispiel(csWert.Text);
		}

		/// <summary>
		/// Example: with entry 1 set to X, "A ##1" becomes "A X"; ##5 and higher stay as typed.
		/// </summary>
		public SalString Beispiel(SalString sWert)
		{
			string s = sWert;
			for (int i = 0; i <= 4; i++)
				s = s.Replace("##" + i, isNullSpalteWertMakro[i]);
			return s;
		}

		private void clsCif_tblNullSpalte_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_RowValidate)
			{
				e.Handled = true;
				e.Return = ZeilePrüfen(Sys.lParam);
			}
		}

		/// <summary>
		/// Returns 1 for an acceptable row, else the MessageCancel result with focus on the
		/// offending cell. The uniqueness loop switches the context row to every other row, so it
		/// is set back to nRow before the heading check.
		/// </summary>
		private SalNumber ZeilePrüfen(SalNumber nRow)
		{
			SetContextRow(nRow);
			if (cnNr.IsEmpty())
			{
				SetFocusCell(nRow, cnNr, 0, -1);
				return Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie die Spaltennummer ein."));
			}
			SalNumber nNr = cnNr.Number;
			foreach (SalNumber nAndere in ZeilenInReihenfolge())
			{
				if (nAndere != nRow && SetContextRow(nAndere) && cnNr.Number == nNr)
				{
					SetContextRow(nRow);
					SetFocusCell(nRow, cnNr, 0, -1);
					return Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Spaltennummer ##1 ist bereits vergeben."), nNr.ToString(0)));
				}
			}
			SetContextRow(nRow);
			if (csÜberschrift.IsEmpty())
			{
				SetFocusCell(nRow, csÜberschrift, 0, -1);
				return Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie die Überschrift ein."));
			}
			return 1;
		}

		private void pbNeu_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			// inAuswahl 0 means no layout is selected, so no row is added.
			if (inAuswahl == 0)
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte wählen Sie zuerst einen Aufbau aus."));
				return;
			}
			List<SalNumber> zeilen = ZeilenInReihenfolge();
			SalNumber nNr = 0;
			// The new number is the highest present plus one: 1, 2 and 5 give 6, and an empty
			// table gives 1.
			foreach (SalNumber z in zeilen)
			{
				SetContextRow(z);
				if (cnNr.Number > nNr)
					nNr = cnNr.Number;
			}
			SalNumber nRow = InsertRow(Sys.TBL_MaxRow);
			SetContextRow(nRow);
			cnNr.Number = nNr + 1;
			dfnRowCount.Number = zeilen.Count + 1;
			SetFocusCell(nRow, csÜberschrift, 0, 0);
			AnzeigeÄnderungen();
			e.Return = true;
		}

		private void pbLöschen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			List<SalNumber> weg = new List<SalNumber>();
			SalNumber nRow = Sys.TBL_MinRow;
			// Selected rows come first; the focus row is used only when none is selected.
			while (FindNextRow(ref nRow, Sys.ROW_Selected, 0))
				weg.Add(nRow);
			SalWindowHandle hCol = SalWindowHandle.Null;
			if (weg.Count == 0 && QueryFocusCell(ref nRow, ref hCol))
				weg.Add(nRow);
			if (weg.Count == 0)
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte wählen Sie zuerst die zu löschenden Einträge aus."));
				return;
			}
			// Deleting from the highest row number down means earlier deletions with TBL_Adjust
			// cannot shift rows that are still waiting.
			weg.Sort((a, b) => b.Value.CompareTo(a.Value));
			foreach (SalNumber z in weg)
				DeleteRow(z, SalTableWindowBase.TBL_Adjust);
			bGelöscht = true;
			dfnRowCount.Number = ZeilenInReihenfolge().Count;
			AnzeigeÄnderungen();
			e.Return = true;
		}

		private void csWert_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Validate)
			{
				e.Handled = true;
				// lParam is the row being validated; making it the context row updates the preview
				// of that row.
				SetContextRow(Sys.lParam);
				csBeispiel.Text = Beispiel(csWert.Text);
				e.Return = 1;
			}
		}

		private void InitializeComponent()
		{
			pbNeu = new clsGlobalPBFlat();
			pbLöschen = new clsGlobalPBFlat();
			cnNr = new clsColSpr();
			csÜberschrift = new clsColSpr();
			csWert = new clsColSpr();
			csBeispiel = new clsColSpr();
			ToolBar.SuspendLayout();
			SuspendLayout();
			pbNeu.Name = "pbNeu";
			pbNeu.Location = new Point(362, 7);
			pbNeu.Size = new Size(36, 33);
			pbNeu.Init(Basis.Int.NLSTranslate("Neu"), Basis.Int.NLSTranslate("Eine neue Zusatzspalte anlegen"));
			pbNeu.WindowActions += pbNeu_WindowActions;
			pbLöschen.Name = "pbLöschen";
			pbLöschen.Location = new Point(398, 7);
			pbLöschen.Size = new Size(36, 33);
			pbLöschen.Init(Basis.Int.NLSTranslate("Löschen"), Basis.Int.NLSTranslate("Die ausgewählten Zusatzspalten löschen"));
			pbLöschen.WindowActions += pbLöschen_WindowActions;
			pbDrucken.Location = new Point(440, 11);
			pbF12.Location = new Point(524, 11);
			dfnRowCount.Location = new Point(598, 16);
			dfnRowCount.Size = new Size(60, 17);
			Text = lblMaskenName.Text = Basis.Int.NLSTranslate("Zusatzspalten");
			ToolBar.Controls.Add(pbNeu);
			ToolBar.Controls.Add(pbLöschen);
			cnNr.Name = "cnNr";
			cnNr.Position = 1;
			cnNr.Title = Basis.Int.NLSTranslate("Nr.");
			cnNr.DataType = DataType.Number;
			cnNr.TextAlign = HorizontalAlignment.Right;
			cnNr.Width = 40;
			cnNr.MaxLength = 3;
			csÜberschrift.Name = "csÜberschrift";
			csÜberschrift.Position = 2;
			csÜberschrift.Title = Basis.Int.NLSTranslate("Überschrift");
			csÜberschrift.Width = 160;
			csÜberschrift.MaxLength = 30;
			csWert.Name = "csWert";
			csWert.Position = 3;
			csWert.Title = Basis.Int.NLSTranslate("Wert");
			csWert.Width = 260;
			csWert.MaxLength = 254;
			csWert.WindowActions += csWert_WindowActions;
			csBeispiel.Name = "csBeispiel";
			csBeispiel.Position = 4;
			csBeispiel.Title = Basis.Int.NLSTranslate("Beispiel");
			csBeispiel.Width = 200;
			csBeispiel.SetColumnFlags(Sys.COL_Editable, false);
			Controls.Add(cnNr);
			Controls.Add(csÜberschrift);
			Controls.Add(csWert);
			Controls.Add(csBeispiel);
			lblMaskenName.SendToBack();
			ToolBar.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}

/*
 * Edits the column definitions of one layout. Each row holds a number, a definition typed or
 * picked in a combo, three headings, a format and a previous-year value, all mapped to fibu_spalte
 * through ZeilenSpalten. Numbers 1 to 90 are movable: inserting and deleting rows shifts them so
 * they stay consecutive, while 0 and 91 to 99 never move. Row validation checks range, uniqueness
 * and the definition through Int.CifSpaltePrüfeSpalte. Moving a row up or down swaps its contents
 * with the neighbour but leaves the numbers in place, and export and import exchange the rows as
 * tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;

namespace Pelsaria.PelsaLin.General
{
	// Spalten eines Spaltenaufbaus (fibu_spalte): Nummer 1 .. inMaxSpalten (0 und 99 besonders), Definition,
	// drei Überschriften, Format und Vorjahr
	public class clsCif_tblSpalten : clsCif_tblAuswahl
	{
		/// <summary>
		/// Highest allowed number besides 0 and 99; validation rejects anything else outside 1 to
		/// inMaxSpalten.
		/// </summary>
		public SalNumber inMaxSpalten = 0;
		/// <summary>
		/// nHilfe, i_bVorjahresSpalten and naSpaltenElement go to Int.CifSpaltePrüfeSpalte on every
		/// row check; the first two are passed by reference.
		/// </summary>
		public SalNumber nHilfe = 0;
		public SalBoolean i_bVorjahresSpalten = false;
		public SalArray<SalNumber> naSpaltenElement = new SalArray<SalNumber>();

		public clsGlobalPBFlat pbEinlesen;
		public clsGlobalPBFlat pbInsertNewRow;
		public clsGlobalPBFlat pbDeleteBlankRow;
		public clsGlobalPBFlat pbPosUp;
		public clsGlobalPBFlat pbPosDown;
		public clsGlobalPBFlat pbExport;
		public clsGlobalPBFlat pbImport;

		public clsColSpr cnSpalteID;
		public clsColSpr csSpalte;
		public clsColSpr csÜberschrift1;
		public clsColSpr csÜberschrift2;
		public clsColSpr csÜberschrift3;
		public clsColSpr csFormat;
		public clsColSpr cnVorjahr;

		public clsCif_tblSpalten()
		{
			InitializeComponent();
			WindowActions += clsCif_tblSpalten_WindowActions;
		}

		protected override string Zeilentabelle => "fibu_spalte";
		protected override string ZeilenFirma => "i_firmid";
		protected override string ZeilenAuswahl => "i_darstellid";
		protected override string Druckvorlage => "ci_spalten.mrt";

		protected override List<KeyValuePair<SalTableColumn, string>> ZeilenSpalten()
		{
			return new List<KeyValuePair<SalTableColumn, string>>
			{
				new KeyValuePair<SalTableColumn, string>(cnSpalteID, "si_spalte"),
				new KeyValuePair<SalTableColumn, string>(csSpalte, "c_spalte"),
				new KeyValuePair<SalTableColumn, string>(csÜberschrift1, "c_ueberschrift_1"),
				new KeyValuePair<SalTableColumn, string>(csÜberschrift2, "c_ueberschrift_2"),
				new KeyValuePair<SalTableColumn, string>(csÜberschrift3, "c_ueberschrift_3"),
				new KeyValuePair<SalTableColumn, string>(csFormat, "c_format"),
				new KeyValuePair<SalTableColumn, string>(cnVorjahr, "si_vorjahr"),
			};
		}

		private void clsCif_tblSpalten_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				// On create, the combo list of csSpalte is emptied and PM_Hallo with wParam 1 is
				// sent in this window's context; the message then continues to the class handler.
				case 16393:
					e.Handled = true;
					csSpalte.ClearList();
					using (new SalContext(this))
					{
						SendMessage(PM_Hallo, 1, 0);
					}
					Sal.SendClassMessage(16393, Sys.wParam, Sys.lParam);
					break;
				case Sys.SAM_RowValidate:
					e.Handled = true;
					e.Return = ZeilePrüfen(Sys.lParam);
					break;
			}
		}

		private SalNumber ZeilePrüfen(SalNumber nRow)
		{
			SetContextRow(nRow);
			if (cnSpalteID.IsEmpty())
			{
				SetFocusCell(nRow, cnSpalteID, 0, -1);
				return Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie die Spaltennummer ein."));
			}
			SalNumber nNr = cnSpalteID.Number;
			// 0 and 99 are always allowed; with inMaxSpalten 12, 13 is rejected but 99 accepted.
			if (nNr != 0 && nNr != 99 && (nNr < 1 || nNr > inMaxSpalten))
			{
				SetFocusCell(nRow, cnSpalteID, 0, -1);
				return Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Spaltennummer muss zwischen 1 und ##1 liegen."), inMaxSpalten.ToString(0)));
			}
			foreach (SalNumber nAndere in ZeilenInReihenfolge())
			{
				if (nAndere != nRow && SetContextRow(nAndere) && cnSpalteID.Number == nNr)
				{
					SetContextRow(nRow);
					SetFocusCell(nRow, cnSpalteID, 0, -1);
					return Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Spaltennummer ##1 ist bereits vergeben."), nNr.ToString(0)));
				}
			}
			SetContextRow(nRow);
			SalString sSpalte = csSpalte.Text;
			if (sSpalte.Trim().IsNull)
			{
				SetFocusCell(nRow, csSpalte, 0, -1);
				return Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie die Spalte an."));
			}
			// sSpalte is passed by reference; if it comes back altered, the altered text replaces
			// the cell, and an unchanged cell is not rewritten.
			if (!Int.CifSpaltePrüfeSpalte(ref i_bVorjahresSpalten, ref sSpalte, ref nHilfe, naSpaltenElement, 1, false))
			{
				SetFocusCell(nRow, csSpalte, 0, -1);
				return Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie eine zulässige Spalte an."));
			}
			if (csSpalte.Text != sSpalte)
				csSpalte.Text = sSpalte;
			return 1;
		}

		#region row buttons
		/// <summary>
		/// Gives the focus row, or null when no cell has focus; the buttons below use null to
		/// refuse or to append.
		/// </summary>
		private SalNumber FokusZeile()
		{
			SalNumber nRow = 0;
			SalWindowHandle hCol = SalWindowHandle.Null;
			return QueryFocusCell(ref nRow, ref hCol) ? nRow : SalNumber.Null;
		}

		/// <summary>
		/// Only 1 to 90 take part in renumbering; 0 and 91 to 99 keep their numbers.
		/// </summary>
		private static bool Verschiebbar(SalNumber nNr)
		{
			return nNr >= 1 && nNr <= 90;
		}

		private void pbInsertNewRow_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			if (inAuswahl == 0)
				return;
			List<SalNumber> zeilen = ZeilenInReihenfolge();
			SalNumber nFokus = FokusZeile();
			int nAb = nFokus.IsNull ? -1 : zeilen.IndexOf(nFokus);
			SalNumber nNr = 0;
			SalNumber nRow;
			// Without a focus row, the new row goes to the end with the highest movable number
			// plus one: 1, 2, 5 and 99 give 6.
			if (nAb < 0)
			{
				foreach (SalNumber z in zeilen)
				{
					SetContextRow(z);
					if (Verschiebbar(cnSpalteID.Number) && cnSpalteID.Number > nNr)
						nNr = cnSpalteID.Number;
				}
				nNr = nNr + 1;
				nRow = InsertRow(Sys.TBL_MaxRow);
			}
			else
			{
				// With a focus row, the new row takes that row's number, or 1 if it is not
				// movable. Every movable number at or above it, from the focus row onward in row
				// order, goes up by one. Example: focus on 3 followed by 4 turns them into 4 and
				// 5, and the new row gets 3.
				SetContextRow(nFokus);
				nNr = Verschiebbar(cnSpalteID.Number) ? cnSpalteID.Number : (SalNumber)1;
				for (int i = nAb; i < zeilen.Count; i++)
				{
					SetContextRow(zeilen[i]);
					if (Verschiebbar(cnSpalteID.Number) && cnSpalteID.Number >= nNr)
					{
						cnSpalteID.Number = cnSpalteID.Number + 1;
						SetRowFlags(zeilen[i], Sys.ROW_Edited, true);
					}
				}
				nRow = InsertRow(nFokus);
			}
			SetContextRow(nRow);
			cnSpalteID.Number = nNr;
			// The list was read before the insert, hence plus one.
			dfnRowCount.Number = zeilen.Count + 1;
			SetFocusCell(nRow, csSpalte, 0, 0);
			AnzeigeÄnderungen();
		}

		private void pbDeleteBlankRow_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			SalNumber nFokus = FokusZeile();
			if (nFokus.IsNull)
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte wählen Sie zuerst die zu löschende Zeile aus."));
				return;
			}
			List<SalNumber> zeilen = ZeilenInReihenfolge();
			SetContextRow(nFokus);
			SalNumber nNr = cnSpalteID.Number;
			// Deleting a movable number closes the gap: with 1 to 5 and 3 deleted, 4 and 5 become
			// 3 and 4. Deleting 0 or 91 to 99 renumbers nothing.
			if (Verschiebbar(nNr))
			{
				foreach (SalNumber z in zeilen)
				{
					SetContextRow(z);
					if (z != nFokus && Verschiebbar(cnSpalteID.Number) && cnSpalteID.Number > nNr)
					{
						cnSpalteID.Number = cnSpalteID.Number - 1;
						SetRowFlags(z, Sys.ROW_Edited, true);
					}
				}
			}
			DeleteRow(nFokus, SalTableWindowBase.TBL_Adjust);
			bGelöscht = true;
			dfnRowCount.Number = zeilen.Count - 1;
			AnzeigeÄnderungen();
			e.Return = true;
		}

		private SalBoolean Tauschen(int nRichtung)
		{
			SalNumber nFokus = FokusZeile();
			if (nFokus.IsNull)
				return false;
			List<SalNumber> zeilen = ZeilenInReihenfolge();
			int i = zeilen.IndexOf(nFokus);
			int j = i + nRichtung;
			// The first row cannot move up and the last cannot move down; both cases return false.
			if (i < 0 || j < 0 || j >= zeilen.Count)
				return false;
			// All mapped fields except the number are swapped through the context row, so each
			// number stays at its position and the contents take over the neighbour's number.
			foreach (KeyValuePair<SalTableColumn, string> s in ZeilenSpalten())
			{
				if (s.Key == cnSpalteID)
					continue;
				SetContextRow(zeilen[i]);
				string a = s.Key.Text;
				SetContextRow(zeilen[j]);
				string b = s.Key.Text;
				s.Key.Text = a;
				SetContextRow(zeilen[i]);
				s.Key.Text = b;
			}
			SetRowFlags(zeilen[i], Sys.ROW_Edited, true);
			SetRowFlags(zeilen[j], Sys.ROW_Edited, true);
			SalWindowHandle hCol = SalWindowHandle.Null;
			SalNumber nRow = 0;
			QueryFocusCell(ref nRow, ref hCol);
			// Focus follows the contents to the neighbour row, keeping the current column or
			// falling back to csSpalte.
			SetFocusCell(zeilen[j], hCol.IsNull ? (SalWindowHandle)csSpalte : hCol, 0, 0);
			AnzeigeÄnderungen();
			return true;
		}

		private void pbPosUp_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				e.Return = Tauschen(-1);
			}
		}

		private void pbPosDown_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				e.Return = Tauschen(1);
			}
		}

		private void pbEinlesen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				// Reloads only for a selected layout and when ÄnderungenAbfragen(false) returns
				// true; bGelöscht is cleared before Laden.
				if (inAuswahl != 0 && ÄnderungenAbfragen(false))
				{
					bGelöscht = false;
					e.Return = Laden(inAuswahl);
				}
			}
		}
		#endregion

		#region export, import
		private void pbExport_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			if (inAuswahl == 0)
				return;
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Title = Basis.Int.NLSTranslate("Spaltenaufbau exportieren");
				dlg.Filter = Basis.Int.NLSTranslate("Textdateien (*.txt)") + "|*.txt|" + Basis.Int.NLSTranslate("alle Dateien (*.*)") + "|*.*";
				dlg.FileName = isAuswahlName + ".txt";
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
				StringBuilder text = new StringBuilder();
				// One line per row in display order, with fields in ZeilenSpalten order, separated
				// by tabs and ended by CRLF. Tabs inside a value become spaces so the field count
				// stays seven.
				foreach (SalNumber z in ZeilenInReihenfolge())
				{
					SetContextRow(z);
					List<string> felder = new List<string>();
					foreach (KeyValuePair<SalTableColumn, string> s in ZeilenSpalten())
						felder.Add(s.Key.Text.Replace("\t", " "));
					text.Append(string.Join("\t", felder)).Append("\r\n");
				}
				try
				{
					// UTF8Encoding(true) writes a byte order mark; I/O and access errors show a
					// message instead of propagating.
					File.WriteAllText(dlg.FileName, text.ToString(), new UTF8Encoding(true));
					e.Return = true;
				}
				catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
				{
					e.Return = Basis.Int.MessageStop(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Datei ##1 kann nicht geschrieben werden."), dlg.FileName));
				}
			}
		}

		private void pbImport_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			if (inAuswahl == 0)
				return;
			SalArray<SalString> saFilter = new SalArray<SalString>();
			saFilter[0] = Basis.Int.NLSTranslate("Textdateien (*.txt)");
			saFilter[1] = "*.txt";
			saFilter[2] = Basis.Int.NLSTranslate("alle Dateien (*.*)");
			saFilter[3] = "*.*";
			SalNumber nFilter = 1;
			SalString sDatei = "";
			SalString sPfad = "";
			if (!Sal.DlgOpenFile(this, Basis.Int.NLSTranslate("Spaltenaufbau importieren"), saFilter, 4, ref nFilter, ref sDatei, ref sPfad))
				return;
			SalFileHandle hFile = SalFileHandle.Null;
			if (!hFile.Open(sPfad, 0))
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Datei '##1' kann nicht geöffnet werden."), sPfad));
				return;
			}
			List<string[]> zeilen = new List<string[]>();
			SalString sZeile = "";
			List<KeyValuePair<SalTableColumn, string>> spalten = ZeilenSpalten();
			// Lines are read with a 2000-character limit. A line is kept only if it splits into
			// exactly as many fields as ZeilenSpalten maps and its first field, the number, is
			// numeric; all other lines are dropped silently.
			while (hFile.GetString(ref sZeile, 2000))
			{
				string[] felder = sZeile.Value.Split('\t');
				if (felder.Length == spalten.Count && ((SalString)felder[0]).IsValidNumber())
					zeilen.Add(felder);
			}
			hFile.Close();
			if (zeilen.Count == 0)
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Datei ##1 enthält keine Spalten."), sPfad));
				return;
			}
			// The replace question comes only when the table already has rows; answering no leaves
			// it untouched.
			if (dfnRowCount.Number > 0 && !Basis.Int.GlobalFrage(Basis.Int.NLSTranslate("Die Spalten des Aufbaus werden durch die der Datei ersetzt. Möchten Sie fortfahren?")))
				return;
			// The table is emptied, then each kept line becomes a new row with its texts written
			// into the mapped cells in order; no row check runs here.
			Reset();
			foreach (string[] felder in zeilen)
			{
				SalNumber nRow = InsertRow(Sys.TBL_MaxRow);
				SetContextRow(nRow);
				for (int i = 0; i < spalten.Count; i++)
					spalten[i].Key.Text = felder[i];
			}
			// bGelöscht is set as the delete buttons set it, since Reset discarded the earlier
			// rows.
			bGelöscht = true;
			dfnRowCount.Number = zeilen.Count;
			AnzeigeÄnderungen();
			e.Return = true;
		}

		#endregion

		/// <summary>
		/// Places a 36 by 33 toolbar button at x with top offset 7 and a translated caption and
		/// tooltip.
		/// </summary>
		private static void Flat(clsGlobalPBFlat pb, string name, int x, string titel, string hinweis)
		{
			pb.Name = name;
			pb.Location = new Point(x, 7);
			pb.Size = new Size(36, 33);
			pb.Init(Basis.Int.NLSTranslate(titel), Basis.Int.NLSTranslate(hinweis));
		}

		/// <summary>
		/// Sets up one column; number columns are right-aligned.
		/// </summary>
		private static void Spalte(clsColSpr col, string name, int position, string titel, DataType typ, int breite, int länge)
		{
			col.Name = name;
			col.Position = position;
			col.Title = Basis.Int.NLSTranslate(titel);
			col.DataType = typ;
			col.Width = breite;
			col.MaxLength = länge;
			if (typ == DataType.Number)
				col.TextAlign = HorizontalAlignment.Right;
		}

		private void InitializeComponent()
		{
			pbEinlesen = new clsGlobalPBFlat();
			pbInsertNewRow = new clsGlobalPBFlat();
			pbDeleteBlankRow = new clsGlobalPBFlat();
			pbPosUp = new clsGlobalPBFlat();
			pbPosDown = new clsGlobalPBFlat();
			pbExport = new clsGlobalPBFlat();
			pbImport = new clsGlobalPBFlat();
			cnSpalteID = new clsColSpr();
			csSpalte = new clsColSpr();
			csÜberschrift1 = new clsColSpr();
			csÜberschrift2 = new clsColSpr();
			csÜberschrift3 = new clsColSpr();
			csFormat = new clsColSpr();
			cnVorjahr = new clsColSpr();
			ToolBar.SuspendLayout();
			SuspendLayout();
			Flat(pbEinlesen, "pbEinlesen", 362, "einlesen", "Den Aufbau neu einlesen");
			Flat(pbInsertNewRow, "pbInsertNewRow", 404, "Zeile einfügen", "Vor der aktuellen Zeile eine Spalte einfügen");
			Flat(pbDeleteBlankRow, "pbDeleteBlankRow", 440, "Zeile löschen", "Die aktuelle Spalte löschen");
			Flat(pbPosUp, "pbPosUp", 476, "nach oben", "Die Spalte mit der vorigen tauschen");
			Flat(pbPosDown, "pbPosDown", 512, "nach unten", "Die Spalte mit der nächsten tauschen");
			Flat(pbExport, "pbExport", 554, "Export", "Den Spaltenaufbau in eine Datei schreiben");
			Flat(pbImport, "pbImport", 590, "Import", "Den Spaltenaufbau aus einer Datei lesen");
			pbDrucken.Location = new Point(632, 11);
			pbF12.Location = new Point(716, 11);
			dfnRowCount.Location = new Point(790, 16);
			dfnRowCount.Size = new Size(60, 17);
			Text = lblMaskenName.Text = Basis.Int.NLSTranslate("Spaltendarstellung");
			pbEinlesen.WindowActions += pbEinlesen_WindowActions;
			pbInsertNewRow.WindowActions += pbInsertNewRow_WindowActions;
			pbDeleteBlankRow.WindowActions += pbDeleteBlankRow_WindowActions;
			pbPosUp.WindowActions += pbPosUp_WindowActions;
			pbPosDown.WindowActions += pbPosDown_WindowActions;
			pbExport.WindowActions += pbExport_WindowActions;
			pbImport.WindowActions += pbImport_WindowActions;
			ToolBar.Controls.Add(pbEinlesen);
			ToolBar.Controls.Add(pbInsertNewRow);
			ToolBar.Controls.Add(pbDeleteBlankRow);
			ToolBar.Controls.Add(pbPosUp);
			ToolBar.Controls.Add(pbPosDown);
			ToolBar.Controls.Add(pbExport);
			ToolBar.Controls.Add(pbImport);
			Spalte(cnSpalteID, "cnSpalteID", 1, "Nr.", DataType.Number, 40, 2);
			Spalte(csSpalte, "csSpalte", 2, "Spalte", DataType.String, 220, 254);
			csSpalte.CellType = CellType.ComboBox;
			csSpalte.ComboBox.DropDownStyle = ComboBoxStyle.DropDown;
			Spalte(csÜberschrift1, "csÜberschrift1", 3, "Überschrift 1", DataType.String, 110, 30);
			Spalte(csÜberschrift2, "csÜberschrift2", 4, "Überschrift 2", DataType.String, 110, 30);
			Spalte(csÜberschrift3, "csÜberschrift3", 5, "Überschrift 3", DataType.String, 110, 30);
			Spalte(csFormat, "csFormat", 6, "Format", DataType.String, 90, 30);
			Spalte(cnVorjahr, "cnVorjahr", 7, "Vorjahr", DataType.Number, 60, 2);
			Controls.Add(cnSpalteID);
			Controls.Add(csSpalte);
			Controls.Add(csÜberschrift1);
			Controls.Add(csÜberschrift2);
			Controls.Add(csÜberschrift3);
			Controls.Add(csFormat);
			Controls.Add(cnVorjahr);
			lblMaskenName.SendToBack();
			ToolBar.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}

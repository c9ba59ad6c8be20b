/*
 * Maintenance table over one database table. Populate builds a SELECT from what the columns report
 * on PM_Sql, adds a text key expression read into csRowID and fetches every row into the grid.
 * pbOk validates the changed rows. It then deletes, updates and inserts in one transaction,
 * commits and reloads, or rolls back if any step fails. The escape button shows cancel while
 * changes are pending; RefreshCancelState keeps it current after each action and on every
 * application idle. The sort choice is kept in dfnSortierung and the profile, and PM_Hallo passes
 * a row to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	// Pflegetabelle: lädt die Zeilen von isTableName, legt an, markiert zum Löschen und speichert mit pbOk;
	// die Spalten nennen ihre Datenbankspalte auf PM_Sql mit Int.SqlBuild (1 SELECT, 2 INSERT, 4 UPDATE)
	public class clsGlobalTblVerwaltung : clsGlobalTabelle
	{
		private const int UMSG_Create = 16393;
		private const int UMSG_Destroy = 16394;
		private const int PM_Sql = 16584;
		private const int PM_Populate = 16585;
		private const int PM_Hallo = 16686;
		private const int PM_Edit = 16709;
		private const int PM_Enter = 16716;
		/// <summary>
		/// Rows that need SQL on save besides deletes: edited rows go to UPDATE, new rows go to
		/// INSERT.
		/// </summary>
		private const int ROW_Changed = Sys.ROW_Edited | Sys.ROW_New;

		/// <summary>
		/// Sort codes stored in dfnSortierung and in the profile under isIniEintrag +
		/// "_Sortierung"; SortierungName is the default.
		/// </summary>
		private const int SortierungNummer = 4;
		private const int SortierungName = 1;

		#region Einstellungen der Unterklasse
		public SalString isTableName = "";
		/// <summary>
		/// Company condition used by both Where() and KeyWhere(); when empty, Where() uses "1 = 1"
		/// and KeyWhere() adds nothing.
		/// </summary>
		public SalString isWhereFirmRefID = "";
		// beginnt mit AND
		public SalString isWhereZusatz = "";
		// INSERT füllt sie mit dem offenen Mandanten
		public SalString isFirmSpalte = "";
		public SalNumber inFlags = 0;
		// 0: nur ansehen (kein Neu, Löschen, Speichern)
		public SalNumber inRechteArt = 1;
		public bool alsMRT;
		/// <summary>
		/// Appended right after the WHERE text, with no separator added.
		/// </summary>
		public SalString isOrder = "";
		#endregion

		#region Arbeitsvariablen
		public SalNumber inRow = 0;
		public SalWindowHandle ihWndCol = SalWindowHandle.Null;
		public SalNumber ibAny = 0;
		public SalString isDelete = "";
		public SalSqlHandle ihSqlTbl = SalSqlHandle.Null;
		public SalString isSelect = "";
		/// <summary>
		/// Set to 1 by pbNeu once a new row exists, and reset to 0 by Populate.
		/// </summary>
		public SalNumber ibNeu = 0;
		#endregion

		#region Steuerelemente
		public clsGlobalLabel cSeparator;
		public clsGlobalPBFlat pbKonto;
		public clsGlobalPBFlat pbName;
		public clsGlobalPBFlat pbNeu;
		public clsGlobalPBFlat pbÄndern;
		public clsGlobalPBFlat pbLöschen;
		public clsGlobalPBFlatSpeichern pbOk;
		public clsGlobalPbDrucken pbDrucken;
		public clsColSpr cnNr;
		public clsColSpr cnUnterNr;
		public clsColSpr csName;
		public clsColSpr cnZusatz;
		public clsColSpr _csManipulator;
		public clsColSpr _cdtManipulation;
		public clsColSpr csRowID;
		#endregion

		/// <summary>
		/// Makes sure Application.Idle is subscribed only once per instance and unsubscribed again
		/// in Dispose.
		/// </summary>
		private bool idleHooked;
		// PostgreSQL kennt keine ROWID: csRowID hält den Schlüssel der Zeile, wie sie gelesen wurde
		// ("Mandant;Nummer" aus der Spalte von cnNr); UPDATE und DELETE finden die Zeile darüber
		private string keyExpression = "";

		public clsGlobalTblVerwaltung()
		{
			InitializeComponent();
			WindowActions += clsGlobalTblVerwaltung_WindowActions;
			// The handlers are added after InitializeComponent, because that method creates the
			// buttons.
			pbNeu.WindowActions += pbNeu_WindowActions;
			pbLöschen.WindowActions += pbLöschen_WindowActions;
			pbOk.WindowActions += pbOk_WindowActions;
			pbEsc.WindowActions += pbEsc_WindowActions;
			pbKonto.WindowActions += pbKonto_WindowActions;
			pbName.WindowActions += pbName_WindowActions;
			pbÄndern.WindowActions += pbÜbernahme_WindowActions;
		}

		#region Funktionen für die Unterklassen
		/// <summary>
		/// Returns false when no column reports a SELECT entry, or when prepare, execute or a fetch
		/// fails; reaching the end of the data counts as success.
		/// </summary>
		public SalBoolean Populate()
		{
			// Reset empties the grid first, so pending edits are dropped without asking; Sortieren
			// and the cancel button ask or decide before they call this.
			Reset();
			ibNeu = 0;
			// Int.SqlStart, followed by PM_Sql with wParam 1, lets the columns fill gsSqlColumns
			// and gsSqlIntoVars for the SELECT.
			Int.SqlStart();
			SendMessageToChildren(PM_Sql, 1, 1);
			string spalten = Var.Statics.gsSqlColumns;
			string ziele = Var.Statics.gsSqlIntoVars;
			if (spalten.Length == 0)
			{
				return false;
			}
			// Example: the columns "i_firm_refid, n_nr" with the targets ":x, :cnNr" add
			// "CAST(i_firm_refid AS TEXT) || ';' || CAST(n_nr AS TEXT)" to the column list and
			// ":csRowID" to the targets.
			keyExpression = KeyExpression(spalten, ziele);
			if (keyExpression.Length > 0)
			{
				spalten += ", " + keyExpression;
				ziele += ", :" + csRowID.Name;
			}
			// Example: table t with an empty isWhereFirmRefID gives "SELECT cols FROM t WHERE 1 =
			// 1", followed by isWhereZusatz, isOrder and the INTO list.
			isSelect = "SELECT " + spalten + "\r\nFROM " + isTableName + Where() + (string)isOrder + "\r\nINTO " + ziele;
			int anzahl = 0;
			bool ok;
			using (new SalContext(this))
			{
				ok = ihSqlTbl.PrepareAndExecute(isSelect, SqlFehler(isSelect, 0));
				while (ok)
				{
					// Each fetch fills a freshly inserted last row. ROW_New is cleared so that
					// loaded rows are not inserted again on save.
					SalNumber row = InsertRow(Sys.TBL_MaxRow);
					SetRowFlags(row, Sys.ROW_New, false);
					SalNumber fetch = ihSqlTbl.FetchNext();
					if (fetch != Sys.FETCH_Ok)
					{
						DeleteRow(row, SalTableWindowBase.TBL_NoAdjust);
						// The last, empty row is removed; FETCH_EOF ends the loop successfully,
						// while any other result makes Populate return false and keeps the rows
						// already read.
						ok = fetch == Sys.FETCH_EOF;
						break;
					}
					anzahl++;
					SetContextRow(row);
					// The base handler only returns 1; a subclass can react to each row, since the
					// context row is already set.
					SendMessage(Sys.SAM_FetchRowDone, 0, row);
				}
			}
			// Counts only the rows that were fetched successfully.
			dfnRowCount.Number = anzahl;
			RefreshCancelState();
			return ok;
		}

		public SalBoolean ValidateUniqueBezeichnung(SalNumber nRow)
		{
			return ValidateUniqueValue(csName, nRow) != 0;
		}

		/// <summary>
		/// Returns 1 when the trimmed cell is empty, or when no other row that is not marked
		/// deleted holds the same text, ignoring case and outer spaces; otherwise it returns 0, so
		/// " Kasse" and "kasse" clash.
		/// </summary>
		public SalNumber ValidateUniqueValue(SalWindowHandle hCol, SalNumber nRow)
		{
			SalTableWindow t = (SalTableWindow)this;
			string wert = ((string)t.GetCellText(nRow, hCol)).Trim();
			if (wert.Length == 0)
			{
				return 1;
			}
			SalNumber row = Sys.TBL_MinRow;
			// Starting at TBL_MinRow with ROW_MarkDeleted as the excluded flag, the loop visits
			// every row that is not marked for deletion.
			while (FindNextRow(ref row, 0, Sys.ROW_MarkDeleted))
			{
				if (row != nRow && string.Equals(((string)t.GetCellText(row, hCol)).Trim(), wert, StringComparison.CurrentCultureIgnoreCase))
				{
					return 0;
				}
			}
			return 1;
		}

		public SalBoolean Compare(SalString s1, SalString s2)
		{
			return string.Equals(s1.Value, s2.Value, StringComparison.Ordinal);
		}
		#endregion

		#region Nachrichten der Klasse
		private void clsGlobalTblVerwaltung_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case UMSG_Create:
					e.Handled = true;
					OnUMSG_Create();
					// The subclass setup runs first, then Sal.SendClassMessage hands the message
					// to clsGlobalTabelle, which restores the profile layout.
					Sal.SendClassMessage(UMSG_Create, Sys.wParam, Sys.lParam);
					break;
				case Sys.SAM_CreateComplete:
					e.Handled = true;
					e.Return = OnSAM_CreateComplete() ? 1 : 0;
					break;
				case Sys.SAM_Close:
					e.Handled = true;
					e.Return = OnSAM_Close() ? 1 : 0;
					break;
				case UMSG_Destroy:
					e.Handled = true;
					OnUMSG_Destroy();
					Sal.SendClassMessage(UMSG_Destroy, Sys.wParam, Sys.lParam);
					break;
				// Both messages are only acknowledged here; Populate and its callers send them so
				// that subclasses have hooks.
				case PM_Populate:
				case Sys.SAM_FetchRowDone:
					e.Handled = true;
					e.Return = 1;
					break;
				case PM_Edit:
					e.Handled = true;
					e.Return = OnPM_Edit();
					break;
				case Sys.SAM_RowValidate:
					e.Handled = true;
					e.Return = OnSAM_RowValidate(Sys.lParam);
					break;
				// PM_Enter starts the save chain in Speichern: the base answer 1 lets it go on,
				// and a subclass answering 0 stops the save before any SQL runs.
				case PM_Enter:
					e.Handled = true;
					e.Return = 1;
					break;
				case Sys.SAM_RowHeaderDoubleClick:
					e.Handled = true;
					e.Return = OnSAM_RowHeaderDoubleClick(Sys.lParam);
					break;
			}
		}

		private void OnUMSG_Create()
		{
			// Sortierknöpfe und Sortierung rechts vom Trenner, den das Fenster verschieben kann
			pbKonto.Left = cSeparator.Right + 2;
			pbName.Left = pbKonto.Right;
			// Both sort fields move together, at least 4 pixels right of pbName but never left of
			// their designed position.
			dfsSortierung.Left = dfnRowCount.Left = Math.Max(dfsSortierung.Left, pbName.Right + 4);
			ihSqlTbl = new SalSqlHandle();
			// A failed connect is reported through Int.SqlCheckError, and setup goes on with that
			// handle.
			if (!ihSqlTbl.Connect())
			{
				Int.SqlCheckError(ihSqlTbl, this, "", 0);
			}
			if (IniBekannt())
			{
				// The stored sort code is used when present; otherwise SortierungName is the
				// default.
				dfnSortierung.Number = Int.ProfileReadNumber(isIniSection, isIniEintrag + "_Sortierung", SortierungName);
			}
			else
			{
				dfnSortierung.Number = SortierungName;
			}
			ZeigeSortierung();
			// With inRechteArt 0 the window is view-only: the edit buttons are hidden and every
			// column loses COL_Editable.
			if (!inRechteArt)
			{
				pbNeu.HideWindow();
				pbLöschen.HideWindow();
				pbOk.HideWindow();
				foreach (SalTableColumn col in Columns)
				{
					col.SetColumnFlags(Sys.COL_Editable, false);
				}
			}
		}

		/// <summary>
		/// Take-over is enabled only if a caller is already set; then PM_Populate announces the
		/// load and the rows are read.
		/// </summary>
		private SalBoolean OnSAM_CreateComplete()
		{
			pbÜbernahme.EnableWindow(!ihWndAufrufer.IsNull);
			SendMessage(PM_Populate, 0, 0);
			return Populate();
		}

		private SalBoolean OnSAM_Close()
		{
			// Only an editable window with new, edited or deleted rows asks; Cancel returns false
			// and the window stays open.
			if (AnyRows(ROW_Changed | Sys.ROW_MarkDeleted, 0) && (bool)inRechteArt)
			{
				SalNumber antwort = Int.MessageAsk(Int.NLSTranslate("Möchten Sie die Änderungen speichern?"), Sys.MB_YesNoCancel);
				if (antwort == Sys.IDCANCEL)
				{
					return false;
				}
				if (antwort == Sys.IDYES)
				{
					// ob gespeichert wurde, zeigen die Zeilen: pbOk einer Unterklasse liefert nicht immer TRUE
					pbOk.SendMessage(Sys.SAM_Click, 0, 0);
					if (AnyRows(ROW_Changed | Sys.ROW_MarkDeleted, 0))
					{
						return false;
					}
				}
			}
			// A close sent by code gets no user close to finish the job, so the window is
			// destroyed here.
			if (!ClosingByUser)
			{
				DestroyWindow();
			}
			return true;
		}

		/// <summary>
		/// Runs before clsGlobalTabelle's UMSG_Destroy step, so the sort code is written next to
		/// the layout and columns; the SQL handle is then disconnected.
		/// </summary>
		private void OnUMSG_Destroy()
		{
			if (IniBekannt())
			{
				Int.ProfileWriteNumber(isIniSection, isIniEintrag + "_Sortierung", dfnSortierung.Number);
			}
			if (ihSqlTbl.IsConnected)
			{
				ihSqlTbl.Disconnect();
			}
		}

		/// <summary>
		/// InsertRow marks the appended row as new, which is why Populate clears that flag; the
		/// cursor goes into the name cell.
		/// </summary>
		private SalNumber OnPM_Edit()
		{
			inRow = InsertRow(Sys.TBL_MaxRow);
			SetFocusCell(inRow, csName, 0, 0);
			return 1;
		}

		private SalNumber OnSAM_RowValidate(SalNumber nRow)
		{
			// Rows marked for deletion and untouched rows pass without checks.
			if (GetRowFlags(nRow, Sys.ROW_MarkDeleted) || !GetRowFlags(nRow, ROW_Changed))
			{
				return 1;
			}
			SetContextRow(nRow);
			// The name checks apply only while csName is visible; each failure puts the focus back
			// on the name cell.
			if (csName.IsWindowVisible() && csName.IsEmpty())
			{
				SetFocusCell(nRow, csName, 0, -1);
				return Int.MessageCancel(Int.NLSTranslate("Bitte geben Sie die Bezeichnung ein."));
			}
			if (csName.IsWindowVisible() && !ValidateUniqueBezeichnung(nRow))
			{
				SetFocusCell(nRow, csName, 0, -1);
				return Int.MessageCancel(Int.NLSTranslate("Bitte geben Sie eine eindeutige Bezeichnung ein."));
			}
			return 1;
		}

		private SalNumber OnSAM_RowHeaderDoubleClick(SalNumber nRow)
		{
			// Nothing is sent without a caller, for a row that cannot become the context row, or
			// for a row that was never saved.
			if (ihWndAufrufer.IsNull || !SetContextRow(nRow) || GetRowFlags(nRow, Sys.ROW_New))
			{
				return 0;
			}
			// Both values come from the context row set just above.
			SalNumber nr = cnNr.Number, unterNr = cnUnterNr.Number;
			// Nachrichtenparameter sind Zahlen: eine leere Zelle geht als 0
			ihWndAufrufer.SendMessage(PM_Hallo, nr.IsNull ? 0 : nr, unterNr.IsNull ? 0 : unterNr);
			return 1;
		}
		#endregion

		#region Knöpfe
		private void pbNeu_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					if (!inRechteArt)
					{
						e.Return = 0;
						return;
					}
					// PM_Edit does the actual work, so a subclass can change how a new row starts;
					// ibNeu is set only if a new row really exists afterwards.
					e.Return = SendMessage(PM_Edit, 0, 0);
					if (AnyRows(Sys.ROW_New, 0))
					{
						ibNeu = 1;
					}
					RefreshCancelState();
					break;
			}
		}

		private void pbLöschen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					if (!inRechteArt)
					{
						e.Return = 0;
						return;
					}
					List<SalNumber> zeilen = new List<SalNumber>();
					SalNumber row = Sys.TBL_MinRow;
					// Collects the selected rows that are not yet marked; if there are none, the
					// focus row is used unless it is already marked.
					while (FindNextRow(ref row, Sys.ROW_Selected, Sys.ROW_MarkDeleted))
					{
						zeilen.Add(row);
					}
					SalWindowHandle col = SalWindowHandle.Null;
					if (zeilen.Count == 0 && QueryFocusCell(ref row, ref col) && !GetRowFlags(row, Sys.ROW_MarkDeleted))
					{
						zeilen.Add(row);
					}
					if (zeilen.Count == 0)
					{
						e.Return = Int.MessageCancel(Int.NLSTranslate("Bitte wählen Sie zuerst die zu löschenden Einträge aus."));
						return;
					}
					foreach (SalNumber z in zeilen)
					{
						// Rows are only flagged here and Löschen deletes them on save; a stored
						// row that fails SAM_RowValidate loses the flag again.
						SetRowFlags(z, Sys.ROW_MarkDeleted, true);
						SetContextRow(z);
						// eine nie gespeicherte Zeile geht ohne Prüfung
						if (!GetRowFlags(z, Sys.ROW_New) && !SendMessage(Sys.SAM_RowValidate, 0, z))
						{
							SetRowFlags(z, Sys.ROW_MarkDeleted, false);
						}
					}
					RefreshCancelState();
					e.Return = 1;
					break;
			}
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					e.Return = Speichern(Sys.wParam, Sys.lParam) ? 1 : 0;
					break;
			}
		}

		private void pbEsc_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					// The caption is refreshed first so it matches the rows; in close state this
					// handler leaves the click unhandled.
					RefreshCancelState();
					if (pbEsc.GetCancelState())
					{
						// "abbrechen" verwirft die Änderungen
						e.Handled = true;
						SendMessage(PM_Populate, 0, 0);
						e.Return = Populate() ? 1 : 0;
					}
					break;
				// A PM_Hallo sent to the button only refreshes its caption.
				case PM_Hallo:
					e.Handled = true;
					RefreshCancelState();
					break;
			}
		}

		private void pbKonto_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				// Both sort buttons go through Sortieren, which returns false when the user keeps
				// the pending rows.
				e.Return = Sortieren(SortierungNummer) ? 1 : 0;
			}
		}

		private void pbName_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				e.Return = Sortieren(SortierungName) ? 1 : 0;
			}
		}
		#endregion

		#region Speichern und Laden
		/// <summary>
		/// Returns true after a successful save or when nothing is pending; it returns false for a
		/// view-only window, a failed row check or any failed SQL step.
		/// </summary>
		private SalBoolean Speichern(SalNumber wParam, SalNumber lParam)
		{
			if (!inRechteArt)
			{
				return false;
			}
			SalNumber row = Sys.TBL_MinRow;
			// Every new or edited row that is not marked deleted must pass SAM_RowValidate before
			// any SQL runs, and the first failure stops the save.
			while (FindNextRow(ref row, ROW_Changed, Sys.ROW_MarkDeleted))
			{
				SetContextRow(row);
				if (!SendMessage(Sys.SAM_RowValidate, 0, row))
				{
					return false;
				}
			}
			if (!AnyRows(ROW_Changed | Sys.ROW_MarkDeleted, 0))
			{
				RefreshCancelState();
				return true;
			}
			Sal.WaitCursor(true);
			try
			{
				bool ok;
				using (new SalContext(this))
				{
					// The && chain stops at the first failing step: deletes run first, then
					// updates, then inserts, and the commit happens only after all of them
					// succeed.
					ok = (bool)SendMessage(PM_Enter, wParam, lParam) && Löschen() && Ändern() && Einfügen()
						&& Int.GlobalSqlCommit(ihSqlTbl, SqlFehler("COMMIT", 0));
				}
				if (!ok)
				{
					// After the rollback the grid keeps its marks and edits, so the user can
					// correct them and save again.
					Int.GlobalSqlRollback(ihSqlTbl);
					return false;
				}
				SendMessage(PM_Populate, 0, 0);
				Populate();
				return true;
			}
			finally
			{
				// The finally restores the cursor even when a step throws.
				Sal.WaitCursor(false);
			}
		}

		private bool Löschen()
		{
			if (!AnyRows(Sys.ROW_MarkDeleted, 0))
			{
				return true;
			}
			// Without a key expression no stored row can be addressed, so the delete is refused.
			if (keyExpression.Length == 0)
			{
				Int.MessageStop(Int.NLSStrReplaceX(Int.NLSTranslate("Die Zeilen der Tabelle ##1 können nicht gelöscht werden: die Tabelle hat keine Nummernspalte."), isTableName));
				return false;
			}
			// Example: table t with an empty isWhereFirmRefID gives "DELETE FROM t WHERE <key> =
			// :csRowID", bound to the csRowID cell of each context row in turn.
			isDelete = "DELETE FROM " + isTableName + "\r\n" + KeyWhere();
			if (!ihSqlTbl.Prepare(isDelete, SqlFehler(isDelete, 2)))
			{
				return false;
			}
			// wie SalTblDoDeletes, aber die Zeilen bleiben bis zum Neuladen stehen: scheitert ein späterer Schritt,
			// zeigt die Liste sie nach dem Rollback weiter markiert
			SalNumber row = Sys.TBL_MinRow;
			while (FindNextRow(ref row, Sys.ROW_MarkDeleted, 0))
			{
				SetContextRow(row);
				if (!ihSqlTbl.Execute(SqlFehler(isDelete, 2)))
				{
					return false;
				}
			}
			return true;
		}

		private bool Ändern()
		{
			// Only edited rows that are neither new nor marked deleted are updated; an edited new
			// row goes to Einfügen instead.
			if (!AnyRows(Sys.ROW_Edited, Sys.ROW_New | Sys.ROW_MarkDeleted))
			{
				return true;
			}
			Int.SqlStart();
			// PM_Sql with wParam 4 collects the SET list; an empty list means no column takes part
			// in the UPDATE, and that counts as success.
			SendMessageToChildren(PM_Sql, 4, 1);
			if (((string)Var.Statics.gsSqlColumns).Length == 0)
			{
				return true;
			}
			if (keyExpression.Length == 0)
			{
				Int.MessageStop(Int.NLSStrReplaceX(Int.NLSTranslate("Die Zeilen der Tabelle ##1 können nicht geändert werden: die Tabelle hat keine Nummernspalte."), isTableName));
				return false;
			}
			string sql = "UPDATE " + isTableName + "\r\nSET " + Var.Statics.gsSqlColumns + "\r\n" + KeyWhere();
			Var.Statics.gsSqlString = sql;
			return ihSqlTbl.Prepare(sql, SqlFehler(sql, 2)) && DoUpdates(ihSqlTbl, false, SqlFehler(sql, 2));
		}

		private bool Einfügen()
		{
			if (!AnyRows(Sys.ROW_New, Sys.ROW_MarkDeleted))
			{
				return true;
			}
			Int.SqlStart();
			SendMessageToChildren(PM_Sql, 2, 1);
			string firma = ((string)isFirmSpalte).Trim();
			// Example: isFirmSpalte "i_firm_refid" and gsFirmRefID 7 give "INSERT INTO t
			// (i_firm_refid, cols) VALUES (7, binds)"; the company id is written into the text as
			// a literal.
			string sql = "INSERT INTO " + isTableName + "\r\n\t("
				+ (firma.Length > 0 ? firma + ", " : "") + Var.Statics.gsSqlColumns + ")\r\nVALUES ("
				+ (firma.Length > 0 ? (string)Var.Statics.gsFirmRefID + ", " : "") + Var.Statics.gsSqlIntoVars + ")";
			Var.Statics.gsSqlString = sql;
			return ihSqlTbl.Prepare(sql, SqlFehler(sql, 2)) && DoInserts(ihSqlTbl, false, SqlFehler(sql, 2));
		}

		/// <summary>
		/// Builds the error callback for one statement, so Int.SqlCheckError can report that SQL
		/// text along with the given code.
		/// </summary>
		private WhenSqlErrorHandler SqlFehler(string sql, int art)
		{
			return hSql => Int.SqlCheckError(hSql, this, sql, art);
		}

		private string Where()
		{
			string where = ((string)isWhereFirmRefID).Trim();
			// Example: "i_firm_refid = 7" and isWhereZusatz " AND x = 1" give "WHERE i_firm_refid
			// = 7 AND x = 1"; isWhereZusatz is appended unchanged, which is why it starts with
			// AND.
			return "\r\nWHERE " + (where.Length > 0 ? where : "1 = 1") + (string)isWhereZusatz;
		}

		/// <summary>
		/// The company condition is wrapped in parentheses, so an OR inside it cannot widen the key
		/// match: "WHERE (cond) AND key = :csRowID".
		/// </summary>
		private string KeyWhere()
		{
			string where = ((string)isWhereFirmRefID).Trim();
			return "WHERE " + (where.Length > 0 ? "(" + where + ") AND " : "") + keyExpression + " = :" + csRowID.Name;
		}

		private string KeyExpression(string spalten, string ziele)
		{
			// Columns and targets are split on ", " and paired by position; if the counts differ,
			// for example because a column expression contains ", ", there is no key.
			string[] s = spalten.Split(new[] { ", " }, StringSplitOptions.None);
			string[] z = ziele.Split(new[] { ", " }, StringSplitOptions.None);
			if (s.Length != z.Length)
			{
				return "";
			}
			string firmSpalte = ((string)isFirmSpalte).Trim();
			if (firmSpalte.Length == 0)
			{
				// Without isFirmSpalte, a selected column named i_firm_refid still counts as the
				// company part of the key.
				firmSpalte = "i_firm_refid";
			}
			string nummer = null;
			string firma = null;
			for (int i = 0; i < s.Length; i++)
			{
				// The number column is the one whose target is cnNr; a table without it gets no
				// key, so updates and deletes are refused.
				if (string.Equals(z[i].Trim(), ":" + cnNr.Name, StringComparison.OrdinalIgnoreCase))
				{
					nummer = s[i].Trim();
				}
				else if (string.Equals(s[i].Trim(), firmSpalte, StringComparison.OrdinalIgnoreCase))
				{
					firma = s[i].Trim();
				}
			}
			if (nummer == null)
			{
				return "";
			}
			// A non-empty isFirmSpalte joins the key even when it is not among the selected
			// columns.
			if (firma == null && ((string)isFirmSpalte).Trim().Length > 0)
			{
				firma = ((string)isFirmSpalte).Trim();
			}
			// Example: i_firm_refid and n_nr give a key such as "7;12" for company 7 and number
			// 12; without a company part it is just "12".
			return firma != null
				? "CAST(" + firma + " AS TEXT) || ';' || CAST(" + nummer + " AS TEXT)"
				: "CAST(" + nummer + " AS TEXT)";
		}
		#endregion

		#region Hilfsfunktionen
		/// <summary>
		/// Asks before pending rows are thrown away; if the user says no, the sort stays as it was
		/// and false is returned.
		/// </summary>
		private SalBoolean Sortieren(int nSortierung)
		{
			if (AnyRows(ROW_Changed | Sys.ROW_MarkDeleted, 0)
				&& !Int.GlobalFrage(Int.NLSTranslate("Möchten Sie die bearbeiteten Zeilen verwerfen?")))
			{
				return false;
			}
			dfnSortierung.Number = nSortierung;
			ZeigeSortierung();
			SendMessage(PM_Populate, 0, 0);
			return Populate();
		}

		private void ZeigeSortierung()
		{
			// Any value other than SortierungNummer is shown as sorted by name.
			dfsSortierung.Text = dfnSortierung.Number == SortierungNummer
				? Int.NLSTranslate("sortiert nach Nummer")
				: Int.NLSTranslate("sortiert nach Bezeichnung");
		}

		private void RefreshCancelState()
		{
			// A disposed window counts as unchanged, and the caption is written only when it has
			// to change, which keeps the idle calls cheap.
			bool geändert = !IsDisposed && AnyRows(ROW_Changed | Sys.ROW_MarkDeleted, 0);
			if (pbEsc.GetCancelState() != geändert)
			{
				pbEsc.SetCancelState(geändert);
			}
		}

		/// <summary>
		/// Runs after each burst of messages, so the caption also follows edits typed straight into
		/// cells.
		/// </summary>
		private void Application_Idle(object sender, EventArgs e)
		{
			if (!IsDisposed)
			{
				RefreshCancelState();
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// The handle can be created more than once, but idleHooked keeps it to a single
			// subscription.
			if (!idleHooked)
			{
				Application.Idle += Application_Idle;
				idleHooked = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Application.Idle is a static event and holds a reference to this form until it is
			// unsubscribed, so this runs whether disposing is true or false.
			if (idleHooked)
			{
				Application.Idle -= Application_Idle;
				idleHooked = false;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Steuerelemente der Klasse
		/// <summary>
		/// The buttons sit on 36-pixel steps from x = 3; x = 111 is the base pbÜbernahme and x =
		/// 183 is pbEsc, and OnUMSG_Create moves pbKonto and pbName again.
		/// </summary>
		private void InitializeComponent()
		{
			cSeparator = new clsGlobalLabel();
			pbNeu = new clsGlobalPBFlat();
			pbLöschen = new clsGlobalPBFlat();
			pbÄndern = new clsGlobalPBFlat();
			pbOk = new clsGlobalPBFlatSpeichern();
			pbKonto = new clsGlobalPBFlat();
			pbName = new clsGlobalPBFlat();
			pbDrucken = new clsGlobalPbDrucken();
			cnNr = new clsColSpr();
			cnUnterNr = new clsColSpr();
			csName = new clsColSpr();
			cnZusatz = new clsColSpr();
			_csManipulator = new clsColSpr();
			_cdtManipulation = new clsColSpr();
			csRowID = new clsColSpr();
			ToolBar.SuspendLayout();
			SuspendLayout();

			Flat(pbNeu, "pbNeu", 3, Int.NLSTranslate("Neu"), Int.NLSTranslate("Einen neuen Eintrag anlegen"));
			Flat(pbLöschen, "pbLöschen", 39, Int.NLSTranslate("Löschen"), Int.NLSTranslate("Die ausgewählten Einträge löschen"));
			Flat(pbÄndern, "pbÄndern", 75, Int.NLSTranslate("Ändern"), Int.NLSTranslate("Den ausgewählten Eintrag bearbeiten"));
			pbÄndern.Enabled = false;
			Flat(pbOk, "pbOk", 147, Int.NLSTranslate("speichern"), Int.NLSTranslate("Änderungen übernehmen"));
			cSeparator.Name = "cSeparator";
			cSeparator.BorderStyle = BorderStyle.Fixed3D;
			cSeparator.Location = new Point(221, 10);
			cSeparator.Size = new Size(2, 27);
			Flat(pbKonto, "pbKonto", 225, Int.NLSTranslate("Nr."), Int.NLSTranslate("Nach Nummer sortieren"));
			Flat(pbName, "pbName", 261, Int.NLSTranslate("Name"), Int.NLSTranslate("Nach Bezeichnung sortieren"));
			pbDrucken.Name = "pbDrucken";
			pbDrucken.Visible = false;
			ToolBar.Controls.Add(cSeparator);
			ToolBar.Controls.Add(pbNeu);
			ToolBar.Controls.Add(pbLöschen);
			ToolBar.Controls.Add(pbÄndern);
			ToolBar.Controls.Add(pbOk);
			ToolBar.Controls.Add(pbKonto);
			ToolBar.Controls.Add(pbName);
			ToolBar.Controls.Add(pbDrucken);

			Column(cnNr, "cnNr", 1, Int.NLSTranslate("Nr."), DataType.Number, 50);
			Column(cnUnterNr, "cnUnterNr", 2, Int.NLSTranslate("Unter-Nr."), DataType.Number, 50);
			Column(csName, "csName", 3, Int.NLSTranslate("Bezeichnung"), DataType.String, 160);
			Column(cnZusatz, "cnZusatz", 4, "", DataType.Number, 60);
			Column(_csManipulator, "_csManipulator", 5, Int.NLSTranslate("Bearbeiter"), DataType.String, 80);
			_csManipulator.Visible = false;
			Column(_cdtManipulation, "_cdtManipulation", 6, Int.NLSTranslate("Bearbeitet am"), DataType.DateTime, 100);
			_cdtManipulation.Visible = false;
			Column(csRowID, "csRowID", 7, "RowID", DataType.String, 80);
			csRowID.Visible = false;
			csRowID.Enabled = false;

			Controls.Add(cnNr);
			Controls.Add(cnUnterNr);
			Controls.Add(csName);
			Controls.Add(cnZusatz);
			Controls.Add(_csManipulator);
			Controls.Add(_cdtManipulation);
			Controls.Add(csRowID);
			ToolBar.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Puts a flat button into a 36 by 33 toolbar slot at x, 7 and sets its title and tooltip.
		/// </summary>
		private static void Flat(clsGlobalPBFlat pb, string name, int x, SalString titel, SalString hinweis)
		{
			pb.Name = name;
			pb.Location = new Point(x, 7);
			pb.Size = new Size(36, 33);
			pb.Init(titel, hinweis);
		}

		private static void Column(clsColSpr col, string name, int position, string title, DataType type, int width)
		{
			col.Name = name;
			col.Position = position;
			col.Title = title;
			col.DataType = type;
			col.Width = width;
			// Number columns are right-aligned; all other columns keep the default alignment.
			if (type == DataType.Number)
			{
				col.TextAlign = HorizontalAlignment.Right;
			}
		}
		#endregion
	}
}

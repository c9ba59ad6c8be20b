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
	/// <summary>
	/// The maintenance table window of the Basis module: lists the rows of one table (isTableName, isWhereFirmRefID,
	/// isWhereZusatz, isOrder), lets the user add (pbNeu), mark for deletion (pbLöschen) and change rows, and saves them
	/// (pbOk). The columns tell which database column they stand for by answering PM_Sql with Int.SqlBuild
	/// (wParam 1 SELECT, 2 INSERT, 4 UPDATE).
	/// <para>
	/// Messages it sends to itself: UMSG_Create (after SAM_Create), PM_Populate before each load, SAM_FetchRowDone for
	/// each row loaded (lParam = row), PM_Edit when pbNeu is clicked, SAM_RowValidate for each changed row and PM_Enter
	/// (lParam = lParam of the pbOk click) before saving, UMSG_Destroy at SAM_Destroy. A row picked by a double click on
	/// its row header (or pbÄndern / pbÜbernahme) goes to the caller (ihWndAufrufer) as PM_Hallo(cnNr, cnUnterNr);
	/// message 16687 sets the caller (lParam).
	/// </para>
	/// <para>
	/// PostgreSQL has no ROWID. The key of a row is taken from the columns the subclass binds: the database column of
	/// cnNr and, where a column binds the firm column (isFirmSpalte, else i_firm_refid), the firm column. The load reads
	/// the key's text into csRowID ("firm;number"); UPDATE and DELETE find the row by it, so a changed number or firm
	/// still finds the row as it was read. New rows have an empty csRowID.
	/// </para>
	/// </summary>
	public class clsGlobalTblVerwaltung : clsGlobalTabelle
	{
		private const int UMSG_Create = 16393;
		private const int UMSG_Destroy = 16394;
		private const int PM_Sql = 16584;
		private const int PM_Populate = 16585;
		private const int PM_Hallo = 16686;
		private const int PM_Edit = 16709;
		private const int PM_Enter = 16716;
		private const int ROW_Changed = Sys.ROW_Edited | Sys.ROW_New;

		/// <summary>dfnSortierung: 4 sorts by number, anything else by name.</summary>
		private const int SortierungNummer = 4;
		private const int SortierungName = 1;

		#region settings of the subclass
		public SalString isTableName = "";
		/// <summary>Condition on the firm, e.g. "i_firm_refid = 1".</summary>
		public SalString isWhereFirmRefID = "";
		/// <summary>Further condition, starting with AND.</summary>
		public SalString isWhereZusatz = "";
		/// <summary>Firm column that INSERT fills with the open firm (empty: none).</summary>
		public SalString isFirmSpalte = "";
		public SalNumber inFlags = 0;
		/// <summary>0: the user may only look (no new, delete, save).</summary>
		public SalNumber inRechteArt = 1;
		/// <summary>Lists are printed as MRT reports.</summary>
		public bool alsMRT;
		/// <summary>ORDER BY clause of the load (set in PM_Populate).</summary>
		public SalString isOrder = "";
		#endregion

		#region working variables
		public SalNumber inRow = 0;
		public SalWindowHandle ihWndCol = SalWindowHandle.Null;
		public SalNumber ibAny = 0;
		public SalString isDelete = "";
		/// <summary>The table's own cursor (connected at UMSG_Create).</summary>
		public SalSqlHandle ihSqlTbl = SalSqlHandle.Null;
		/// <summary>The SELECT of the last load.</summary>
		public SalString isSelect = "";
		/// <summary>TRUE after pbNeu added a row that is not saved yet.</summary>
		public SalNumber ibNeu = 0;
		#endregion

		#region controls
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

		private bool idleHooked;
		/// <summary>The key expression of the last load (empty: rows cannot be found again).</summary>
		private string keyExpression = "";

		public clsGlobalTblVerwaltung()
		{
			InitializeComponent();
			WindowActions += clsGlobalTblVerwaltung_WindowActions;
			pbNeu.WindowActions += pbNeu_WindowActions;
			pbLöschen.WindowActions += pbLöschen_WindowActions;
			pbOk.WindowActions += pbOk_WindowActions;
			pbEsc.WindowActions += pbEsc_WindowActions;
			pbKonto.WindowActions += pbKonto_WindowActions;
			pbName.WindowActions += pbName_WindowActions;
			pbÄndern.WindowActions += pbÜbernahme_WindowActions;
		}

		#region functions for the subclasses
		/// <summary>
		/// Loads the rows (the caller sends PM_Populate first): SELECT of the columns' PM_Sql 1 list from isTableName
		/// with isWhereFirmRefID, isWhereZusatz and isOrder; SAM_FetchRowDone for each row. FALSE when the SELECT fails.
		/// </summary>
		public SalBoolean Populate()
		{
			Reset();
			ibNeu = 0;
			Int.SqlStart();
			SendMessageToChildren(PM_Sql, 1, 1);
			string spalten = Var.Statics.gsSqlColumns;
			string ziele = Var.Statics.gsSqlIntoVars;
			if (spalten.Length == 0)
			{
				return false;
			}
			keyExpression = KeyExpression(spalten, ziele);
			if (keyExpression.Length > 0)
			{
				spalten += ", " + keyExpression;
				ziele += ", :" + csRowID.Name;
			}
			isSelect = "SELECT " + spalten + "\r\nFROM " + isTableName + Where() + (string)isOrder + "\r\nINTO " + ziele;
			int anzahl = 0;
			bool ok;
			using (new SalContext(this))
			{
				ok = ihSqlTbl.PrepareAndExecute(isSelect, SqlFehler(isSelect, 0));
				while (ok)
				{
					SalNumber row = InsertRow(Sys.TBL_MaxRow);
					SetRowFlags(row, Sys.ROW_New, false);
					SalNumber fetch = ihSqlTbl.FetchNext();
					if (fetch != Sys.FETCH_Ok)
					{
						DeleteRow(row, SalTableWindowBase.TBL_NoAdjust);
						ok = fetch == Sys.FETCH_EOF;
						break;
					}
					anzahl++;
					SetContextRow(row);
					SendMessage(Sys.SAM_FetchRowDone, 0, row);
				}
			}
			dfnRowCount.Number = anzahl;
			RefreshCancelState();
			return ok;
		}

		/// <summary>TRUE when no other row (not marked deleted) has the same name (csName) as row nRow.</summary>
		public SalBoolean ValidateUniqueBezeichnung(SalNumber nRow)
		{
			return ValidateUniqueValue(csName, nRow) != 0;
		}

		/// <summary>1 when no other row (not marked deleted) holds the same value in column hCol as row nRow (or it is empty), else 0.</summary>
		public SalNumber ValidateUniqueValue(SalWindowHandle hCol, SalNumber nRow)
		{
			SalTableWindow t = (SalTableWindow)this;
			string wert = ((string)t.GetCellText(nRow, hCol)).Trim();
			if (wert.Length == 0)
			{
				return 1;
			}
			SalNumber row = Sys.TBL_MinRow;
			while (FindNextRow(ref row, 0, Sys.ROW_MarkDeleted))
			{
				if (row != nRow && string.Equals(((string)t.GetCellText(row, hCol)).Trim(), wert, StringComparison.CurrentCultureIgnoreCase))
				{
					return 0;
				}
			}
			return 1;
		}

		/// <summary>TRUE when both texts are equal.</summary>
		public SalBoolean Compare(SalString s1, SalString s2)
		{
			return string.Equals(s1.Value, s2.Value, StringComparison.Ordinal);
		}
		#endregion

		#region message actions of the class
		private void clsGlobalTblVerwaltung_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case UMSG_Create:
					e.Handled = true;
					OnUMSG_Create();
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
			dfsSortierung.Left = dfnRowCount.Left = Math.Max(dfsSortierung.Left, pbName.Right + 4);
			ihSqlTbl = new SalSqlHandle();
			if (!ihSqlTbl.Connect())
			{
				Int.SqlCheckError(ihSqlTbl, this, "", 0);
			}
			if (IniBekannt())
			{
				dfnSortierung.Number = Int.ProfileReadNumber(isIniSection, isIniEintrag + "_Sortierung", SortierungName);
			}
			else
			{
				dfnSortierung.Number = SortierungName;
			}
			ZeigeSortierung();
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

		private SalBoolean OnSAM_CreateComplete()
		{
			pbÜbernahme.EnableWindow(!ihWndAufrufer.IsNull);
			SendMessage(PM_Populate, 0, 0);
			return Populate();
		}

		private SalBoolean OnSAM_Close()
		{
			if (AnyRows(ROW_Changed | Sys.ROW_MarkDeleted, 0) && (bool)inRechteArt)
			{
				SalNumber antwort = Int.MessageAsk(Int.NLSTranslate("Möchten Sie die Änderungen speichern?"), Sys.MB_YesNoCancel);
				if (antwort == Sys.IDCANCEL)
				{
					return false;
				}
				if (antwort == Sys.IDYES)
				{
					// saved is what no longer waits to be saved (a subclass's pbOk need not return TRUE)
					pbOk.SendMessage(Sys.SAM_Click, 0, 0);
					if (AnyRows(ROW_Changed | Sys.ROW_MarkDeleted, 0))
					{
						return false;
					}
				}
			}
			if (!ClosingByUser)
			{
				DestroyWindow();
			}
			return true;
		}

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

		private SalNumber OnPM_Edit()
		{
			inRow = InsertRow(Sys.TBL_MaxRow);
			SetFocusCell(inRow, csName, 0, 0);
			return 1;
		}

		/// <summary>A changed row needs a name that no other row has.</summary>
		private SalNumber OnSAM_RowValidate(SalNumber nRow)
		{
			if (GetRowFlags(nRow, Sys.ROW_MarkDeleted) || !GetRowFlags(nRow, ROW_Changed))
			{
				return 1;
			}
			SetContextRow(nRow);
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

		/// <summary>Hands the row to the caller: PM_Hallo(cnNr, cnUnterNr).</summary>
		private SalNumber OnSAM_RowHeaderDoubleClick(SalNumber nRow)
		{
			if (ihWndAufrufer.IsNull || !SetContextRow(nRow) || GetRowFlags(nRow, Sys.ROW_New))
			{
				return 0;
			}
			SalNumber nr = cnNr.Number, unterNr = cnUnterNr.Number;
			// a message parameter is a number; a NULL cell goes as 0
			ihWndAufrufer.SendMessage(PM_Hallo, nr.IsNull ? 0 : nr, unterNr.IsNull ? 0 : unterNr);
			return 1;
		}
		#endregion

		#region buttons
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
					e.Return = SendMessage(PM_Edit, 0, 0);
					if (AnyRows(Sys.ROW_New, 0))
					{
						ibNeu = 1;
					}
					RefreshCancelState();
					break;
			}
		}

		/// <summary>Marks the selected rows (or the focus row) as deleted; rows whose SAM_RowValidate refuses keep their data.</summary>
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
						SetRowFlags(z, Sys.ROW_MarkDeleted, true);
						SetContextRow(z);
						// a row that was never saved goes without a check (its content need not be valid)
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

		/// <summary>Saves: RowValidate → PM_Enter → DELETE (rows 0x20) → UPDATE (PM_Sql 4) → INSERT (PM_Sql 2) → commit → reload; rollback when a step fails.</summary>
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
					RefreshCancelState();
					if (pbEsc.GetCancelState())
					{
						// "abbrechen": throw the changes away
						e.Handled = true;
						SendMessage(PM_Populate, 0, 0);
						e.Return = Populate() ? 1 : 0;
					}
					break;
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

		#region save and load
		private SalBoolean Speichern(SalNumber wParam, SalNumber lParam)
		{
			if (!inRechteArt)
			{
				return false;
			}
			SalNumber row = Sys.TBL_MinRow;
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
					ok = (bool)SendMessage(PM_Enter, wParam, lParam) && Löschen() && Ändern() && Einfügen()
						&& Int.GlobalSqlCommit(ihSqlTbl, SqlFehler("COMMIT", 0));
				}
				if (!ok)
				{
					Int.GlobalSqlRollback(ihSqlTbl);
					return false;
				}
				SendMessage(PM_Populate, 0, 0);
				Populate();
				return true;
			}
			finally
			{
				Sal.WaitCursor(false);
			}
		}

		private bool Löschen()
		{
			if (!AnyRows(Sys.ROW_MarkDeleted, 0))
			{
				return true;
			}
			if (keyExpression.Length == 0)
			{
				Int.MessageStop(Int.NLSStrReplaceX(Int.NLSTranslate("Die Zeilen der Tabelle ##1 können nicht gelöscht werden: die Tabelle hat keine Nummernspalte."), isTableName));
				return false;
			}
			isDelete = "DELETE FROM " + isTableName + "\r\n" + KeyWhere();
			if (!ihSqlTbl.Prepare(isDelete, SqlFehler(isDelete, 2)))
			{
				return false;
			}
			// as SalTblDoDeletes, but the rows stay in the table until the reload: if a later step fails and the work
			// is rolled back, the list still shows them marked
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
			if (!AnyRows(Sys.ROW_Edited, Sys.ROW_New | Sys.ROW_MarkDeleted))
			{
				return true;
			}
			Int.SqlStart();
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
			string sql = "INSERT INTO " + isTableName + "\r\n\t("
				+ (firma.Length > 0 ? firma + ", " : "") + Var.Statics.gsSqlColumns + ")\r\nVALUES ("
				+ (firma.Length > 0 ? (string)Var.Statics.gsFirmRefID + ", " : "") + Var.Statics.gsSqlIntoVars + ")";
			Var.Statics.gsSqlString = sql;
			return ihSqlTbl.Prepare(sql, SqlFehler(sql, 2)) && DoInserts(ihSqlTbl, false, SqlFehler(sql, 2));
		}

		private WhenSqlErrorHandler SqlFehler(string sql, int art)
		{
			return hSql => Int.SqlCheckError(hSql, this, sql, art);
		}

		private string Where()
		{
			string where = ((string)isWhereFirmRefID).Trim();
			return "\r\nWHERE " + (where.Length > 0 ? where : "1 = 1") + (string)isWhereZusatz;
		}

		/// <summary>WHERE of UPDATE and DELETE: the firm condition and the row's key as read (csRowID).</summary>
		private string KeyWhere()
		{
			string where = ((string)isWhereFirmRefID).Trim();
			return "WHERE " + (where.Length > 0 ? "(" + where + ") AND " : "") + keyExpression + " = :" + csRowID.Name;
		}

		/// <summary>
		/// The key of a row as text, built from the SELECT list: the database column bound to cnNr, preceded by the firm
		/// column when a column binds it. Empty when cnNr binds no column.
		/// </summary>
		private string KeyExpression(string spalten, string ziele)
		{
			string[] s = spalten.Split(new[] { ", " }, StringSplitOptions.None);
			string[] z = ziele.Split(new[] { ", " }, StringSplitOptions.None);
			if (s.Length != z.Length)
			{
				return "";
			}
			string firmSpalte = ((string)isFirmSpalte).Trim();
			if (firmSpalte.Length == 0)
			{
				firmSpalte = "i_firm_refid";
			}
			string nummer = null;
			string firma = null;
			for (int i = 0; i < s.Length; i++)
			{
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
			if (firma == null && ((string)isFirmSpalte).Trim().Length > 0)
			{
				firma = ((string)isFirmSpalte).Trim();
			}
			return firma != null
				? "CAST(" + firma + " AS TEXT) || ';' || CAST(" + nummer + " AS TEXT)"
				: "CAST(" + nummer + " AS TEXT)";
		}
		#endregion

		#region helpers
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
			dfsSortierung.Text = dfnSortierung.Number == SortierungNummer
				? Int.NLSTranslate("sortiert nach Nummer")
				: Int.NLSTranslate("sortiert nach Bezeichnung");
		}

		/// <summary>pbEsc reads "abbrechen" while rows are changed, new or marked deleted.</summary>
		private void RefreshCancelState()
		{
			bool geändert = !IsDisposed && AnyRows(ROW_Changed | Sys.ROW_MarkDeleted, 0);
			if (pbEsc.GetCancelState() != geändert)
			{
				pbEsc.SetCancelState(geändert);
			}
		}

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
			if (!idleHooked)
			{
				Application.Idle += Application_Idle;
				idleHooked = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (idleHooked)
			{
				Application.Idle -= Application_Idle;
				idleHooked = false;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region controls of the class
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
			if (type == DataType.Number)
			{
				col.TextAlign = HorizontalAlignment.Right;
			}
		}
		#endregion
	}
}

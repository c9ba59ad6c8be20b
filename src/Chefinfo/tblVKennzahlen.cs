/*
 * Manages the company's key-figure formulas (rows of fibu_kennzahl, each with number, name,
 * description and formula) in an editable table window built on clsGlobalTblVerwaltung. Window
 * messages arrive through the WindowActions handlers and are dispatched by action type. On create,
 * the handlers fill the base-class fields that describe the table, firm filter, rights and help.
 * On populate, they set the sort order and read the highest existing number into nMaxRefID. Row
 * validation numbers new rows from nMaxRefID and checks name and formula. The OK button then
 * writes deletes, updates and inserts in that order.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.General;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.Basis.Enums;

namespace Pelsaria.PelsaLin.Chefinfo
{
	public class tblVKennzahlen : clsGlobalTblVerwaltung
	{
		private const int UMSG_Create = 16393;
		private const int UMSG_Destroy = 16394;
		private const int PM_Sql = 16584;
		private const int PM_Populate = 16585;
		private const int PM_Hallo = 16686;
		private const int PM_F2 = 16690;
		private const int PM_Edit = 16709;
		private const int SAM_RowValidate = 8221;
		private const int SAM_FetchRowDone = 8237;
		/// <summary>
		/// Row bounds for the table: InsertRow(TBL_MaxRow) appends at the end, and a FindNextRow
		/// scan starting at TBL_MinRow begins before the first row.
		/// </summary>
		private const int TBL_MaxRow = 2147423632;
		private const int TBL_MinRow = -2147423632;

		public SalWindowHandle phWndAufrufer;

		private IContainer components;

		public clsGlobalAktion dfsAktion;

		public clsColSpr csBeschreibung;

		public clsColSpr csFormel;

		/// <summary>
		/// Holds the highest key-figure number for new rows, but the insert loop in
		/// pbOk_OnSAM_Click overwrites it with firm ids and binds it as :nMaxRefID, so it must be
		/// re-read before numbering again.
		/// </summary>
		public SalNumber nMaxRefID = (SalNumber)0;

		public SalNumber nBeg = (SalNumber)0;

		public SalNumber nEnd = (SalNumber)0;

		public SalNumber nPos = (SalNumber)0;

		/// <summary>
		/// Per-row success flag for the multi-firm insert loop; the row is committed only while it
		/// stays 1.
		/// </summary>
		public SalNumber bOk = (SalNumber)0;

		public tblVKennzahlen(SalWindowHandle phWndAufrufer)
		{
			// Registers this instance as the shared window reference; Dispose clears it only if it
			// still points here.
			App.Statics.tblVKennzahlen = this;
			this.phWndAufrufer = phWndAufrufer;
			InitializeComponent();
		}

		public static tblVKennzahlen CreateWindow(Control owner, SalWindowHandle phWndAufrufer)
		{
			tblVKennzahlen tblVKennzahlen = new tblVKennzahlen(phWndAufrufer);
			tblVKennzahlen.Show(owner);
			return tblVKennzahlen;
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public static tblVKennzahlen FromHandle(SalWindowHandle handle)
		{
			return (tblVKennzahlen)SalWindow.FromHandle(handle, typeof(tblVKennzahlen));
		}

		/// <summary>
		/// Returns 1 and stores MAX(i_kennzahl_refid) for the current firm in rpnMaxRefID when the
		/// query runs and a row is fetched. Otherwise it returns 0 and sets rpnMaxRefID to null.
		/// </summary>
		public SalNumber GetNewRefID(ref SalNumber rpnMaxRefID)
		{
			SqlLocals.GetNewRefIDLocals locals = new SqlLocals.GetNewRefIDLocals();
			using (new SalContext(this, locals))
			{
				try
				{
					locals.rpnMaxRefID = rpnMaxRefID;
					// The INTO :rpnMaxRefID target is resolved against the locals object
					// registered by SalContext, which is why the value is copied into locals
					// first.
					Basis.Var.Statics.gsSqlString = "SELECT MAX( i_kennzahl_refid )\r\n"
						+ "FROM fibu_kennzahl\r\n"
						+ "WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n"
						+ "INTO :rpnMaxRefID";
					SalBoolean bSql = Basis.Var.Statics.ghSqlFind.PrepareAndExecute(Basis.Var.Statics.gsSqlString);
					if (bSql &&
						Basis.Var.Statics.ghSqlFind.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
					{
						return (SalNumber)1;
					}
					else
					{
						locals.rpnMaxRefID = SalNumber.Null;
						return (SalNumber)0;
					}
				}
				finally
				{
					// Runs on every path, so the caller's variable always receives the fetched
					// value or the null set on failure.
					rpnMaxRefID = locals.rpnMaxRefID;
				}
			}
		}
		private class SqlLocals
		{
			public class GetNewRefIDLocals
			{
				public SalNumber rpnMaxRefID = (SalNumber)0;
			}
		}

		/// <summary>
		/// Routes each window message to its handler; message types not listed here are left
		/// unhandled by this window.
		/// </summary>
		private void tblVKennzahlen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case UMSG_Create:
					this.tblVKennzahlen_OnUMSG_Create(sender, e);
					break;
				case PM_Populate:
					this.tblVKennzahlen_OnPM_Populate(sender, e);
					break;
				case SAM_FetchRowDone:
					this.tblVKennzahlen_OnSAM_FetchRowDone(sender, e);
					break;
				case PM_Edit:
					this.tblVKennzahlen_OnPM_Edit(sender, e);
					break;
				case SAM_RowValidate:
					this.tblVKennzahlen_OnSAM_RowValidate(sender, e);
					break;
				case UMSG_Destroy:
					this.tblVKennzahlen_OnUMSG_Destroy(sender, e);
					break;
			}
		}

		private void tblVKennzahlen_OnUMSG_Create(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Flexibles Fenster initialisieren
			ihWndAufrufer = this.phWndAufrufer;
			dfsAktion.Text = Basis.Int.NLSTranslate("Hier können Sie Kennzahl Formeln verwalten. Diese Kennzahlen können Sie mit dem Kennzahlenreport auswerten.");
			isTableName = "fibu_kennzahl";
			isWhereFirmRefID = "i_firm_refid = " + Basis.Var.Statics.gsFirmRefID;
			isFirmSpalte = "i_firm_refid";
			inFlags = (SalNumber)1;
			isIniSection = "Chefinfo";
			isIniEintrag = General.Var.Statics.CiFenster.Name((SalNumber)16, (SalNumber)0);
			isHilfedatei = fcGlobal_NetHelp.GetHilfePfad(1037);
			inHilfeNr = (SalNumber)(int)Hilfe_Cif.Kennzahlen;
			// =====================================================
			if (Basis.Var.Statics.GlobalMandant.Member())
			{
				// Members of a client group get rights kind 0, and pbOk_OnSAM_Click also refuses
				// to save for them.
				inRechteArt = (SalNumber)0;
			}
			else
			{
				inRechteArt = General.Var.Statics.CiFenster.Recht((SalNumber)16);
			}
			// All these base fields are assigned before the UMSG_Create class message below is
			// sent, so the base handler runs with them already set.
			General.Var.Statics.CiFenster.Create((SalNumber)16, this, ihWndAufrufer);
			alsMRT = true;
			// =====================================================
			Sal.SendClassMessage(UMSG_Create, Sys.wParam, Sys.lParam);
		}

		private void tblVKennzahlen_OnPM_Populate(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Sort selection 4 orders by number; any other value orders by name.
			if (dfnSortierung.Number == (SalNumber)4)
			{
				// Kennzahl RefID
				isOrder = "\r\nORDER BY i_kennzahl_refid";
			}
			else
			{
				isOrder = "\r\nORDER BY c_name";
			}
			// Without a known maximum number, new rows could not be numbered, so saving is
			// disabled.
			if (!GetNewRefID(ref nMaxRefID))
			{
				this.pbOk.DisableWindow();
			}
		}

		private void tblVKennzahlen_OnSAM_FetchRowDone(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.SendClassMessage(SAM_FetchRowDone, Sys.wParam, Sys.lParam);
			// The number column is coloured only when options 69 and 24 are both nonzero, using
			// option 24's value as the colour.
			if (Basis.Var.Statics.GlobalOption.GetNumber((SalNumber)69) && Basis.Var.Statics.GlobalOption.GetNumber((SalNumber)24))
			{
				this.cnNr.SetWindowColor((SalNumber)100, Basis.Var.Statics.GlobalOption.GetNumber((SalNumber)24));
			}
		}

		private void tblVKennzahlen_OnPM_Edit(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Appends a new empty row at the end, then colours the number cell as in fetch, and
			// puts the cursor on the name cell.
			inRow = InsertRow(TBL_MaxRow);
			if (Basis.Var.Statics.GlobalOption.GetNumber((SalNumber)69) && Basis.Var.Statics.GlobalOption.GetNumber((SalNumber)24))
			{
				this.cnNr.SetWindowColor((SalNumber)100, Basis.Var.Statics.GlobalOption.GetNumber((SalNumber)24));
			}
			SetFocusCell(inRow, csName, (SalNumber)0, (SalNumber)0);
		}

		private void tblVKennzahlen_OnSAM_RowValidate(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// For a new row (flag 0x8) without a positive number, the next number is taken.
			// Example: a populate that found 12 makes two such rows 13 and 14.
			if (GetRowFlags(Sys.lParam, (SalNumber)0x8))
			{
				// alles neu
				if (this.cnNr.IsEmpty() || (SalBoolean)(this.cnNr.Number <= 0))
				{
					// neue Nummer
					nMaxRefID = nMaxRefID + (SalNumber)1;
					this.cnNr.Number = nMaxRefID;
				}
			}
			// Mask 0xc covers changed (0x4) or new (0x8) rows; each failing check moves focus to
			// the bad cell and returns the cancel result.
			if (GetRowFlags(Sys.lParam, (SalNumber)0xc))
			{
				if (this.csName.IsEmpty())
				{
					SetFocusCell(Sys.lParam, csName, (SalNumber)0, (SalNumber)(-1));
					e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie die Bezeichnung ein."));
					return;
				}
				// Trimmed before the uniqueness check, so names that differ only by surrounding
				// spaces count as duplicates.
				csName.Text = (string)((SalString)csName.Text).Trim();
				if (!ValidateUniqueBezeichnung(Sys.lParam))
				{
					SetFocusCell(Sys.lParam, csName, (SalNumber)0, (SalNumber)(-1));
					e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie eine eindeutige Bezeichnung ein."));
					return;
				}
				// Formel stimmt
				csFormel.Text = (string)((SalString)csFormel.Text).Trim();
				SalString lstrMess = SalString.Null;
				// CheckFormel fills lstrMess with the reason, which is shown as the cancel
				// message.
				if (!General.Int.CheckFormel(Basis.Var.Statics.ghSqlFind, csFormel.Text, ref lstrMess))
				{
					SetFocusCell(Sys.lParam, csFormel, (SalNumber)0, (SalNumber)(-1));
					e.Return = Basis.Int.MessageCancel(lstrMess);
					return;
				}
			}
			// Reached for valid rows and for rows that are neither new nor changed.
			e.Return = (SalNumber)1;
		}

		private void tblVKennzahlen_OnUMSG_Destroy(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// UserMessage: Fenster wird zerstoert.
			Sal.SendClassMessage(UMSG_Destroy, Sys.wParam, Sys.lParam);
			// Fensterparameter sichern
			General.Var.Statics.CiFenster.Destroy((SalNumber)16);
		}

		private void cnNr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					this.cnNr_OnSAM_Create(sender, e);
					break;
				case PM_Sql:
					this.cnNr_OnPM_Sql(sender, e);
					break;
			}
		}

		private void cnNr_OnSAM_Create(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Option 69 decides whether the number column is visible; it is always disabled,
			// because numbers are assigned in row validation.
			if (!Basis.Var.Statics.GlobalOption.GetNumber((SalNumber)69))
			{
				// kein Flag: nicht sichtbar
				this.cnNr.HideWindow();
			}
			this.cnNr.DisableWindow();
		}

		private void cnNr_OnPM_Sql(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Each column adds its own database column name to the SQL being built; wParam selects
			// the build mode sent through SendMessageToChildren.
			Basis.Int.SqlBuild(Sys.wParam, this.cnNr, "i_kennzahl_refid");
		}

		private void csName_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case PM_Sql:
					this.csName_OnPM_Sql(sender, e);
					break;
			}
		}

		private void csName_OnPM_Sql(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Basis.Int.SqlBuild(Sys.wParam, this.csName, "c_name");
		}

		private void csBeschreibung_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case PM_Sql:
					this.csBeschreibung_OnPM_Sql(sender, e);
					break;
			}
		}

		private void csBeschreibung_OnPM_Sql(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Basis.Int.SqlBuild(Sys.wParam, this.csBeschreibung, "c_beschreibung");
		}

		private void csFormel_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case PM_Sql:
					this.csFormel_OnPM_Sql(sender, e);
					break;
				case Sys.SAM_SetFocus:
					this.csFormel_OnSAM_SetFocus(sender, e);
					break;
				case Sys.SAM_KillFocus:
					this.csFormel_OnSAM_KillFocus(sender, e);
					break;
				case Sys.WM_KEYUP:
					this.csFormel_OnWM_KEYUP(sender, e);
					break;
				case PM_F2:
					this.csFormel_OnPM_F2(sender, e);
					break;
				case PM_Hallo:
					this.csFormel_OnPM_Hallo(sender, e);
					break;
			}
		}

		private void csFormel_OnPM_Sql(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Basis.Int.SqlBuild(Sys.wParam, this.csFormel, "lc_formel");
		}

		private void csFormel_OnSAM_SetFocus(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sys.hWndMDI.SetStatusBarText("Operatoren: '+' '-' '*' '/' Kontogruppen in '{}' Konten in '[]' ");
		}

		private void csFormel_OnSAM_KillFocus(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sys.hWndMDI.SetStatusBarText(SalString.Null);
		}

		private void csFormel_OnWM_KEYUP(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// 113 is the Windows virtual-key code for F2, so the key is turned into the PM_F2
			// message.
			if (Sys.wParam == 113)
			{ // F2
				this.csFormel.SendMessage(PM_F2, (SalNumber)0, (SalNumber)0);
			}
		}

		private void csFormel_OnPM_F2(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Reuses the open account-group window when the flag says one exists; otherwise it
			// creates one for the balance-sheet kind, bound to the formula cell.
			if (General.Var.Statics.gbKontogruppe)
			{
				Basis.Int.ZeigeFenster(General.App.Statics.tblKontogruppen, this.csFormel);
			}
			else
			{
				General.tblKontogruppen.CreateWindow((Control)Sys.hWndMDI, this.csFormel, (SalNumber)(int)FI_KontogruppeKennung.Bilanz);
			}
		}

		private void csFormel_OnPM_Hallo(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// wParam carries the chosen group id, inserted as "{id}" at the cursor; -1 from the
			// insert only produces a beep.
			if (Basis.Int.StrInsertAtCursorPos(this.csFormel, "{" + Sys.wParam.ToString(0) + "}") == -1)
			{
				Sal.MessageBeep(0);
			}
			// Marks the row changed (0x4) so the next save sends an UPDATE for the edited formula.
			SetRowFlags(GetContextRow(), (SalNumber)0x4, (SalBoolean)true);
			pbEsc.SendMessage(PM_Hallo, (SalNumber)0, (SalNumber)0);
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					this.pbOk_OnSAM_Click(sender, e);
					break;
			}
		}

		/// <summary>
		/// Client-group members cannot save. With central maintenance, this handler saves the table
		/// itself. Other cases fall through to the base-class click handling.
		/// </summary>
		private void pbOk_OnSAM_Click(System.Object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Mandant, dann Liste nicht änderbar
			if (Basis.Var.Statics.GlobalMandant.Member())
			{
				e.Return = (SalNumber)false;
				return;
			}
			if (Basis.Var.Statics.GlobalMandant.Zentralpflege())
			{
				// The row holding the focus is validated first; if it fails, nothing is written
				// and false is returned.
				QueryFocusCell(ref inRow, ref ihWndCol);
				if (SendMessage(SAM_RowValidate, (SalNumber)0, inRow))
				{
					Sal.WaitCursor(true);
					ibAny = (SalNumber)0;
					// erst alle geloeschten löschen
					// ------------------------------
					if (AnyRows((SalNumber)0x20, (SalNumber)0))
					{
						// Deletes rows flagged 0x20 for every firm covered by GetGesamtStrX,
						// binding each row's number from cnNr.
						isDelete = "DELETE FROM " + isTableName + "\r\n"
							+ "WHERE " + Basis.Var.Statics.GlobalMandant.GetGesamtStrX("i_firm_refid") + "\r\n"
							+ "AND i_kennzahl_refid = " + Basis.Int.SqlConvertToInteger(":cnNr");
						Basis.Var.Statics.gsSqlString = isDelete;
						ihSqlTbl.Prepare(isDelete);
						if (DoDeletes(ihSqlTbl, (SalNumber)0x20))
						{
							Basis.Int.GlobalSqlCommit(ihSqlTbl);
							ibAny = (SalNumber)1;
						}
						else
						{
							Basis.Int.MessageStop(Basis.Int.NLSTranslate("Das Löschen ist fehlgeschlagen!"));
						}
					}
					// Dann alle geänderten ändern
					// ---------------------------
					if (AnyRows((SalNumber)4, (SalNumber)8))
					{
						Basis.Int.SqlStart();
						// Builds the SET list from the columns for rows changed (flag 4) but not
						// new (flag 8), so new rows are left to the INSERT below.
						SendMessageToChildren(PM_Sql, (SalNumber)0x4, (SalNumber)1);
						Basis.Var.Statics.gsSqlString = "UPDATE " + isTableName + "\r\n"
							+ "SET " + Basis.Var.Statics.gsSqlColumns + "\r\n"
							+ "WHERE " + Basis.Var.Statics.GlobalMandant.GetGesamtStrX("i_firm_refid") + "\r\n"
							+ "AND i_kennzahl_refid = " + Basis.Int.SqlConvertToInteger(":cnNr");
						ihSqlTbl.Prepare(Basis.Var.Statics.gsSqlString);
						if (DoUpdates(ihSqlTbl, false))
						{
							Basis.Int.GlobalSqlCommit(ihSqlTbl);
							ibAny = (SalNumber)1;
						}
						else
						{
							Basis.Int.MessageStop(Basis.Int.NLSTranslate("Das Ändern ist fehlgeschlagen!"));
						}
					}
					// Dann alle neuen anlegen
					// -----------------------
					if (AnyRows((SalNumber)8, (SalNumber)0))
					{
						Basis.Int.SqlStart();
						// The first inserted value is :nMaxRefID, which the loop below sets to
						// each firm id in turn.
						SendMessageToChildren(PM_Sql, (SalNumber)2, (SalNumber)1);
						Basis.Var.Statics.gsSqlString = "INSERT INTO " + isTableName + "\r\n"
							+ "\t(" + isFirmSpalte + ", " + Basis.Var.Statics.gsSqlColumns + ")\r\n"
							+ "VALUES (:nMaxRefID, " + Basis.Var.Statics.gsSqlIntoVars + ")";
						if (ihSqlTbl.Prepare(Basis.Var.Statics.gsSqlString))
						{
							// muss für jede Firma einfügen!!!!!!!
							inRow = TBL_MinRow;
							while (FindNextRow(ref inRow, (SalNumber)8, (SalNumber)0))
							{
								SetContextRow(inRow);
								// ok bis Einfügung okay
								bOk = (SalNumber)1;
								Basis.Var.Statics.GlobalMandant.Reset();
								// Starts from the current firm; GetNextohneKopf advances to the
								// next one, and the loop ends when it yields zero.
								nMaxRefID = Basis.Var.Statics.gnFirmRefID;
								while (nMaxRefID)
								{
									if (!ihSqlTbl.Execute())
									{
										bOk = (SalNumber)0;
										Basis.Int.MessageStop(Basis.Int.NLSTranslate("Das Einfügen ist fehlgeschlagen!"));
										// One failed insert stops the remaining firms for this row
										// and skips its commit; later rows are still tried.
										break;
									}
									Basis.Var.Statics.GlobalMandant.GetNextohneKopf(ref nMaxRefID);
								}
								// Ende einfügen
								if (bOk)
								{
									Basis.Int.GlobalSqlCommit(ihSqlTbl);
									ibAny = (SalNumber)1;
								}
							}
							// Ende for
						}
						else
						{
							Basis.Int.MessageStop(Basis.Int.NLSTranslate("Das Einfügen ist fehlgeschlagen!"));
						}
					}
					// Ende Einfuegung
					if (ibAny)
					{
						// After any successful write, PM_Populate re-reads the maximum number and
						// Populate reloads the rows.
						SendMessage(PM_Populate, (SalNumber)0, (SalNumber)0);
						Populate();
					}
					else
					{
						if (AnyRows((SalNumber)8, (SalNumber)0))
						{
							// When nothing was written but new rows remain, the maximum is
							// re-read, because the insert loop may have left a firm id in
							// nMaxRefID.
							if (!GetNewRefID(ref nMaxRefID))
							{
								this.pbOk.DisableWindow();
							}
						}
					}
					Sal.WaitCursor(false);
					e.Return = (SalNumber)true;
					return;
				}
				else
				{
					e.Return = (SalNumber)false;
					return;
				}
			}
			// Without central maintenance, the click is forwarded to the class handler.
			Sal.SendClassMessage(Sys.SAM_Click, Sys.wParam, Sys.lParam);
		}

		private void InitializeComponent()
		{
			this.dfsAktion = new clsGlobalAktion();
			this.csBeschreibung = new clsColSpr();
			this.csFormel = new clsColSpr();
			this.ToolBar.SuspendLayout();
			((ISupportInitialize)(this.picPelsaria)).BeginInit();
			((ISupportInitialize)(this.picSage)).BeginInit();
			this.SuspendLayout();
			//  
			// pbKonto  
			//  
			this.pbKonto.TabIndex = 1;
			//  
			// pbName  
			//  
			this.pbName.TabIndex = 2;
			//  
			// pbNeu  
			//  
			this.pbNeu.TabIndex = 7;
			//  
			// pbLöschen  
			//  
			this.pbLöschen.TabIndex = 8;
			//  
			// pbOk  
			//  
			this.pbOk.TabIndex = 9;
			this.pbOk.WindowActions += new WindowActionsEventHandler(this.pbOk_WindowActions);
			//  
			// pbDrucken  
			//  
			this.pbDrucken.TabIndex = 12;
			this.pbDrucken.Text = "&Drucken...";
			//  
			// cnNr  
			//  
			this.cnNr.WindowActions += new WindowActionsEventHandler(this.cnNr_WindowActions);
			//  
			// cnUnterNr  
			//  
			this.cnUnterNr.Enabled = false;
			this.cnUnterNr.Visible = false;
			//  
			// csName  
			//  
			this.csName.MaxLength = 50;
			this.csName.Width = 160;
			this.csName.WindowActions += new WindowActionsEventHandler(this.csName_WindowActions);
			//  
			// cnZusatz  
			//  
			this.cnZusatz.Enabled = false;
			this.cnZusatz.Visible = false;
			this.cnZusatz.Width = 61;
			//  
			// ToolBar  
			//  
			this.ToolBar.Controls.Add(this.dfsAktion);
			this.ToolBar.Size = new System.Drawing.Size(384, 85);
			this.ToolBar.Controls.SetChildIndex(this.picSage, 0);
			this.ToolBar.Controls.SetChildIndex(this.picPelsaria, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbDrucken, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbF12, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbExtra, 0);
			this.ToolBar.Controls.SetChildIndex(this.lblMaskenName, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfsAktion, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbKonto, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbName, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfnSortierung, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfsSortierung, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfnRowCount, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbÜbernahme, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbNeu, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbLöschen, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbOk, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbEsc, 0);
			//  
			// dfnRowCount  
			//  
			this.dfnRowCount.Size = new System.Drawing.Size(153, 17);
			this.dfnRowCount.TabIndex = 5;
			//  
			// dfnSortierung  
			//  
			this.dfnSortierung.TabIndex = 3;
			//  
			// dfsSortierung  
			//  
			this.dfsSortierung.Size = new System.Drawing.Size(153, 17);
			this.dfsSortierung.TabIndex = 4;
			//  
			// pbÜbernahme  
			//  
			this.pbÜbernahme.TabIndex = 6;
			//  
			// pbEsc  
			//  
			this.pbEsc.TabIndex = 10;
			//  
			// pbF12  
			//  
			this.pbF12.TabIndex = 13;
			//  
			// dfsAktion  
			//  
			this.dfsAktion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dfsAktion.Location = new System.Drawing.Point(0, 45);
			this.dfsAktion.Name = "dfsAktion";
			this.dfsAktion.Size = new System.Drawing.Size(384, 40);
			this.dfsAktion.TabIndex = 0;
			this.dfsAktion.TabStop = false;
			//  
			// csBeschreibung  
			//  
			this.csBeschreibung.MaxLength = 254;
			this.csBeschreibung.Name = "csBeschreibung";
			this.csBeschreibung.Position = 8;
			this.csBeschreibung.Title = "Beschreibung";
			this.csBeschreibung.Width = 180;
			this.csBeschreibung.WindowActions += new WindowActionsEventHandler(this.csBeschreibung_WindowActions);
			//  
			// csFormel  
			//  
			this.csFormel.MaxLength = 3999;
			this.csFormel.Name = "csFormel";
			this.csFormel.Position = 9;
			this.csFormel.Title = "Formel (F2)";
			this.csFormel.Width = 240;
			this.csFormel.WindowActions += new WindowActionsEventHandler(this.csFormel_WindowActions);
			//  
			// tblVKennzahlen  
			//  
			this.ClientSize = new System.Drawing.Size(384, 382);
			this.Controls.Add(this.csBeschreibung);
			this.Controls.Add(this.csFormel);
			this.Name = "tblVKennzahlen";
			this.Text = "Kennzahl Formeln";
			this.WindowActions += new WindowActionsEventHandler(this.tblVKennzahlen_WindowActions);
			this.Controls.SetChildIndex(this.StatusBar, 0);
			this.Controls.SetChildIndex(this.ToolBar, 0);
			this.Controls.SetChildIndex(this.csFormel, 0);
			this.Controls.SetChildIndex(this.csBeschreibung, 0);
			this.Controls.SetChildIndex(this._cdtManipulation, 0);
			this.Controls.SetChildIndex(this._csManipulator, 0);
			this.Controls.SetChildIndex(this.cnZusatz, 0);
			this.Controls.SetChildIndex(this.csName, 0);
			this.Controls.SetChildIndex(this.cnUnterNr, 0);
			this.Controls.SetChildIndex(this.cnNr, 0);
			this.Controls.SetChildIndex(this.csRowID, 0);
			this.ToolBar.ResumeLayout(false);
			this.ToolBar.PerformLayout();
			((ISupportInitialize)(this.picPelsaria)).EndInit();
			((ISupportInitialize)(this.picSage)).EndInit();
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The shared reference is cleared only when it still points to this instance, so a
			// newer window's registration is kept.
			if (App.Statics.tblVKennzahlen == this)
			{
				App.Statics.tblVKennzahlen = null;
			}
			base.Dispose(disposing);
		}
	}
}

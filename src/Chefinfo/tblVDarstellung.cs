/*
 * Lists the report column layouts stored in cif_darstellung and keeps their column rows in
 * fibu_spalte in step with them. Window messages are routed through tblVDarstellung_WindowActions
 * to one handler per message, and most handlers also forward the message to the base class with
 * SendClassMessage. While rows are fetched, SAM_FetchRowDone sets bOffset if any layout ID is
 * below 10000, or fills in a missing column count and sets bSpaltenanzahl. SAM_CreateComplete then
 * either runs Offset and closes the window, or clicks pbOk. PM.Enter cleans up fibu_spalte for
 * deleted and edited rows, and the copy button inserts a new layout together with a copy of its
 * column rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Db;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.XSal;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PelsaLin.Basis;
using Var = Pelsaria.PelsaLin.Basis.Var;

namespace Pelsaria.PelsaLin.Chefinfo
{
	public class tblVDarstellung : clsGlobalTblVerwaltung, IContextmenu
	{
		/// <summary>
		/// Caller's window handle. It is copied into ihWndAufrufer on create, and SAM_Close sends
		/// it PM.Hallo carrying the chosen layout ID.
		/// </summary>
		public SalWindowHandle hWndAufrufer;


		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Toolbar text field that holds the instruction text set in the create handler.
		/// </summary>
		public clsGlobalAktion dfsAktion;

		/// <summary>
		/// Copy button; the designer names it "pbKopieren" and wires it to
		/// pbKopieren_WindowActions.
		/// </summary>
		public clsGlobalPBFlatKopieren pbAuswahl;




		/// <summary>
		/// Same object as cnZusatz (see InitializeComponentEx); holds the number of columns of a
		/// layout.
		/// </summary>
		public clsColSpr cnSpalten;

		public clsColSpr csBeschreibung;

		/// <summary>
		/// "Global" checkbox column, checked (1) exactly when cnFirmRefid is 0.
		/// </summary>
		public clsColSpr cbFirmRefid;

		/// <summary>
		/// Hidden firm ID column; 0 marks a layout shared by all firms.
		/// </summary>
		public clsColSpr cnFirmRefid;
		#region Contextmenu interface
		/// <summary>
		/// Clipboard actions are always reported as unavailable.
		/// </summary>
		public bool CutEnabled { get { return false; } }
		public bool CopyEnabled { get { return false; } }
		public bool PasteEnabled { get { return false; } }
		#endregion

		/// <summary>
		/// Last ID given to a new row; it keeps counting up while unsaved new rows exist.
		/// </summary>
		public SalNumber nMaxRefID = (SalNumber) 0;

		/// <summary>
		/// Set to 1 when a fetched row has an ID below 10000; triggers Offset in
		/// SAM_CreateComplete.
		/// </summary>
		public SalNumber bOffset = (SalNumber) 0;

		/// <summary>
		/// Set to 1 when a fetched row got a computed column count; makes SAM_CreateComplete click
		/// pbOk.
		/// </summary>
		public SalNumber bSpaltenanzahl = (SalNumber) 0;

		/// <summary>
		/// The nCopy fields snapshot the source row in pbKopieren_OnSAM_Click before PM.Edit moves
		/// focus to the new row.
		/// </summary>
		public SalNumber nCopyFirma = (SalNumber) 0;

		public SalNumber nCopyID = (SalNumber) 0;

		public SalString sCopyName = (SalString) "";

		public SalNumber nCopySpalten = (SalNumber) 0;

		public SalString nCopyBeschreibung = (SalString) "";
		/// <summary>
		/// Registers this instance in App.Statics.tblVDarstellung; Dispose clears it only while it
		/// still points here.
		/// </summary>
		public tblVDarstellung(SalWindowHandle hWndAufrufer)
		{
			App.Statics.tblVDarstellung = this;

			this.hWndAufrufer = hWndAufrufer;

			InitializeComponent();

			InitializeComponentEx();
		}

		static public tblVDarstellung CreateWindow(Control owner, SalWindowHandle hWndAufrufer)
		{
			tblVDarstellung tblVDarstellung = new tblVDarstellung(hWndAufrufer);
			tblVDarstellung.Show(owner);

			return tblVDarstellung;
		}

		static public tblVDarstellung FromHandle(SalWindowHandle handle)
		{
			return (tblVDarstellung) SalWindow.FromHandle(handle, typeof(tblVDarstellung));
		}

		/// <summary>
		/// Adds 10000 to every layout ID below 10000 in both tables, e.g. 25 becomes 10025 in
		/// cif_darstellung and in fibu_spalte.i_darstellid. Returns 1 after a successful commit; on
		/// the first failed statement it shows a cancel message and returns 0 without committing.
		/// </summary>
		public SalNumber Offset()
		{
			SqlLocals.OffsetLocals locals = new SqlLocals.OffsetLocals();
			using (new SalContext(this, locals))
			{
				// INTO :nRefID resolves to locals.nRefID through the SalContext opened above.
				Var.Statics.gsSqlString = "SELECT i_darstell_refid\r\nFROM " + isTableName + "\r\n" + "WHERE i_darstell_refid < 10000\r\n" + "INTO :nRefID";
				if (!Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString))
				{
					Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Spaltenaufbauten können nicht an den CIF-Offset angepasst werden (##1)."), isTableName));
					return (SalNumber) 0;
				}
				while ((SalBoolean) Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch))
				{
					// Updates go through ghSqlGlobal so the result set being fetched on ghSqlFind
					// is not replaced.
					Var.Statics.gsSqlString = "UPDATE " + isTableName + "\r\n" + "SET i_darstell_refid = " + (10000 + locals.nRefID).ToString(0) + "\r\n" + "WHERE i_darstell_refid = " + locals.nRefID.ToString(0);
					if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
					{
						Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Spaltenaufbauten können nicht an den CIF-Offset angepasst werden (##1)."), isTableName));
						return (SalNumber) 0;
					}
					Var.Statics.gsSqlString = "UPDATE fibu_spalte\r\nSET i_darstellid = " + (10000 + locals.nRefID).ToString(0) + "\r\n" + "WHERE i_darstellid = " + locals.nRefID.ToString(0);
					if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
					{
						Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Spaltenaufbauten können nicht an den CIF-Offset angepasst werden (##1)."), "fibu_spalte"));
						return (SalNumber) 0;
					}
				}
				// All updates are committed together after the loop.
				if (!Basis.Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal, (SalSqlHandle hSql) => SalBoolean.False))
				{
					Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Spaltenaufbauten können nicht an den CIF-Offset angepasst werden (##1)."), "Commit"));
					return (SalNumber) 0;
				}
				return (SalNumber) 1;
			}
		}

		/// <summary>
		/// Returns the highest si_spalte below 99 for the layout, ignoring columns whose c_spalte
		/// equals CIF_DarstSpalte_Leer_Str, e.g. 12 for used columns 1 to 12 plus 99. Returns 0 if
		/// the query fails or fetches no row.
		/// </summary>
		public SalNumber Spaltenanzahl(SalNumber nPar_RefID)
		{
			SqlLocals.SpaltenanzahlLocals locals = new SqlLocals.SpaltenanzahlLocals();
			using (new SalContext(this, locals))
			{
				locals.nPar_RefID = nPar_RefID;
				Var.Statics.gsSqlString = "SELECT MAX(si_spalte)\r\nFROM fibu_spalte\r\nWHERE i_darstellid = " + locals.nPar_RefID.ToString(0) + "\r\n" + "AND si_spalte < 99\r\n" + "AND c_spalte != '" + Basis.Int.SqlFormatString(Var.Statics.CIF_DarstSpalte_Leer_Str) + "'\r\n" + "INTO :nSpalte";
				if ((SalBoolean) (Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString) && Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch)))
				{
					return locals.nSpalte;
				}
				return (SalNumber) 0;
			}
		}

		private void tblVDarstellung_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case UMSG.Create:
					tblVDarstellung_OnUMSG_Create(sender, e);
					break;
				case Sys.SAM_CreateComplete:
					tblVDarstellung_OnSAM_CreateComplete(sender, e);
					break;
				case Sys.SAM_Close:
					tblVDarstellung_OnSAM_Close(sender, e);
					break;
				case UMSG.Destroy:
					tblVDarstellung_OnUMSG_Destroy(sender, e);
					break;
				case PM.Populate:
					tblVDarstellung_OnPM_Populate(sender, e);
					break;
				case Sys.SAM_FetchRowDone:
					tblVDarstellung_OnSAM_FetchRowDone(sender, e);
					break;
				case Sys.SAM_RowHeaderDoubleClick:
					tblVDarstellung_OnSAM_RowHeaderDoubleClick(sender, e);
					break;
				case Sys.SAM_DoubleClick:
					tblVDarstellung_OnSAM_DoubleClick(sender, e);
					break;
				case PM.Edit:
					tblVDarstellung_OnPM_Edit(sender, e);
					break;
				case Sys.SAM_EndCellTab:
					tblVDarstellung_OnSAM_EndCellTab(sender, e);
					break;
				case Sys.SAM_RowValidate:
					tblVDarstellung_OnSAM_RowValidate(sender, e);
					break;
				case PM.Enter:
					tblVDarstellung_OnPM_Enter(sender, e);
					break;
			}
		}

		/// <summary>
		/// The table name, filter, INI keys, help and rights are set before UMSG.Create is
		/// forwarded to the base class.
		/// </summary>
		private void tblVDarstellung_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			dfsAktion.Text = Basis.Int.NLSTranslate("Hier können Sie einen Spaltenaufbau neu anlegen oder mit einem Doppelklick oder mit der F2-Taste für die Bearbeitung auswählen.");
			isTableName = "cif_darstellung";
			// Shows layouts shared by all firms (i_firm_refid 0) together with those of the
			// current firm.
			isWhereFirmRefID = "( i_firm_refid = 0 OR i_firm_refid = " + Var.Statics.gsFirmRefID + " )";
			isFirmSpalte = "";
			ihWndAufrufer = hWndAufrufer;
			isIniSection = "Chefinfo";
			isIniEintrag = General.Var.Statics.CiFenster.Name(4/*Spaltenaufbau*/, 0);
			isHilfedatei = fcGlobal_NetHelp.GetHilfePfad(1037);
			inHilfeNr = (SalNumber)Basis.Enums.Hilfe_Cif.Spaltenaufbau;
			inRechteArt = General.Var.Statics.CiFenster.Recht(4/*Spaltenaufbau*/);
			General.Var.Statics.CiFenster.Create(4/*Spaltenaufbau*/, this, ihWndAufrufer);
			// Both flags are cleared here so that only rows fetched in this session set them.
			bOffset = (SalNumber) 0;
			bSpaltenanzahl = (SalNumber) 0;
			alsMRT = true;
			Sal.SendClassMessage(UMSG.Create, Sys.wParam, Sys.lParam);
		}

		/// <summary>
		/// The flags set during fetching are checked only after the base class has handled
		/// SAM_CreateComplete. bOffset takes priority: Offset runs, success is reported with a
		/// request to reopen, and the window is closed through pbEsc whether or not Offset
		/// succeeded.
		/// </summary>
		private void tblVDarstellung_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.SendClassMessage(Sys.SAM_CreateComplete, Sys.wParam, Sys.lParam);
			if ((SalBoolean) bOffset)
			{
				if ((SalBoolean) Offset())
				{
					Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Die Spaltenaufbauten wurden erfolgreich an den CIF-Offset angepasst.\r\nBitte rufen Sie den Dialog erneut auf."));
				}
				pbEsc.SendMessage((SalNumber)Sys.SAM_Click, (SalNumber)0, (SalNumber)0);
			}
			else
			{
				if ((SalBoolean) bSpaltenanzahl)
				{
					// Clicked with lParam 1 so the counts filled in by SAM_FetchRowDone are
					// processed by the Ok button.
					pbOk.SendMessage((SalNumber)Sys.SAM_Click, (SalNumber)0, (SalNumber)1);
				}
			}
		}

		private void tblVDarstellung_OnSAM_Close(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.SendClassMessage(Sys.SAM_Close, Sys.wParam, Sys.lParam);
			// lParam is passed through; a row header double click sets it to cnNr.
			hWndAufrufer.SendMessage(PM.Hallo, (SalNumber)0, Sys.lParam);
		}

		private void tblVDarstellung_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.SendClassMessage(UMSG.Destroy, Sys.wParam, Sys.lParam);
			General.Var.Statics.CiFenster.Destroy(4/*Spaltenaufbau*/);
		}

		/// <summary>
		/// Sort mode 4 orders by ID; any other value orders by name.
		/// </summary>
		private void tblVDarstellung_OnPM_Populate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (dfnSortierung.Number == 4/*ID*/)
			{
				isOrder = "\r\nORDER BY i_darstell_refid";
			}
			else
			{
				isOrder = "\r\nORDER BY c_name";
			}
		}

		private void tblVDarstellung_OnSAM_FetchRowDone(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.SendClassMessage(Sys.SAM_FetchRowDone, Sys.wParam, Sys.lParam);
			if ((SalBoolean) Var.Statics.GlobalOption.GetNumber(24))
			{
				cnNr.SetWindowColor(100, Var.Statics.GlobalOption.GetNumber(24));
			}
			// Stores 1 (Global) when the firm ID is 0, otherwise 0.
			cbFirmRefid.Number = (SalNumber)(cnFirmRefid.Number == 0);
			// A single row below 10000 is enough for SAM_CreateComplete to run Offset.
			if (cnNr < 10000)
			{
				bOffset = (SalNumber) 1;
			}
			else
			{
				// An empty count is computed from fibu_spalte, or set to 30 if that gives 0. The
				// row then gets flag 4 and bSpaltenanzahl is set.
				if ((SalBoolean) cnSpalten.IsEmpty())
				{
					cnSpalten.Number = Spaltenanzahl(cnNr);
					if (!cnSpalten.Number)
					{
						cnSpalten.Number = (SalNumber) 30;
					}
					SetRowFlags(Sys.lParam, (SalNumber) 4, (SalBoolean) true);
					bSpaltenanzahl = (SalNumber) 1;
				}
			}
		}

		private void tblVDarstellung_OnSAM_RowHeaderDoubleClick(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Closes only when rows exist, returning the focus row's ID to the caller through
			// SAM_Close.
			if ((SalBoolean) dfnRowCount)
			{
				SendMessage(Sys.SAM_Close, (SalNumber)0, cnNr);
			}
		}

		/// <summary>
		/// Marks the double click handled and does nothing else, so no class message is sent.
		/// </summary>
		private void tblVDarstellung_OnSAM_DoubleClick(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
		}

		private void tblVDarstellung_OnPM_Edit(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// With bit 1 of gbOhneFibu set, a fifth entry is refused once the row count exceeds 4.
			if ((bool)(Var.Statics.gbOhneFibu & 1) && dfnRowCount > 4)
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Es sind mit der von Ihnen lizenzierten Version nur maximal 5 Einträge erlaubt."));
			}
			else
			{
				// While unsaved new rows exist, the next ID is the previous one plus 1, so two new
				// rows after a stored 10007 get 10008 and 10009. Otherwise the value comes from
				// CiBestimmeMax over i_darstell_refid.
				if ((SalBoolean) AnyRows(Sys.ROW_New, (SalNumber)0))
				{
					++nMaxRefID;
				}
				else
				{
					nMaxRefID = General.Int.CiBestimmeMax(isTableName, "i_darstell_refid");
				}
				// A zero ID inserts no row.
				if ((SalBoolean) nMaxRefID)
				{
					inRow = InsertRow(Sys.TBL_MaxRow);
					if ((SalBoolean) Var.Statics.GlobalOption.GetNumber(24))
					{
						cnNr.SetWindowColor(100, Var.Statics.GlobalOption.GetNumber(24));
					}
					// A new row starts as firm-specific (Global unchecked, current firm ID) and
					// focus moves to its name cell.
					cnNr.Number = nMaxRefID;
					cbFirmRefid.Number = (SalNumber) (false);
					cnFirmRefid.Number = Var.Statics.gnFirmRefID;
					dfnRowCount.Number = dfnRowCount + 1;
					SetFocusCell(inRow, csName, (SalNumber) 0, (SalNumber) 0);
				}
			}
		}

		private void tblVDarstellung_OnSAM_EndCellTab(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
		}

		private void tblVDarstellung_OnSAM_RowValidate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Only rows that have one of the flags in 12 are checked: the name is required, and
			// the count is required and may not exceed 90. A failing check returns the
			// MessageCancel result and focuses the offending cell.
			if ((SalBoolean) GetRowFlags(Sys.lParam, (SalNumber) 12))
			{
				if ((SalBoolean) csName.IsEmpty())
				{
					SetFocusCell(Sys.lParam, csName, (SalNumber) 0, (SalNumber) (-1));
					e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie die Bezeichnung ein."));
					return;
				}
				else
				{
					if ((SalBoolean) cnSpalten.IsEmpty())
					{
						SetFocusCell(Sys.lParam, cnSpalten, (SalNumber) 0, (SalNumber) (-1));
						e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie die Anzahl der Spalten ein."));
						return;
					}
					else
					{
						if (cnSpalten > (SalNumber) 90)
						{
							SetFocusCell(Sys.lParam, cnSpalten, (SalNumber) 0, (SalNumber) (-1));
							e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Sie können maximal ##1 Spalten einrichten."), 90.ToString()));
							return;
						}
						else
						{
							// The firm ID is derived from the checkbox so the saved value matches
							// it: checked gives 0, unchecked gives the current firm.
							if ((SalBoolean) cbFirmRefid.Number)
							{
								cnFirmRefid.Number = (SalNumber) 0;
							}
							else
							{
								cnFirmRefid.Number = Var.Statics.gnFirmRefID;
							}
						}
					}
				}
			}
			e.Return = (SalNumber) (true);
		}

		/// <summary>
		/// Each statement is prepared once and executed for each matching row, with :cnNr and
		/// :cnSpalten bound from the context row. Any failure returns false at once.
		/// </summary>
		private void tblVDarstellung_OnPM_Enter(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (Sys.lParam == (SalNumber)0)
			{
				// With lParam 0, the column rows of every row marked for deletion are removed.
				Var.Statics.gsSqlString = "DELETE FROM fibu_spalte\r\nWHERE i_darstellid = " + Basis.Int.SqlConvertToInteger(":cnNr");
				if (!Var.Statics.ghSqlGlobal.Prepare(Var.Statics.gsSqlString))
				{
					e.Return = (SalNumber) (false);
					return;
				}
				inRow = Sys.TBL_MinRow;
				while ((SalBoolean) FindNextRow(ref inRow, Sys.ROW_MarkDeleted, (SalNumber)0))
				{
					SetContextRow(inRow);
					if (!Var.Statics.ghSqlGlobal.Execute())
					{
						e.Return = (SalNumber) (false);
						return;
					}
				}
			}
			// For every edited row, columns above the new count up to 90 are deleted, e.g. a count
			// lowered from 40 to 30 removes 31 to 90 while columns above 90 stay.
			Var.Statics.gsSqlString = "DELETE FROM fibu_spalte\r\nWHERE i_darstellid = " + Basis.Int.SqlConvertToInteger(":cnNr") + "\r\n" + "AND si_spalte > " + Basis.Int.SqlConvertToInteger(":cnSpalten") + "\r\n" + "AND si_spalte <= " + 90.ToString();
			if (!Var.Statics.ghSqlGlobal.Prepare(Var.Statics.gsSqlString))
			{
				e.Return = (SalNumber) (false);
				return;
			}
			inRow = Sys.TBL_MinRow;
			while ((SalBoolean) FindNextRow(ref inRow, Sys.ROW_Edited, (SalNumber)0))
			{
				SetContextRow(inRow);
				if (!Var.Statics.ghSqlGlobal.Execute())
				{
					e.Return = (SalNumber) (false);
					return;
				}
			}
			if (Sys.lParam == (SalNumber)0)
			{
				// With lParam 0, every column row of an edited layout takes the layout's firm ID.
				Var.Statics.gsSqlString = "UPDATE fibu_spalte\r\nSET i_firmid = :cnFirmRefid\r\nWHERE i_darstellid = " + Basis.Int.SqlConvertToInteger(":cnNr");
				if (!Var.Statics.ghSqlGlobal.Prepare(Var.Statics.gsSqlString))
				{
					e.Return = (SalNumber) (false);
					return;
				}
				inRow = Sys.TBL_MinRow;
				while ((SalBoolean) FindNextRow(ref inRow, Sys.ROW_Edited, (SalNumber)0))
				{
					SetContextRow(inRow);
					if (!Var.Statics.ghSqlGlobal.Execute())
					{
						e.Return = (SalNumber) (false);
						return;
					}
				}
			}
			e.Return = (SalNumber) (true);
		}

		private void cnNr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					cnNr_OnSAM_Create(sender, e);
					break;
				case PM.Sql:
					cnNr_OnPM_Sql(sender, e);
					break;
			}
		}

		/// <summary>
		/// The ID column is hidden unless option 69 is set, and it is always disabled.
		/// </summary>
		private void cnNr_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (!(SalBoolean) Var.Statics.GlobalOption.GetNumber(69))
			{
				cnNr.HideWindow();
			}
			cnNr.DisableWindow();
		}

		private void cnNr_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Mode 4 builds no SQL for the ID column; all other modes map it to i_darstell_refid.
			if (Sys.wParam != 4)
			{
				Basis.Int.SqlBuild(Sys.wParam, cnNr, "i_darstell_refid");
			}
		}

		private void csName_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case PM.Sql:
					csName_OnPM_Sql(sender, e);
					break;
			}
		}

		private void csName_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Basis.Int.SqlBuild(Sys.wParam, csName, "c_name");
		}

		private void cnZusatz_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case PM.Sql:
					cnZusatz_OnPM_Sql(sender, e);
					break;
			}
		}

		private void cnZusatz_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// cnSpalten is the same object as cnZusatz, so this maps the count column to si_art.
			Basis.Int.SqlBuild(Sys.wParam, cnSpalten, "si_art");
		}

		private void csBeschreibung_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case PM.Sql:
					csBeschreibung_OnPM_Sql(sender, e);
					break;
			}
		}

		private void csBeschreibung_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Basis.Int.SqlBuild(Sys.wParam, csBeschreibung, "c_beschreibung");
		}

		private void cnFirmRefid_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case PM.Sql:
					cnFirmRefid_OnPM_Sql(sender, e);
					break;
			}
		}

		private void cnFirmRefid_OnPM_Sql(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Basis.Int.SqlBuild(Sys.wParam, cnFirmRefid, "i_firm_refid");
		}

		private void pbKopieren_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					pbKopieren_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbKopieren_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The copy needs rows, a selected row, no pending change (checked through pbEsc's
			// cancel state), the rights bit 16777216 and a Yes answer.
			SalBoolean bHatZeilen = (SalBoolean) dfnRowCount;
			if ((SalBoolean) (bHatZeilen && AnyRows(Sys.ROW_Selected, (SalNumber)0)))
			{
				if ((SalBoolean) dfnRowCount)
				{
					if (pbEsc.GetCancelState() == false)
					{
						if ((bool)(Var.Statics.gnKoreRechte & 16777216) && Basis.Int.MessageAsk(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Möchten Sie den ausgewählten Aufbau '##1' kopieren?"), csName.Text), (SalNumber) 260) == Sys.IDYES)
						{
							Sal.WaitCursor((SalBoolean) true);
							// The source values are saved before PM.Edit inserts the new row and
							// moves focus to it.
							nCopyID = cnNr;
							sCopyName = (SalString) csName.Text;
							nCopySpalten = cnZusatz;
							nCopyFirma = cnFirmRefid;
							nCopyBeschreibung = (SalString) csBeschreibung.Text;
							pbEsc.SendMessage(PM.Hallo, (SalNumber)0, (SalNumber)0);
							SendMessage(PM.Edit, (SalNumber)0, (SalNumber)0);
							// The new name is "Kopie " plus the source name, cut to 30 characters.
							csName.Text = Sal.StrLeftX(Basis.Int.NLSTranslate("Kopie ") + sCopyName, (SalNumber) 30);
							QueryFocusCell(ref inRow, ref ihWndCol);
							// The count is raised to the source's count if smaller, before and
							// after validation.
							if (cnSpalten < nCopySpalten)
							{
								cnSpalten.Number = nCopySpalten;
							}
							if ((SalBoolean) SendMessage(Sys.SAM_RowValidate, (SalNumber)0, inRow))
							{
								if (cnSpalten < nCopySpalten)
								{
									cnSpalten.Number = nCopySpalten;
								}
								csBeschreibung.Text = nCopyBeschreibung;
								Basis.Int.SqlStart();
								// Children build the column list and bind variables with mode 2,
								// which feed the INSERT into the layout table.
								SendMessageToChildren(PM.Sql, (SalNumber)2, (SalNumber) 1);
								Var.Statics.gsSqlString = "INSERT INTO " + isTableName + "\r\n" + "	(" + Var.Statics.gsSqlColumns + ")\r\n" + "VALUES (" + Var.Statics.gsSqlIntoVars + ")";
								Var.Statics.ghSqlGlobal.Prepare(Var.Statics.gsSqlString);
								if ((SalBoolean) DoInserts(Var.Statics.ghSqlGlobal, false, (SalSqlHandle hSqlDel) => (SalBoolean)Basis.Int.SqlCheckError(ihSqlTbl, this, isSelect, 2)))
								{
									// Copies the source's column rows that match its firm ID and
									// layout ID, giving them the new layout ID and the current
									// firm. Success commits and reloads; failure rolls back.
									Var.Statics.gsSqlString = "INSERT INTO fibu_spalte\r\n" + "	(i_firmid, i_darstellid, si_spalte, c_spalte,\r\n" + "	c_ueberschrift_1, c_ueberschrift_2, c_ueberschrift_3, c_format)\r\n" + "SELECT " + Var.Statics.gsFirmRefID + " , " + cnNr.Number.ToString(0) + ", si_spalte, c_spalte,\r\n" + "	c_ueberschrift_1, c_ueberschrift_2, c_ueberschrift_3, c_format\r\n" + "FROM fibu_spalte\r\n" + "WHERE i_firmid = " + nCopyFirma.ToString(0) + "\r\n" + "AND i_darstellid = " + nCopyID.ToString(0);
									if ((SalBoolean) Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString, (SalSqlHandle hSqlDel) => (SalBoolean)Basis.Int.SqlCheckError(Var.Statics.ghSqlGlobal, SalWindowHandle.Null, "", 0)))
									{
										Basis.Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
										SendMessage(PM.Populate, (SalNumber)0, (SalNumber)0);
										Populate();
									}
									else
									{
										Basis.Int.GlobalSqlRollback(Var.Statics.ghSqlGlobal);
										Basis.Int.MessageStop(Basis.Int.NLSTranslate("Der gewählte Aufbau kann nicht kopiert werden."));
									}
								}
								else
								{
									Basis.Int.MessageStop(Basis.Int.NLSTranslate("Das Einfügen ist fehlgeschlagen."));
								}
							}
							Sal.WaitCursor((SalBoolean) false);
						}
					}
					else
					{
						Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Bitte speichern Sie zuerst ihre letzte Änderung."));
					}
				}
			}
			else
			{
				Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte wählen Sie zuerst einen Aufbau zur Bearbeitung aus."));
			}
		}

		private void pbÄndern_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					pbÄndern_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbÄndern_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Routes to the row header double click handler, which closes with the focus row's ID.
			SendMessage(Sys.SAM_RowHeaderDoubleClick, cnNr, cnFirmRefid);
		}

		/// <summary>
		/// Designer layout; adds the description, Global and hidden firm ID columns at positions 8,
		/// 9 and 10.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tblVDarstellung));
			this.dfsAktion = new clsGlobalAktion();
			this.pbAuswahl = new clsGlobalPBFlatKopieren();
			this.csBeschreibung = new clsColSpr();
			this.cbFirmRefid = new clsColSpr();
			this.cnFirmRefid = new clsColSpr();
			this.ToolBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPelsaria)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSage)).BeginInit();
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
			// pbÄndern
			// 
			this.pbÄndern.Enabled = true;
			this.pbÄndern.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbÄndern_WindowActions);
			// 
			// pbLöschen
			// 
			this.pbLöschen.TabIndex = 8;
			// 
			// pbOk
			// 
			this.pbOk.Location = new System.Drawing.Point(147, 7);
			this.pbOk.TabIndex = 9;
			// 
			// cSeparator
			// 
			this.cSeparator.Location = new System.Drawing.Point(219, 10);
			// 
			// pbDrucken
			// 
			this.pbDrucken.TabIndex = 12;
			this.pbDrucken.Text = "&Drucken...";
			// 
			// cnNr
			// 
			this.cnNr.Enabled = false;
			this.cnNr.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnNr_WindowActions);
			// 
			// cnUnterNr
			// 
			this.cnUnterNr.Enabled = false;
			this.cnUnterNr.Visible = false;
			// 
			// csName
			// 
			this.csName.MaxLength = 24;
			this.csName.Width = 168;
			this.csName.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csName_WindowActions);
			// 
			// cnZusatz
			// 
			this.cnZusatz.MaxLength = 2;
			this.cnZusatz.Title = "Spalten";
			this.cnZusatz.Width = 41;
			this.cnZusatz.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnZusatz_WindowActions);
			// 
			// ToolBar
			// 
			this.ToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolBar.BackgroundImage")));
			this.ToolBar.Controls.Add(this.pbAuswahl);
			this.ToolBar.Controls.Add(this.dfsAktion);
			this.ToolBar.Size = new System.Drawing.Size(584, 85);
			this.ToolBar.Controls.SetChildIndex(this.cSeparator, 0);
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
			this.ToolBar.Controls.SetChildIndex(this.pbAuswahl, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbÄndern, 0);
			// 
			// StatusBar
			// 
			this.StatusBar.Size = new System.Drawing.Size(584, 22);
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
			this.pbÜbernahme.Location = new System.Drawing.Point(111, 4);
			this.pbÜbernahme.TabIndex = 6;
			// 
			// pbEsc
			// 
			this.pbEsc.Location = new System.Drawing.Point(183, 7);
			this.pbEsc.TabIndex = 10;
			// 
			// pbF12
			// 
			this.pbF12.TabIndex = 13;
			// 
			// lblMaskenName
			// 
			this.lblMaskenName.Location = new System.Drawing.Point(541, 14);
			this.lblMaskenName.Text = "Report-Spaltenaufbauten";
			// 
			// picPelsaria
			//
			this.picPelsaria.Location = new System.Drawing.Point(834, 0);
			// 
			// picSage
			//
			this.picSage.Location = new System.Drawing.Point(834, 0);
			// 
			// dfsAktion
			// 
			this.dfsAktion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dfsAktion.Location = new System.Drawing.Point(0, 45);
			this.dfsAktion.Name = "dfsAktion";
			this.dfsAktion.Size = new System.Drawing.Size(584, 40);
			this.dfsAktion.TabIndex = 0;
			this.dfsAktion.TabStop = false;
			// 
			// pbKopieren
			// 
			this.pbAuswahl.Location = new System.Drawing.Point(111, 7);
			this.pbAuswahl.Name = "pbKopieren";
			this.pbAuswahl.Size = new System.Drawing.Size(36, 33);
			this.pbAuswahl.TabIndex = 14;
			this.pbAuswahl.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbKopieren_WindowActions);
			// 
			// csBeschreibung
			// 
			this.csBeschreibung.MaxLength = 50;
			this.csBeschreibung.Name = "csBeschreibung";
			this.csBeschreibung.Position = 8;
			this.csBeschreibung.Title = "Beschreibung";
			this.csBeschreibung.Width = 240;
			this.csBeschreibung.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csBeschreibung_WindowActions);
			// 
			// cbFirmRefid
			// 
			this.cbFirmRefid.CellType = Pelsaria.PPJ.Runtime.Windows.CellType.CheckBox;
			this.cbFirmRefid.CheckBox.CheckedValue = "1";
			this.cbFirmRefid.CheckBox.UncheckedValue = "0";
			this.cbFirmRefid.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			this.cbFirmRefid.Name = "cbFirmRefid";
			this.cbFirmRefid.Position = 9;
			this.cbFirmRefid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.cbFirmRefid.Title = "Global";
			this.cbFirmRefid.TitleAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.cbFirmRefid.Width = 44;
			// 
			// cnFirmRefid
			// 
			this.cnFirmRefid.CultureInfo = new System.Globalization.CultureInfo("en-AU");
			this.cnFirmRefid.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			this.cnFirmRefid.EditMask = "9999999999";
			this.cnFirmRefid.Enabled = false;
			this.cnFirmRefid.Format = "#0";
			this.cnFirmRefid.MaxLength = 10;
			this.cnFirmRefid.Name = "cnFirmRefid";
			this.cnFirmRefid.Position = 10;
			this.cnFirmRefid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cnFirmRefid.Title = "FirmRefID";
			this.cnFirmRefid.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cnFirmRefid.Visible = false;
			this.cnFirmRefid.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnFirmRefid_WindowActions);
			// 
			// tblVDarstellung
			// 
			this.ClientSize = new System.Drawing.Size(584, 382);
			this.Controls.Add(this.csBeschreibung);
			this.Controls.Add(this.cbFirmRefid);
			this.Controls.Add(this.cnFirmRefid);
			this.DoubleBuffered = true;
			this.Location = new System.Drawing.Point(135, 154);
			this.MinimumSize = new System.Drawing.Size(600, 420);
			this.Name = "tblVDarstellung";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Report-Spaltenaufbauten";
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.tblVDarstellung_WindowActions);
			this.Controls.SetChildIndex(this.StatusBar, 0);
			this.Controls.SetChildIndex(this.cnFirmRefid, 0);
			this.Controls.SetChildIndex(this.ToolBar, 0);
			this.Controls.SetChildIndex(this.cbFirmRefid, 0);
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
			((System.ComponentModel.ISupportInitialize)(this.picPelsaria)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSage)).EndInit();
			this.ResumeLayout(false);
		}


		/// <summary>
		/// Makes cnSpalten another name for cnZusatz and renames it, so cnSpalten works only after
		/// InitializeComponent has run.
		/// </summary>
		private void InitializeComponentEx()
		{
			cnSpalten = cnZusatz;
			this.cnSpalten.Name = "cnSpalten";
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}

			if (App.Statics.tblVDarstellung == this)
			{
				App.Statics.tblVDarstellung = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Holders for the INTO bind variables of Offset and Spaltenanzahl; each call creates a new
		/// set.
		/// </summary>
		private class SqlLocals
		{
			public SqlLocals() {}

			public class OffsetLocals
			{
				public SalNumber nFirmRefID = (SalNumber) 0;
				public SalNumber nRefID = (SalNumber) 0;
				public SalNumber nError = (SalNumber) 0;
			}

			public class SpaltenanzahlLocals
			{
				public SalNumber nSpalte = (SalNumber) 0;
				public SalNumber nPar_RefID = (SalNumber) 0;
			}
		}
	}
}

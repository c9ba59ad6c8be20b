/*
 * Maintains the current firm's rows of cif_bereich_kopf in an editable table window, leaving out
 * the row with i_bereich_id 0. Each row has a "Nur UStVA" checkbox: rows with it ticked get
 * negative ids and all others positive ids. Populate finds the next free id on each side through
 * GetNewIndex, and row validation hands those ids out to new rows. Enter removes the
 * cif_bereich_mand links of rows marked with flag 32, but is blocked while other users are active.
 * Most handlers do their own work and also forward the message to the inherited class handler.
 */
namespace Pelsaria.PelsaLin.Chefinfo
{
    public class tblVMandBereich : Pelsaria.PelsaLin.Basis.clsGlobalTblVerwaltung
    {
        /// <summary>
        /// Handle of the window that opened this table. It is copied into ihWndAufrufer on create,
        /// and that value decides what a row-header double-click does.
        /// </summary>
        public Pelsaria.PPJ.Runtime.SalWindowHandle hWndAufrufer = new Pelsaria.PPJ.Runtime.SalWindowHandle();
        private System.ComponentModel.IContainer components = null;
        public Pelsaria.PelsaLin.Basis.clsGlobalAktion dfsAktion = null;
        /// <summary>
        /// Refers to the same column object as cnZusatz once InitializeComponentEx has run. It
        /// stays null until then.
        /// </summary>
        public Pelsaria.PelsaLin.Basis.clsColSpr cbUStVA = null;
        public Pelsaria.PelsaLin.Basis.clsColSpr csBeschreibung = null;
        /// <summary>
        /// Next positive id for a new normal row. It is set on populate and incremented after each
        /// one is assigned.
        /// </summary>
        public Pelsaria.PPJ.Runtime.SalNumber nMaxIndex = (Pelsaria.PPJ.Runtime.SalNumber)0;
        /// <summary>
        /// Next negative id for a new UStVA row. It is set on populate and decremented after each
        /// one is assigned.
        /// </summary>
        public Pelsaria.PPJ.Runtime.SalNumber nMinIndex = (Pelsaria.PPJ.Runtime.SalNumber)0;
        /// <summary>
        /// Edit state of the UStVA checkbox. It is set to -1 when focus enters the checkbox of a
        /// row without flag 4, and reset to 0 on row validation.
        /// </summary>
        public Pelsaria.PPJ.Runtime.SalNumber bRowEdited = (Pelsaria.PPJ.Runtime.SalNumber)0;
        
        /// <summary>
        /// Publishes the instance in the static slot before building controls.
        /// InitializeComponentEx must follow InitializeComponent, because it aliases cbUStVA to
        /// cnZusatz, which InitializeComponent sets up.
        /// </summary>
        public tblVMandBereich(Pelsaria.PPJ.Runtime.SalWindowHandle hWndAufrufer) : 
                base()
        {
            // The static slot is cleared again in Dispose, but only while it still refers to this
            // instance.
            Pelsaria.PelsaLin.Chefinfo.App.Statics.tblVMandBereich = this;
            this.hWndAufrufer = hWndAufrufer;
            InitializeComponent();
            InitializeComponentEx();
        }
        
        /// <summary>
        /// Builds the window for the given caller handle and shows it as owned by owner, without
        /// waiting for it to close.
        /// </summary>
        public static Pelsaria.PelsaLin.Chefinfo.tblVMandBereich CreateWindow(System.Windows.Forms.Control owner, Pelsaria.PPJ.Runtime.SalWindowHandle hWndAufrufer)
        {
            Pelsaria.PelsaLin.Chefinfo.tblVMandBereich form = new Pelsaria.PelsaLin.Chefinfo.tblVMandBereich(hWndAufrufer);
            form.Show(owner);
            return form;
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public static new Pelsaria.PelsaLin.Chefinfo.tblVMandBereich FromHandle(Pelsaria.PPJ.Runtime.SalWindowHandle handle)
        {
            // Resolves a runtime window handle to this form type through the runtime's window
            // lookup.
            return ((Pelsaria.PelsaLin.Chefinfo.tblVMandBereich)(Pelsaria.PPJ.Runtime.Windows.SalWindow.FromHandle(handle, typeof(Pelsaria.PelsaLin.Chefinfo.tblVMandBereich))));
        }
        
        /// <summary>
        /// Returns the next free area id on the side chosen by bPar_UStVA: below the smallest
        /// negative id when it is nonzero, otherwise above the largest positive id. It overwrites
        /// the shared globals gsSqlString and gnSqlFetch and uses the shared cursor ghSqlFind.
        /// Example: existing ids 3, 5, -2 and -4 give 6 for bPar_UStVA 0 and -5 for bPar_UStVA 1.
        /// </summary>
        public Pelsaria.PPJ.Runtime.SalNumber GetNewIndex(Pelsaria.PPJ.Runtime.SalNumber bPar_UStVA)
        {
            // Locals
            Pelsaria.PelsaLin.Chefinfo.tblVMandBereich.SqlLocals.GetNewIndexLocals locals = new Pelsaria.PelsaLin.Chefinfo.tblVMandBereich.SqlLocals.GetNewIndexLocals();
            // The context carries locals so that the INTO :nReturn bind in the statement lands in
            // locals.nReturn.
            using (new Pelsaria.PPJ.Runtime.Windows.SalContext(this, locals))
            {
                locals.bPar_UStVA = bPar_UStVA;
                // SQL Statements
                if (locals.bPar_UStVA)
                {
                    // The filter i_bereich_id < 0 keeps MIN to the UStVA side, and the filter > 0
                    // in the other branch keeps MAX to the positive side. Id 0 belongs to neither
                    // side.
                    Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString = ((Pelsaria.PPJ.Runtime.SalString)("SELECT MIN(i_bereich_id)\r\n" +
                                "FROM cif_bereich_kopf\r\n" +
                                "WHERE i_firm_refid = ") + Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmRefID) + ((Pelsaria.PPJ.Runtime.SalString)("\r\n" +
                                "AND i_bereich_id < 0\r\n" +
                                "INTO :nReturn"));
                }
                else
                {
                    Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString = ((Pelsaria.PPJ.Runtime.SalString)("SELECT MAX(i_bereich_id)\r\n" +
                                "FROM cif_bereich_kopf\r\n" +
                                "WHERE i_firm_refid = ") + Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmRefID) + ((Pelsaria.PPJ.Runtime.SalString)("\r\n" +
                                "AND i_bereich_id > 0\r\n" +
                                "INTO :nReturn"));
                }
                Pelsaria.PelsaLin.Basis.Var.Statics.ghSqlFind.PrepareAndExecute((string)Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString);
                Pelsaria.PelsaLin.Basis.Var.Statics.gnSqlFetch = Pelsaria.PelsaLin.Basis.Var.Statics.ghSqlFind.FetchNext();
                // A fetch result of 0 takes the found extreme and steps one further outward. Any
                // other result falls back to -1 or 1, the first id on each side.
                if ((Pelsaria.PelsaLin.Basis.Var.Statics.gnSqlFetch == 0))
                {
                    if (locals.bPar_UStVA)
                    {
                        return (locals.nReturn - 1);
                    }
                    else
                    {
                        return (locals.nReturn + 1);
                    }
                }
                else
                {
                    if (locals.bPar_UStVA)
                    {
                        return ((Pelsaria.PPJ.Runtime.SalNumber)(-1));
                    }
                    else
                    {
                        return ((Pelsaria.PPJ.Runtime.SalNumber)(1));
                    }
                }
            }
        }
        
        /// <summary>
        /// Routes the table's window messages to the handlers below by action code. Codes not
        /// listed here are not handled in this switch.
        /// </summary>
        private void tblVMandBereich_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case 16393 /* UMsg_Create */:
                    this.tblVMandBereich_OnUMSG_Create(sender, e);
                    break;
                case 16585 /* PM_Populate */:
                    this.tblVMandBereich_OnPM_Populate(sender, e);
                    break;
                case 16394 /* UMsg_Destroy */:
                    this.tblVMandBereich_OnUMSG_Destroy(sender, e);
                    break;
                case 8201 /* SAM_DoubleClick */:
                    this.tblVMandBereich_OnSAM_DoubleClick(sender, e);
                    break;
                case 8213 /* SAM_RowHeaderDoubleClick */:
                    this.tblVMandBereich_OnSAM_RowHeaderDoubleClick(sender, e);
                    break;
                case 8221 /* SAM_RowValidate */:
                    this.tblVMandBereich_OnSAM_RowValidate(sender, e);
                    break;
                case 8237 /* SAM_FetchRowDone */:
                    this.tblVMandBereich_OnSAM_FetchRowDone(sender, e);
                    break;
                case 16716 /* PM_Enter */:
                    this.tblVMandBereich_OnPM_Enter(sender, e);
                    break;
                case 16709 /* PM_Edit */:
                    this.tblVMandBereich_OnPM_Edit(sender, e);
                    break;
                case 8248 /* SAM_CreateComplete */:
                    this.tblVMandBereich_OnSAM_CreateComplete(sender, e);
                    break;
            }
        }
        
        /// <summary>
        /// Fills in the table settings the inherited table class works with: table name, firm
        /// filter, extra filter excluding id 0, firm column, caller, ini keys, help file and
        /// number, and rights. It also registers window 13 with CiFenster. All of this is set
        /// before the class create message is forwarded, so these values are already in place when
        /// the inherited create handling runs.
        /// </summary>
        private void tblVMandBereich_OnUMSG_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            this.dfsAktion.Text = ((string)(Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Hier können Sie einen Mandantenbereich neu anlegen oder mit einem Doppel" +
                        "klick auf den Zeilenkopf oder mit der F2-Taste für die Bearbeitung auswähle" +
                        "n.")));
            this.isTableName = "cif_bereich_kopf";
            this.isWhereFirmRefID = ("i_firm_refid = " + Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmRefID);
            // Leaves out the row with area id 0, which neither GetNewIndex side produces.
            this.isWhereZusatz = "\r\nAND i_bereich_id != 0";
            this.isFirmSpalte = "i_firm_refid";
            this.ihWndAufrufer = this.hWndAufrufer;
            this.isIniSection = "Chefinfo";
            this.isIniEintrag = Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Name(((Pelsaria.PPJ.Runtime.SalNumber)(13)), ((Pelsaria.PPJ.Runtime.SalNumber)(0)));
            this.isHilfedatei = Pelsaria.PelsaLin.Basis.fcGlobal_NetHelp.GetHilfePfad(1037);
            this.inHilfeNr = ((Pelsaria.PPJ.Runtime.SalNumber)(Pelsaria.PelsaLin.Basis.Enums.Hilfe_Cif.EDIT_MANDIETRANTENBEREICHE_UND_MID_MANDANTEN_ZUR_STEUERBERATERFREIGABE_ZUWEISEN));
            this.inRechteArt = Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Recht(((Pelsaria.PPJ.Runtime.SalNumber)(13)));
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Create(((Pelsaria.PPJ.Runtime.SalNumber)(13)), this, Pelsaria.PPJ.Runtime.SalWindowHandle.Null);
            this.alsMRT = true;
            Pelsaria.PPJ.Runtime.Sal.SendClassMessage(((Pelsaria.PPJ.Runtime.SalNumber)(16393)), Pelsaria.PPJ.Runtime.Sys.wParam, Pelsaria.PPJ.Runtime.Sys.lParam);
        }
        
        /// <summary>
        /// Forwards the completion first and then enables pbÜbernahme, so the enable comes after
        /// the inherited completion handling.
        /// </summary>
        private void tblVMandBereich_OnSAM_CreateComplete(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PPJ.Runtime.Sal.SendClassMessage(((Pelsaria.PPJ.Runtime.SalNumber)(8248)), Pelsaria.PPJ.Runtime.Sys.wParam, Pelsaria.PPJ.Runtime.Sys.lParam);
            Pelsaria.PPJ.Runtime.Sal.EnableWindow(this.pbÜbernahme);
        }
        
        /// <summary>
        /// Chooses the sort clause: dfnSortierung 4 orders by id, and any other value orders by
        /// name. It then refreshes both id counters, so ids handed out before a repopulate are
        /// counted again from the database.
        /// </summary>
        private void tblVMandBereich_OnPM_Populate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if ((this.dfnSortierung.Number == ((Pelsaria.PPJ.Runtime.SalNumber)(4))))
            {
                this.isOrder = ("\r\nORDER BY i_bereich_id");
            }
            else
            {
                this.isOrder = ("\r\nORDER BY c_name");
            }
            // Argument 0 asks for the positive side (largest id + 1), and argument 1 for the
            // negative side (smallest id - 1).
            this.nMaxIndex = GetNewIndex(((Pelsaria.PPJ.Runtime.SalNumber)(0)));
            this.nMinIndex = GetNewIndex(((Pelsaria.PPJ.Runtime.SalNumber)(1)));
        }
        
        /// <summary>
        /// Forwards the destroy, then unregisters window 13, which pairs with the Create(13) call
        /// in the create handler.
        /// </summary>
        private void tblVMandBereich_OnUMSG_Destroy(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PPJ.Runtime.Sal.SendClassMessage(((Pelsaria.PPJ.Runtime.SalNumber)(16394)), Pelsaria.PPJ.Runtime.Sys.wParam, Pelsaria.PPJ.Runtime.Sys.lParam);
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Destroy(((Pelsaria.PPJ.Runtime.SalNumber)(13)));
        }
        
        /// <summary>
        /// Marks plain double-clicks as handled without forwarding them to the class handler,
        /// unlike the row-header double-click below.
        /// </summary>
        private void tblVMandBereich_OnSAM_DoubleClick(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
        }
        
        /// <summary>
        /// Acts only if some row carries flag 2. With a caller window, the click goes to the class
        /// handler. Without one, code 8198 (the SAM_Click code used in the switches here) goes to
        /// CiFenster's main window 14, with the master flag as wParam and this row's cnNr as
        /// lParam.
        /// </summary>
        private void tblVMandBereich_OnSAM_RowHeaderDoubleClick(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (this.AnyRows(((Pelsaria.PPJ.Runtime.SalNumber)(2)), ((Pelsaria.PPJ.Runtime.SalNumber)(0))))
            {
                if ((this.ihWndAufrufer != Pelsaria.PPJ.Runtime.SalWindowHandle.Null))
                {
                    Pelsaria.PPJ.Runtime.Sal.SendClassMessage(((Pelsaria.PPJ.Runtime.SalNumber)(8213)), Pelsaria.PPJ.Runtime.Sys.wParam, Pelsaria.PPJ.Runtime.Sys.lParam);
                }
                else
                {
                    Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Main(((Pelsaria.PPJ.Runtime.SalNumber)(14))).SendMessage(((Pelsaria.PPJ.Runtime.SalNumber)(8198)), ((Pelsaria.PPJ.Runtime.SalNumber)(Pelsaria.PelsaLin.Basis.Var.Statics.GlobalMandant.IsMaster())), this.cnNr.Number);
                }
            }
        }
        
        /// <summary>
        /// Row flag 8 marks a new row here, and only such rows get an id assigned from the
        /// counters. Example: with nMaxIndex 6, a new normal row gets 6 and the counter moves to 7.
        /// If the same row is later ticked as UStVA, its positive 6 is replaced with nMinIndex, for
        /// example -4, and that counter moves to -5.
        /// </summary>
        private void tblVMandBereich_OnSAM_RowValidate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (((bool)this.GetRowFlags(Pelsaria.PPJ.Runtime.Sys.lParam, ((Pelsaria.PPJ.Runtime.SalNumber)(8)))))
            {
                if (((bool)this.cbUStVA.Number))
                {
                    if (((bool)this.cnNr.IsEmpty() 
                                || (this.cnNr.Number > 0)))
                    {
                        this.cnNr.Number = this.nMinIndex;
                        this.nMinIndex--;
                    }
                }
                else
                {
                    if (((bool)this.cnNr.IsEmpty() 
                                || (this.cnNr.Number < 0)))
                    {
                        this.cnNr.Number = this.nMaxIndex;
                        this.nMaxIndex++;
                    }
                }
            }
            // Strips leading blanks from the name one character at a time, so " Nord" is stored as
            // "Nord". An empty name ends the loop because its first character is not a blank.
            for (; (((Pelsaria.PPJ.Runtime.SalString)(this.csName.Text)).Left(1) == " "); )
            {
                Pelsaria.PPJ.Runtime.SalString sName = this.csName.Text;
                Pelsaria.PPJ.Runtime.Sal.StrLop(ref sName);
                this.csName.Text = (string)sName;
            }
            // Ends the checkbox edit cycle for this row before the inherited validation runs. The
            // result of the inherited validation becomes this handler's return value.
            this.bRowEdited = (Pelsaria.PPJ.Runtime.SalNumber)0;
            e.Return = Pelsaria.PPJ.Runtime.Sal.SendClassMessage(((Pelsaria.PPJ.Runtime.SalNumber)(8221)), Pelsaria.PPJ.Runtime.Sys.wParam, Pelsaria.PPJ.Runtime.Sys.lParam);
        }
        
        /// <summary>
        /// After the inherited fetch handling, colours the id cell when options 69 and 24 are set.
        /// It derives the checkbox from the sign of the id, so the checkbox is not read from the
        /// database but follows cnNr: a fetched -3 shows as ticked.
        /// </summary>
        private void tblVMandBereich_OnSAM_FetchRowDone(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PPJ.Runtime.Sal.SendClassMessage(((Pelsaria.PPJ.Runtime.SalNumber)(8237)), Pelsaria.PPJ.Runtime.Sys.wParam, Pelsaria.PPJ.Runtime.Sys.lParam);
            if (((bool)Pelsaria.PelsaLin.Basis.Var.Statics.GlobalOption.GetNumber(((Pelsaria.PPJ.Runtime.SalNumber)(69))) 
                        && (bool)Pelsaria.PelsaLin.Basis.Var.Statics.GlobalOption.GetNumber(((Pelsaria.PPJ.Runtime.SalNumber)(24)))))
            {
                this.cnNr.SetWindowColor(((Pelsaria.PPJ.Runtime.SalNumber)(100)), Pelsaria.PelsaLin.Basis.Var.Statics.GlobalOption.GetNumber(((Pelsaria.PPJ.Runtime.SalNumber)(24))));
            }
            this.cbUStVA.Number = ((Pelsaria.PPJ.Runtime.SalNumber)(this.cnNr.Number < 0));
        }
        
        /// <summary>
        /// Does nothing unless some row carries flag 32. With gbOhneFibu equal to 2 and other users
        /// active, it clears flag 32 on every row, shows a message and returns false. Otherwise it
        /// prepares one DELETE on cif_bereich_mand and runs it once per flagged row. It stops with
        /// false on the first prepare or execute error, and returns true if all succeed.
        /// </summary>
        private void tblVMandBereich_OnPM_Enter(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Starting value for the FindNextRow scan, which moves inRow from here to each row
            // carrying flag 32.
            this.inRow = (Pelsaria.PPJ.Runtime.SalNumber)(-2147423632);
            if (this.FindNextRow(ref this.inRow, ((Pelsaria.PPJ.Runtime.SalNumber)(32)), ((Pelsaria.PPJ.Runtime.SalNumber)(0))))
            {
                if (((Pelsaria.PelsaLin.Basis.Var.Statics.gbOhneFibu == ((Pelsaria.PPJ.Runtime.SalNumber)(2))) 
                            && (!Pelsaria.PelsaLin.Chefinfo.Int.CheckSingleUser(Pelsaria.PelsaLin.Basis.Var.Statics.ghSqlFind)))) {
                    this.SetFlagsAnyRows(((Pelsaria.PPJ.Runtime.SalNumber)(32)), false, ((Pelsaria.PPJ.Runtime.SalNumber)(32)), ((Pelsaria.PPJ.Runtime.SalNumber)(0)));
                    Pelsaria.PelsaLin.Basis.Int.MessageCancel(Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Es können keine Mandantenbereiche gelöscht werden, solange noch andere B" +
                                "enutzer auf der Datenbank aktiv sind."));
                    e.Return = ((Pelsaria.PPJ.Runtime.SalNumber)(false));
                    return;
                }
                // The :cnNr bind is read from the current context row at execute time. The
                // statement removes links that belong to the area and rows whose i_firmno equals
                // the area id with si_bmand nonzero.
                Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString = ((Pelsaria.PPJ.Runtime.SalString)("DELETE FROM cif_bereich_mand\r\n" +
                            "WHERE i_firm_refid = ") + Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmRefID) + ((Pelsaria.PPJ.Runtime.SalString)(("\r\n" +
                            "AND (i_bereich_id = ") + (Pelsaria.PelsaLin.Basis.Int.SqlConvertToInteger(":cnNr") + ((Pelsaria.PPJ.Runtime.SalString)((" OR (i_firmno = " + 
                                Pelsaria.PelsaLin.Basis.Int.SqlConvertToInteger(":cnNr")) + " AND si_bmand != 0))")))));
                // When preparing fails, the error is passed to SqlCheckError on the global cursor.
                // Its result decides whether the runtime treats the error as handled.
                Pelsaria.PPJ.Runtime.Sql.WhenSqlErrorHandler prepareErrorHandler = new Pelsaria.PPJ.Runtime.Sql.WhenSqlErrorHandler(hSql =>
                        {
                            return ((Pelsaria.PPJ.Runtime.SalBoolean)(Pelsaria.PelsaLin.Basis.Int.SqlCheckError(Pelsaria.PelsaLin.Basis.Var.Statics.ghSqlGlobal, Pelsaria.PPJ.Runtime.SalWindowHandle.Null, "", ((Pelsaria.PPJ.Runtime.SalNumber)(0)))));
                        });
                if ((!Pelsaria.PelsaLin.Basis.Var.Statics.ghSqlGlobal.Prepare((string)Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString, prepareErrorHandler)))
                {
                    e.Return = ((Pelsaria.PPJ.Runtime.SalNumber)(false));
                    return;
                }
                // The scan restarts from the start value because the first FindNextRow call above
                // already moved inRow.
                this.inRow = (Pelsaria.PPJ.Runtime.SalNumber)(-2147423632);
                for (; this.FindNextRow(ref this.inRow, ((Pelsaria.PPJ.Runtime.SalNumber)(32)), ((Pelsaria.PPJ.Runtime.SalNumber)(0))); )
                {
                    // Setting the context row before each execute makes :cnNr take that row's id.
                    this.SetContextRow(this.inRow);
                    Pelsaria.PPJ.Runtime.Sql.WhenSqlErrorHandler executeErrorHandler = new Pelsaria.PPJ.Runtime.Sql.WhenSqlErrorHandler(hSql =>
                            {
                                return ((Pelsaria.PPJ.Runtime.SalBoolean)(Pelsaria.PelsaLin.Basis.Int.SqlCheckError(Pelsaria.PelsaLin.Basis.Var.Statics.ghSqlGlobal, Pelsaria.PPJ.Runtime.SalWindowHandle.Null, "", ((Pelsaria.PPJ.Runtime.SalNumber)(0)))));
                            });
                    if ((!Pelsaria.PelsaLin.Basis.Var.Statics.ghSqlGlobal.Execute(executeErrorHandler)))
                    {
                        e.Return = ((Pelsaria.PPJ.Runtime.SalNumber)(false));
                        return;
                    }
                }
            }
            e.Return = ((Pelsaria.PPJ.Runtime.SalNumber)(true));
        }
        
        /// <summary>
        /// Inserts a new row and colours its id cell under the same option check as on fetch. Focus
        /// is set on the checkbox first and then on the name, so the cursor ends up in the name
        /// cell.
        /// </summary>
        private void tblVMandBereich_OnPM_Edit(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            this.inRow = this.InsertRow(((Pelsaria.PPJ.Runtime.SalNumber)(2147423632)));
            if (((bool)Pelsaria.PelsaLin.Basis.Var.Statics.GlobalOption.GetNumber(((Pelsaria.PPJ.Runtime.SalNumber)(69))) 
                        && (bool)Pelsaria.PelsaLin.Basis.Var.Statics.GlobalOption.GetNumber(((Pelsaria.PPJ.Runtime.SalNumber)(24)))))
            {
                this.cnNr.SetWindowColor(((Pelsaria.PPJ.Runtime.SalNumber)(100)), Pelsaria.PelsaLin.Basis.Var.Statics.GlobalOption.GetNumber(((Pelsaria.PPJ.Runtime.SalNumber)(24))));
            }
            this.SetFocusCell(this.inRow, this.cbUStVA, ((Pelsaria.PPJ.Runtime.SalNumber)(0)), ((Pelsaria.PPJ.Runtime.SalNumber)(0)));
            this.SetFocusCell(this.inRow, this.csName, ((Pelsaria.PPJ.Runtime.SalNumber)(0)), ((Pelsaria.PPJ.Runtime.SalNumber)(0)));
        }
        
        /// <summary>
        /// Routes the id column's messages: creation and building of the SQL filter.
        /// </summary>
        private void cnNr_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case 8193 /* SAM_Create */:
                    this.cnNr_OnSAM_Create(sender, e);
                    break;
                case 16584 /* PM_Sql */:
                    this.cnNr_OnPM_Sql(sender, e);
                    break;
            }
        }
        
        /// <summary>
        /// Hides the id column unless option 69 is set, and disables it in every case. As a result,
        /// ids come only from row validation and not from typing.
        /// </summary>
        private void cnNr_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if ((!(bool)Pelsaria.PelsaLin.Basis.Var.Statics.GlobalOption.GetNumber(((Pelsaria.PPJ.Runtime.SalNumber)(69)))))
            {
                this.cnNr.HideWindow();
            }
            this.cnNr.DisableWindow();
        }
        
        /// <summary>
        /// Builds the SQL part for the id column against i_bereich_id, with wParam passed through
        /// unchanged.
        /// </summary>
        private void cnNr_OnPM_Sql(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PelsaLin.Basis.Int.SqlBuild(Pelsaria.PPJ.Runtime.Sys.wParam, this.cnNr, "i_bereich_id");
        }
        
        private void csName_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case 16584 /* PM_Sql */:
                    this.csName_OnPM_Sql(sender, e);
                    break;
            }
        }
        
        /// <summary>
        /// Builds the SQL part for the name column against c_name.
        /// </summary>
        private void csName_OnPM_Sql(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PelsaLin.Basis.Int.SqlBuild(Pelsaria.PPJ.Runtime.Sys.wParam, this.csName, "c_name");
        }
        
        /// <summary>
        /// Routes the checkbox column's messages. PM_Edit arrives here from the PostMessage in the
        /// any-edit handler, because cbUStVA is this same column.
        /// </summary>
        private void cnZusatz_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case 4103 /* SAM_SetFocus */:
                    this.cnZusatz_OnSAM_SetFocus(sender, e);
                    break;
                case 8196 /* SAM_AnyEdit */:
                    this.cnZusatz_OnSAM_AnyEdit(sender, e);
                    break;
                case 16709 /* PM_Edit */:
                    this.cnZusatz_OnPM_Edit(sender, e);
                    break;
            }
        }
        
        /// <summary>
        /// Entering the checkbox of a row without flag 4 sets bRowEdited to -1. This marks that the
        /// row was unchanged before the checkbox was touched.
        /// </summary>
        private void cnZusatz_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (((this.bRowEdited 
                        != ((Pelsaria.PPJ.Runtime.SalNumber)(-1))) 
                        && (!this.GetRowFlags(Pelsaria.PPJ.Runtime.Sys.lParam, ((Pelsaria.PPJ.Runtime.SalNumber)(4))))))
            {
                this.bRowEdited = (Pelsaria.PPJ.Runtime.SalNumber)(-1);
            }
        }
        
        /// <summary>
        /// On a row without flag 8 (not new), the change is refused: a message is shown and the
        /// checkbox is set back from the sign of cnNr.
        /// </summary>
        private void cnZusatz_OnSAM_AnyEdit(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if ((!this.GetRowFlags(Pelsaria.PPJ.Runtime.Sys.lParam, ((Pelsaria.PPJ.Runtime.SalNumber)(8)))))
            {
                Pelsaria.PelsaLin.Basis.Int.MessageInfo(Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Sie können die Option nur bei einem neu anzulegenden Mandantenbereich setzen." +
                            ""));
                this.cbUStVA.Number = ((Pelsaria.PPJ.Runtime.SalNumber)(this.cnNr.Number < 0));
                // If the row was unchanged before focus entered, PM_Edit is posted with the row in
                // lParam. This clears the modified mark and flag 4 afterwards, so the reverted row
                // does not count as edited.
                if ((this.bRowEdited == ((Pelsaria.PPJ.Runtime.SalNumber)(-1))))
                {
                    this.cbUStVA.PostMessage(((Pelsaria.PPJ.Runtime.SalNumber)(16709)), ((Pelsaria.PPJ.Runtime.SalNumber)(0)), Pelsaria.PPJ.Runtime.Sys.lParam);
                }
            }
        }
        
        /// <summary>
        /// Undoes the edit marks left by a refused checkbox change. It clears the column's modified
        /// state and flag 4 on the row passed in lParam.
        /// </summary>
        private void cnZusatz_OnPM_Edit(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            this.cbUStVA.SetModified(false);
            this.SetRowFlags(Pelsaria.PPJ.Runtime.Sys.lParam, ((Pelsaria.PPJ.Runtime.SalNumber)(4)), false);
        }
        
        private void csBeschreibung_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case 16584 /* PM_Sql */:
                    this.csBeschreibung_OnPM_Sql(sender, e);
                    break;
            }
        }
        
        /// <summary>
        /// Builds the SQL part for the description column against c_beschreibung.
        /// </summary>
        private void csBeschreibung_OnPM_Sql(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PelsaLin.Basis.Int.SqlBuild(Pelsaria.PPJ.Runtime.Sys.wParam, this.csBeschreibung, "c_beschreibung");
        }
        
        private void pbLöschen_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case 8198 /* SAM_Click */:
                    this.pbLöschen_OnSAM_Click(sender, e);
                    break;
            }
        }
        
        /// <summary>
        /// Refuses deletion with a cancel message while gbOhneFibu is 2 and other users are active,
        /// using the same check as the Enter handler. Otherwise it forwards the click to the class
        /// handler.
        /// </summary>
        private void pbLöschen_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (((Pelsaria.PelsaLin.Basis.Var.Statics.gbOhneFibu 
                        == ((Pelsaria.PPJ.Runtime.SalNumber)(2))) 
                        && (!Pelsaria.PelsaLin.Chefinfo.Int.CheckSingleUser(Pelsaria.PelsaLin.Basis.Var.Statics.ghSqlFind))))
            {
                e.Return = Pelsaria.PelsaLin.Basis.Int.MessageCancel(Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Es können keine Mandantenbereiche gelöscht werden, solange noch andere B" +
                            "enutzer auf der Datenbank aktiv sind."));
                return;
            }
            Pelsaria.PPJ.Runtime.Sal.SendClassMessage(((Pelsaria.PPJ.Runtime.SalNumber)(8198)), Pelsaria.PPJ.Runtime.Sys.wParam, Pelsaria.PPJ.Runtime.Sys.lParam);
        }
        
        private void pbOk_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case 8198 /* SAM_Click */:
                    this.pbOk_OnSAM_Click(sender, e);
                    break;
            }
        }
        
        /// <summary>
        /// The mandant setup is initialized again only if the inherited OK handling returns true.
        /// If that initialization fails, a stop message asks for a restart. The return value is set
        /// only on this failure path.
        /// </summary>
        private void pbOk_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (((bool)Pelsaria.PPJ.Runtime.Sal.SendClassMessage(((Pelsaria.PPJ.Runtime.SalNumber)(8198)), Pelsaria.PPJ.Runtime.Sys.wParam, Pelsaria.PPJ.Runtime.Sys.lParam) 
                        && (!Pelsaria.PelsaLin.Basis.Var.Statics.GlobalMandant.Init(Pelsaria.PelsaLin.Basis.Var.Statics.ghSqlGlobal, Pelsaria.PPJ.Runtime.SalNumber.Null, Pelsaria.PPJ.Runtime.SalString.Null, Pelsaria.PPJ.Runtime.SalNumber.Null, Pelsaria.PPJ.Runtime.SalNumber.Null))))
            {
                e.Return = Pelsaria.PelsaLin.Basis.Int.MessageStop(Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Fehler bei der Initialisierung des Mandantenbereiches." +
                            "\r\nBitte starten Sie das Programm neu."));
                return;
            }
        }
        
        /// <summary>
        /// Layout setup. It adds the dfsAktion hint field to the toolbar and the description column
        /// to the table. It turns cnZusatz into a centred checkbox titled "Nur UStVA" that stores
        /// "1" or "0". It limits names to 20 characters and descriptions to 254, and wires each
        /// column's and button's message handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.dfsAktion = new Pelsaria.PelsaLin.Basis.clsGlobalAktion();
            this.csBeschreibung = new Pelsaria.PelsaLin.Basis.clsColSpr();
            this.ToolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPelsaria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSage)).BeginInit();
            this.SuspendLayout();
            // pbKonto
            // 
            this.pbKonto.TabIndex = 1;
            // pbName
            // 
            this.pbName.TabIndex = 2;
            // pbNeu
            // 
            this.pbNeu.TabIndex = 7;
            // pbLöschen
            // 
            this.pbLöschen.TabIndex = 8;
            this.pbLöschen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbLöschen_WindowActions);
            // pbOk
            // 
            this.pbOk.TabIndex = 9;
            this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
            // pbDrucken
            // 
            this.pbDrucken.TabIndex = 12;
            this.pbDrucken.Text = "&Drucken...";
            // cnNr
            // 
            this.cnNr.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnNr_WindowActions);
            // cnUnterNr
            // 
            this.cnUnterNr.Enabled = false;
            this.cnUnterNr.Visible = false;
            // csName
            // 
            this.csName.MaxLength = 20;
            this.csName.Width = 168;
            this.csName.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csName_WindowActions);
            // cnZusatz
            // 
            this.cnZusatz.CellType = Pelsaria.PPJ.Runtime.Windows.CellType.CheckBox;
            this.cnZusatz.CheckBox.CheckedValue = "1";
            this.cnZusatz.CheckBox.UncheckedValue = "0";
            this.cnZusatz.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.cnZusatz.Title = "Nur UStVA";
            this.cnZusatz.Width = 61;
            this.cnZusatz.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnZusatz_WindowActions);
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
            // dfnRowCount
            // 
            this.dfnRowCount.Size = new System.Drawing.Size(153, 17);
            this.dfnRowCount.TabIndex = 5;
            // dfnSortierung
            // 
            this.dfnSortierung.TabIndex = 3;
            // dfsSortierung
            // 
            this.dfsSortierung.Size = new System.Drawing.Size(153, 17);
            this.dfsSortierung.TabIndex = 4;
            // pbÜbernahme
            // 
            this.pbÜbernahme.TabIndex = 6;
            // pbEsc
            // 
            this.pbEsc.TabIndex = 10;
            // pbF12
            // 
            this.pbF12.TabIndex = 13;
            // dfsAktion
            // 
            this.dfsAktion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dfsAktion.Location = new System.Drawing.Point(0, 45);
            this.dfsAktion.Name = "dfsAktion";
            this.dfsAktion.Size = new System.Drawing.Size(384, 40);
            this.dfsAktion.TabIndex = 0;
            this.dfsAktion.TabStop = false;
            // csBeschreibung
            // 
            this.csBeschreibung.MaxLength = 254;
            this.csBeschreibung.Name = "csBeschreibung";
            this.csBeschreibung.Position = 8;
            this.csBeschreibung.Title = "Beschreibung";
            this.csBeschreibung.Width = 270;
            this.csBeschreibung.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csBeschreibung_WindowActions);
            // tblVMandBereich
            // 
            this.ClientSize = new System.Drawing.Size(384, 382);
            this.Controls.Add(this.csBeschreibung);
            this.Name = "tblVMandBereich";
            this.Text = "Mandantenbereiche";
            this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.tblVMandBereich_WindowActions);
            this.Controls.SetChildIndex(this.StatusBar, 0);
            this.Controls.SetChildIndex(this.ToolBar, 0);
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
        /// Gives the checkbox column its second field name and control name, cbUStVA, which every
        /// handler uses. It runs after InitializeComponent has created cnZusatz.
        /// </summary>
        private void InitializeComponentEx()
        {
            this.cbUStVA = this.cnZusatz;
            this.cbUStVA.Name = "cbUStVA";
        }
        
        /// <summary>
        /// Releases the component container when disposing. It clears the static instance slot only
        /// if it still refers to this window, so a newer instance stored there is kept.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }
            if ((Pelsaria.PelsaLin.Chefinfo.App.Statics.tblVMandBereich == this))
            {
                Pelsaria.PelsaLin.Chefinfo.App.Statics.tblVMandBereich = null;
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Holds the local variables of GetNewIndex as fields, so the SQL context can bind them by
        /// name.
        /// </summary>
        private class SqlLocals
        {
            public class GetNewIndexLocals
            {
                /// <summary>
                /// Receives the fetched MIN or MAX through INTO :nReturn.
                /// </summary>
                public Pelsaria.PPJ.Runtime.SalNumber nReturn = (Pelsaria.PPJ.Runtime.SalNumber)0;
                /// <summary>
                /// Copy of the GetNewIndex argument, kept with the other locals for the SQL
                /// context.
                /// </summary>
                public Pelsaria.PPJ.Runtime.SalNumber bPar_UStVA = (Pelsaria.PPJ.Runtime.SalNumber)0;
            }
        }
    }
}

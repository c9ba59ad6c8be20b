/*
 * Table window for maintaining the liquidity planning elements stored in cif_li_element for the
 * current firm, each with a name, a type and, for manual planning, a scenario. The hidden numeric
 * columns cnTyp and cnSzenario hold the stored codes, while the csTyp and csSzenario drop-downs
 * show the matching texts: SAM_FETCHROWDONE pushes the numbers into the drop-downs, and
 * SAM_ANYEDIT copies the chosen value back. PM_POPULATE sets the sort order and reads w_nMaxRefID,
 * which SAM_ROWVALIDATE uses to number inserted rows before it checks the mandatory, unique and
 * type-dependent rules. A modified saved row is rejected if it counts as a critical change and
 * cif_li_zeilenaufbau still refers to its ID. The constructor registers the instance in
 * App.Statics, and Dispose removes it again.
 */
namespace Pelsaria.PelsaLin.Chefinfo
{
    using Pelsaria.PPJ.Runtime;
    using Pelsaria.PPJ.Runtime.Forms;
    using Pelsaria.PPJ.Runtime.Windows;
    using Pelsaria.PelsaLin.Basis;
    using Pelsaria.PelsaLin.General;
    using Pelsaria.PelsaLin.General.EnumConstants;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for tblVCiLiquiElement.
    /// </summary>
    public partial class tblVCiLiquiElement : clsGlobalTblVerwaltung
    {
        #region Public Fields

        /// <summary>
        /// Handle of the calling window. UMSG_CREATE copies it into ihWndAufrufer, which is then
        /// passed to CiFenster.Create.
        /// </summary>
        public SalWindowHandle p_hWndAufrufer;
        /// <summary>
        /// Next element ID to hand out. PM_POPULATE loads it from CiBestimmeMax, and
        /// SAM_ROWVALIDATE consumes it and increments it once for each inserted row that has no
        /// positive number yet.
        /// </summary>
        public SalNumber w_nMaxRefID = 0;
        /// <summary>
        /// Filled by CiCheckRestrictedData during row validation with the number of
        /// cif_li_zeilenaufbau rows that use the element. It is compared with zero only after that
        /// call returns true.
        /// </summary>
        public SalNumber w_nCount = 0;
        /// <summary>
        /// Bind target for i_szenario_refid in the scenario query of csSzenario_OnSAM_Create. It
        /// holds the value of the row just fetched.
        /// </summary>
        public SalNumber w_nSzenario = 0;
        /// <summary>
        /// Bind target for c_name in the same scenario query. It is paired with w_nSzenario to
        /// build each drop-down item.
        /// </summary>
        public SalString w_sSzenario = "";
        #endregion

        #region Private Fields

        /// <summary>
        /// Row flag bits passed to GetRowFlags and SetRowFlags. Each value is a distinct single
        /// bit, so they can be OR'ed together, as the usage check in SAM_ROWVALIDATE does with
        /// ROW_MODIFIED | ROW_ANYCHANGE.
        /// </summary>
        private const int ROW_MODIFIED = 4;
        private const int ROW_INSERTED = 8;
        private const int ROW_ANYCHANGE = 32;
        #endregion

        #region Constructors & Destructors

        public tblVCiLiquiElement(SalWindowHandle p_hWndAufrufer)
        {
            // Publishes this instance globally before the controls are built. Dispose clears the
            // entry only while it still points to this instance.
            App.Statics.tblVCiLiquiElement = this;

            // The handle must be stored before InitializeComponent runs. The UMSG_CREATE handler
            // reads it later when it registers the window with CiFenster.
            this.p_hWndAufrufer = p_hWndAufrufer;
            this.InitializeComponent();
            // Runs after InitializeComponent because it aliases columns that InitializeComponent
            // has already configured.
            this.InitializeComponentEx();
        }
        #endregion

        #region Public and Internal Methods
        /// <summary>
        /// Create form
        /// </summary>
        public static tblVCiLiquiElement CreateWindow(Control owner, SalWindowHandle p_hWndAufrufer)
        {
            // The form is shown as soon as it is built, with the given owner. The caller gets the
            // instance that is already visible.
            tblVCiLiquiElement window = new tblVCiLiquiElement(p_hWndAufrufer);
            window.Show(owner);
            return window;
        }

        /// <summary>
        /// Get instance of form created by Sal.* C# Project Converter
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static tblVCiLiquiElement FromHandle(SalWindowHandle handle)
        {
            // Looks up the existing form behind a window handle and casts it to this type.
            return (tblVCiLiquiElement)SalWindow.FromHandle(handle, typeof(tblVCiLiquiElement));
        }

        /// <summary>
        /// Returns 1 if any column child (enumerated with flag 4096) is modified other than csName,
        /// cnSzenario or csSzenario, and returns 0 otherwise. As a result, editing only the name or
        /// the scenario does not count as critical. SAM_ROWVALIDATE uses this result to decide
        /// whether the usage check in cif_li_zeilenaufbau runs.
        /// </summary>
        public SalNumber IsCriticalChange()
        {
            SalWindowHandle h2 = SalWindowHandle.Null;
            using (new SalContext(this))
            {
                for (
                    h2 = this.GetFirstChild(4096);
                    h2;
                    h2 = h2.GetNextChild(4096)
                )
                {
                    // The first modified column that is not excluded ends the scan with 1. If no
                    // column qualifies, the loop completes and the method returns 0.
                    if (
                        h2.IsModified()
                        && h2 != Basis.Int.GlobalWindowHandle(this.csName)
                        && h2 != Basis.Int.GlobalWindowHandle(this.cnSzenario)
                        && h2 != Basis.Int.GlobalWindowHandle(this.csSzenario)
                    )
                        return 1;
                }

                return 0;
            }
        }

        #endregion

        #region Event handling

        private void tblVCiLiquiElement_WindowActions(object sender, WindowActionsEventArgs e)
        {
            // Sends each table-window message to its handler. Any message without a case here is
            // left unhandled by this method.
            switch (e.ActionType)
            {
                case Constants.UMSG_CREATE:
                    this.tblVCiLiquiElement_OnUMSG_Create(sender, e);
                    break;
                case Constants.PM_POPULATE:
                    this.tblVCiLiquiElement_OnPM_Populate(sender, e);
                    break;
                case Constants.SAM_FETCHROWDONE:
                    this.tblVCiLiquiElement_OnSAM_FetchRowDone(sender, e);
                    break;
                case Constants.PM_EDIT:
                    this.tblVCiLiquiElement_OnPM_Edit(sender, e);
                    break;
                case Constants.SAM_ROWVALIDATE:
                    this.tblVCiLiquiElement_OnSAM_RowValidate(sender, e);
                    break;
                case Constants.UMSG_DESTROY:
                    this.tblVCiLiquiElement_OnUMSG_Destroy(sender, e);
                    break;
            }
        }

        private void tblVCiLiquiElement_OnUMSG_Create(
            object sender,
            WindowActionsEventArgs e
        )
        {
            // wParam and lParam are captured on entry and forwarded unchanged to the class handler
            // at the end.
            SalNumber _wp = Sys.wParam;
            SalNumber _lp = Sys.lParam;

            e.Handled = true;

            // The inherited table configuration below is filled in before SendClassMessage passes
            // UMSG_CREATE to the class handler.
            this.ihWndAufrufer = this.p_hWndAufrufer;

            this.dfsAktion.Text = Basis.Int.NLSTranslate(
                "Hier können Sie die Elemente zur Liquiditätsplanung verwalten."
            );

            this.isTableName = "cif_li_element";
            // The firm filter is built from the global firm ID. It uses the same column that
            // isFirmSpalte names.
            this.isWhereFirmRefID = "i_firm_refid = " + Basis.Var.Statics.gsFirmRefID;
            this.isFirmSpalte = "i_firm_refid";
            this.inFlags = 1;
            this.isIniSection = Basis.Int.GlobalGetIniSection();
            this.isIniEintrag = General.Var.Statics.CiFenster.Name(
                (int)CI_FENSTERLISTE.CI_FENSTER_ELEMENT
            );

            this.isHilfedatei = fcGlobal_NetHelp.GetHilfePfad(1037);
            this.inHilfeNr = General.Var.Statics.CiFenster.Help(
                (int)CI_FENSTERLISTE.CI_FENSTER_ELEMENT
            );

            // In central maintenance mode the window always gets write rights. Otherwise the
            // rights come from the CiFenster entry for the element window.
            if (Basis.Var.Statics.GlobalMandant.Zentralpflege())
                this.inRechteArt = (int)RECHTEART.RECHTEART_WRITE;
            else
                this.inRechteArt = General.Var.Statics.CiFenster.Recht(
                    (int)CI_FENSTERLISTE.CI_FENSTER_ELEMENT
                );

            // Registers this window under CI_FENSTER_ELEMENT together with its caller.
            // UMSG_DESTROY removes the same entry again.
            General.Var.Statics.CiFenster.Create(
                (int)CI_FENSTERLISTE.CI_FENSTER_ELEMENT,
                this,
                this.ihWndAufrufer
            );

            this.alsMRT = true;
            Sal.SendClassMessage(Constants.UMSG_CREATE, _wp, _lp);
        }

        private void tblVCiLiquiElement_OnPM_Populate(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // A sort selector value of 4 orders the rows by element ID, and any other value orders
            // them by name. For example, 4 yields "ORDER BY i_element_refid".
            if (this.dfnSortierung.Number == 4)
            {
                this.isOrder = "\r\n"
                    + "ORDER BY "
                    + "i_element_refid";
            }
            else
            {
                this.isOrder = "\r\n"
                    + "ORDER BY "
                    + "c_bezeichnung";
            }

            // The counter is read again each time the table is populated, so it reflects the
            // stored rows at that moment.
            this.w_nMaxRefID = General.Int.CiBestimmeMax(
                this.isTableName,
                "i_element_refid"
            );
        }

        private void tblVCiLiquiElement_OnSAM_FetchRowDone(
            object sender,
            WindowActionsEventArgs e
        )
        {
            SalNumber _wp = Sys.wParam;
            SalNumber _lp = Sys.lParam;

            e.Handled = true;
            // The class default processing runs first. The column colouring and the drop-down
            // refresh below are applied after it.
            Sal.SendClassMessage(Constants.SAM_FETCHROWDONE, _wp, _lp);

            // The ID column is coloured only when the ID display option is on and the colour
            // option is non-zero. The colour option's value is also the colour that is passed in.
            if (Basis.Var.Statics.GlobalOption.GetNumber((int)GLOBALEINSTELLUNG.ZEIGE_CI_REF_ID))
            {
                if (Basis.Var.Statics.GlobalOption.GetNumber((int)GLOBALEINSTELLUNG.MANDFARBEN_GELB))
                {
                    this.cnNr.SetWindowColor(
                        100,
                        Basis.Var.Statics.GlobalOption.GetNumber(
                            (int)GLOBALEINSTELLUNG.MANDFARBEN_GELB
                        )
                    );
                }
            }

            // PMFI_SETVALUE makes each drop-down select the entry that matches the number fetched
            // into cnTyp or cnSzenario.
            this.csTyp.SendMessage(Constants.PMFI_SETVALUE, 0, 0);
            this.csSzenario.SendMessage(Constants.PMFI_SETVALUE, 0, 0);
        }

        private void tblVCiLiquiElement_OnPM_Edit(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Appends a new row and keeps its index in inRow. The same index is used to move the
            // focus to the name cell.
            this.inRow = this.InsertRow(Constants.NEW_ROW_APPEND);

            // Uses the same ID-column colouring rule as SAM_FETCHROWDONE, so a new row looks like
            // a fetched one.
            if (Basis.Var.Statics.GlobalOption.GetNumber((int)GLOBALEINSTELLUNG.ZEIGE_CI_REF_ID))
            {
                if (Basis.Var.Statics.GlobalOption.GetNumber((int)GLOBALEINSTELLUNG.MANDFARBEN_GELB))
                {
                    this.cnNr.SetWindowColor(
                        100,
                        Basis.Var.Statics.GlobalOption.GetNumber(
                            (int)GLOBALEINSTELLUNG.MANDFARBEN_GELB
                        )
                    );
                }
            }
            this.SetFocusCell(this.inRow, this.csName, 0, 0);
        }

        /// <summary>
        /// Validate data
        /// </summary>
        private void tblVCiLiquiElement_OnSAM_RowValidate(
            object sender,
            WindowActionsEventArgs e
        )
        {
            // lParam is the row being validated. Every flag test, focus change and uniqueness
            // check below uses this row.
            SalNumber _lp = Sys.lParam;
            e.Handled = true;

            //Neue RefID fuer das Element in der Tabelle cif_li_element vergeben.
            //-------------------------------------------------------------------
            if (this.GetRowFlags(_lp, ROW_INSERTED))
            {
                // An inserted row with a non-positive ID gets the current counter value, and the
                // counter then moves on. For example, with w_nMaxRefID 12, two new rows get 12 and
                // 13, and the counter is left at 14.
                if (this.cnNr.Number + 0 <= 0)
                {
                    this.cnNr.Number = this.w_nMaxRefID;
                    this.w_nMaxRefID = this.w_nMaxRefID + 1;
                }
            }

            //Pruefen, welche Flags fuer die aktuell Zeile gesetzt wurden
            //-----------------------------------------------------------
            if (
                this.GetRowFlags(_lp, ROW_INSERTED)
                || this.GetRowFlags(_lp, ROW_MODIFIED)
            )
            {
                //Bezeichnung ist Pflichteingabe (1.Eingabefeld)
                //----------------------------------------------
                if (this.csName.IsEmpty())
                {
                    // Each failed rule moves the focus to the relevant cell and sets e.Return from
                    // MessageCancel. It then returns, so later rules are not checked for this row.
                    this.SetFocusCell(_lp, this.csName, 0, -1);
                    e.Return = Basis.Int.MessageCancel(
                        Basis.Int.NLSTranslate(
                            "Bitte geben Sie die Bezeichnung ein."
                        )
                    );
                    return;
                }

                // The name is trimmed before the uniqueness test, so " Miete" and "Miete" count as
                // the same name.
                this.csName.Text = ((SalString)this.csName.Text).Trim();
                //Bezeichnung ist eine eindeutig Eingabe (1.Eingabefeld)
                //------------------------------------------------------
                if (!this.ValidateUniqueValue(this.csName, _lp))
                {
                    this.SetFocusCell(_lp, this.csName, 0, -1);
                    e.Return = Basis.Int.MessageCancel(
                        Basis.Int.NLSTranslate(
                            "Bitte geben Sie eine eindeutige Bezeichnung ein."
                        )
                    );
                    return;
                }

                //Enthaelten alle Eingabefeld ihre jeweiligen Werte (Pflichteingabe)
                //------------------------------------------------------------------
                if (this.csTyp.IsEmpty())
                {
                    this.SetFocusCell(_lp, this.csTyp, 0, -1);
                    e.Return = Basis.Int.MessageCancel(
                        Basis.Int.NLSTranslate(
                            "Bitte wählen Sie den Typ des Elements aus."
                        )
                    );
                    return;
                }

                //Abfrage, ob es sich beim aktuellen Element um ein einzigartiges Element handelt.
                //Falls das Element einzigartig ist, darf es nicht erneut hinzugefuegt werden.
                //-----------------------------------------------------------------------------
                switch ((int)this.cnTyp.Number)
                {
                    // These three types may occur only once in the list. The other types may
                    // repeat. On a duplicate, the focus goes to the name cell rather than to the
                    // type cell.
                    case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_UMSATZERLÖSE:
                    case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_EINGANGGELD:
                    case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_AUSGANGSRECHNUNG:
                        if (
                            !this.ValidateUniqueValue(this.cnTyp, _lp)
                        )
                        {
                            this.SetFocusCell(_lp, this.csName, 0, -1);
                            e.Return = Basis.Int.MessageCancel(
                                Basis.Int.NLSStrReplaceX(
                                    Basis.Int.NLSTranslate(
                                        "Es ist bereits ein Element vom Typ '##1' vorhanden. Elemente dieses Typs dürfen in der Liste nur einmal verwendet werden."
                                    ),
                                    General.Int.CifLiquiGetElementenTypX(
                                        this.cnTyp.Number
                                    )
                                )
                            );
                            return;
                        }

                        break;
                }

                //Szenario ist nur bei Elementen vom Typ Manuelle Planung Pflichteingabe
                //----------------------------------------------------------------------
                if (
                    (int)this.cnTyp.Number
                    == (int)CI_LIQUI_ElementenTyp.CI_LIQUI_MANUELLE_PLANUNG
                )
                {
                    // Manual planning requires a scenario. An empty selection in csSzenario sets
                    // cnSzenario to null, and that case is meant to fail this check.
                    if (this.cnSzenario.Number + 0 == 0)
                    {
                        this.SetFocusCell(_lp, this.csSzenario, 0, -1);
                        e.Return = Basis.Int.MessageCancel(
                            Basis.Int.NLSStrReplaceX(
                                Basis.Int.NLSTranslate(
                                    "Bei Elementen vom Typ '##1' muss ein Szenario angegeben werden."
                                ),
                                General.Int.CifLiquiGetElementenTypX(
                                    this.cnTyp.Number
                                )
                            )
                        );
                        return;
                    }
                }
                else
                {
                    //Szenario darf nur bei Elementen vom Typ Manuelle Planung gesetzt werden. Andernfalls
                    //wird die Eingabe als falsch angesehen.
                    //---------------------------------------------------------------------------------------
                    if (this.cnSzenario.Number + 0 != 0)
                    {
                        // For any type other than manual planning, a non-zero scenario is
                        // rejected. The message names the manual planning type as the only one
                        // allowed.
                        this.SetFocusCell(_lp, this.csSzenario, 0, -1);
                        e.Return = Basis.Int.MessageCancel(
                            Basis.Int.NLSStrReplaceX(
                                Basis.Int.NLSTranslate(
                                    "Ein Szenario kann nur bei Elementen vom Typ '##1' angegeben werden."
                                ),
                                General.Int.CifLiquiGetElementenTypX(
                                    (int)CI_LIQUI_ElementenTyp.CI_LIQUI_MANUELLE_PLANUNG
                                )
                            )
                        );
                        return;
                    }
                }
            }

            //Prüfung bei einem geänderten, bereits gespeicherten Element:
            //wird das Element im Zeilenaufbau verwendet, darf es nicht geändert werden.
            //Bei einem Insert wird keine Prüfung durchgeführt
            //---------------------------------------------------------------------------------------
            if (
                this.GetRowFlags(_lp, ROW_MODIFIED | ROW_ANYCHANGE)
                && !this.GetRowFlags(_lp, ROW_INSERTED)
                && ((SalString)this.csRowID.Text) != ""
                && (
                    this.GetRowFlags(_lp, ROW_ANYCHANGE)
                    || this.IsCriticalChange()
                )
                && Int.CiCheckRestrictedData(
                    this.ihSqlTbl,
                    "cif_li_zeilenaufbau",
                    "i_element_id",
                    this.cnNr.Number,
                    ref this.w_nCount
                )
                && (this.w_nCount > 0)
            )
            {
                // A row that is still in use is rejected as a whole, so the focus goes to the row
                // and not to a cell. Because && evaluates left to right, the database lookup runs
                // only for saved, non-inserted rows that have a RowID and a relevant change.
                this.SetFocusRow(_lp);
                e.Return = Basis.Int.MessageCancel(
                    Basis.Int.NLSTranslate(
                        "Dieses Element wird derzeit im Zeilenaufbau verwendet und kann deshalb nicht geändert/gelöscht werden."
                    )
                );
                return;
            }
            // Reached only when no rule has returned early. The row is accepted.
            e.Return = 1;
        }

        private void tblVCiLiquiElement_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
        {
            SalNumber _wp = Sys.wParam;
            SalNumber _lp = Sys.lParam;

            e.Handled = true;
            // The class default destroy handling runs before the CiFenster entry is removed.
            Sal.SendClassMessage(Constants.UMSG_DESTROY, _wp, _lp);

            {
                General.Var.Statics.CiFenster.Destroy(
                    (int)CI_FENSTERLISTE.CI_FENSTER_ELEMENT
                );
            }
        }

        private void cnNr_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Constants.SAM_CREATE:
                    this.cnNr_OnSAM_Create(sender, e);
                    break;
                case Constants.PM_SQL:
                    this.cnNr_OnPM_Sql(sender, e);
                    break;
            }
        }

        /// <summary>
        /// The ID column is hidden unless the ID display option is set. It is always disabled, so
        /// the ID is never typed in and comes only from the counter in SAM_ROWVALIDATE.
        /// </summary>
        private void cnNr_OnSAM_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // T34575: Anzeigespalte RefId bei Benutzerverwaltung/Datenvorbelegung im Cockpit ausblenden
            if (!Basis.Var.Statics.GlobalOption.GetNumber((int)GLOBALEINSTELLUNG.ZEIGE_CI_REF_ID))
                this.cnNr.HideWindow();

            this.cnNr.DisableWindow();
        }

        private void cnNr_OnPM_Sql(object sender, WindowActionsEventArgs e)
        {
            SalNumber _wp = Sys.wParam;

            e.Handled = true;
            // For any wParam other than 4, the SQL fragment for i_element_refid is built from
            // cnNr. For 4, nothing is built.
            if (_wp != 4)
            {
                Basis.Int.SqlBuild(_wp, this.cnNr, "i_element_refid");
            }
            return;
        }

        private void cnUnterNr_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Constants.PM_SQL:
                    this.cnUnterNr_OnPM_Sql(sender, e);
                    break;
            }
        }
        private void cnUnterNr_OnPM_Sql(object sender, WindowActionsEventArgs e)
        {
            SalNumber _wp = Sys.wParam;

            e.Handled = true;
            if (_wp != 4)
            {
                // cnTyp is the same column object as cnUnterNr (see InitializeComponentEx), so
                // this builds the i_typ fragment from the column that received the message.
                Basis.Int.SqlBuild(_wp, this.cnTyp, "i_typ");
            }
            return;
        }

        private void csName_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Constants.PM_SQL:
                    this.csName_OnPM_Sql(sender, e);
                    break;
            }
        }

        private void csName_OnPM_Sql(object sender, WindowActionsEventArgs e)
        {
            SalNumber _wp = Sys.wParam;

            e.Handled = true;
            // Builds the c_bezeichnung fragment for every wParam, with no exception for 4.
            Basis.Int.SqlBuild(_wp, this.csName, "c_bezeichnung");
        }

        private void cnZusatz_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Constants.PM_SQL:
                    this.cnZusatz_OnPM_Sql(sender, e);
                    break;
            }
        }

        private void cnZusatz_OnPM_Sql(object sender, WindowActionsEventArgs e)
        {
            SalNumber _wp = Sys.wParam;

            e.Handled = true;
            // cnSzenario is the same object as cnZusatz. The i_szenario fragment is built for
            // every wParam.
            Basis.Int.SqlBuild(_wp, this.cnSzenario, "i_szenario");
        }

        private void csTyp_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Constants.SAM_CREATE:
                    this.csTyp_OnSAM_Create(sender, e);
                    break;
                case Constants.SAM_ANYEDIT:
                    this.csTyp_OnSAM_AnyEdit(sender, e);
                    break;
                case Constants.PMFI_SETVALUE:
                    this.csTyp_OnPMFi_SetValue(sender, e);
                    break;
            }
        }

        private void csTyp_OnSAM_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // The list is cleared before the types are added, so repeated creation does not
            // duplicate entries. Each item shows the type text and carries the type number that is
            // later copied into cnTyp.
            this.csTyp.Clear();
            this.csTyp.AddItemValue(
                General.Int.CifLiquiGetElementenTypX(
                    (int)CI_LIQUI_ElementenTyp.CI_LIQUI_UMSATZERLÖSE
                ),
                (int)CI_LIQUI_ElementenTyp.CI_LIQUI_UMSATZERLÖSE
            );
            this.csTyp.AddItemValue(
                General.Int.CifLiquiGetElementenTypX(
                    (int)CI_LIQUI_ElementenTyp.CI_LIQUI_EINGANGGELD
                ),
                (int)CI_LIQUI_ElementenTyp.CI_LIQUI_EINGANGGELD
            );
            this.csTyp.AddItemValue(
                General.Int.CifLiquiGetElementenTypX(
                    (int)CI_LIQUI_ElementenTyp.CI_LIQUI_MATERIALAUFWAND
                ),
                (int)CI_LIQUI_ElementenTyp.CI_LIQUI_MATERIALAUFWAND
            );
            this.csTyp.AddItemValue(
                General.Int.CifLiquiGetElementenTypX(
                    (int)CI_LIQUI_ElementenTyp.CI_LIQUI_AUSGANGSRECHNUNG
                ),
                (int)CI_LIQUI_ElementenTyp.CI_LIQUI_AUSGANGSRECHNUNG
            );
            this.csTyp.AddItemValue(
                General.Int.CifLiquiGetElementenTypX(
                    (int)CI_LIQUI_ElementenTyp.CI_LIQUI_LFZ_LIEFERSAKDO
                ),
                (int)CI_LIQUI_ElementenTyp.CI_LIQUI_LFZ_LIEFERSAKDO
            );
            this.csTyp.AddItemValue(
                General.Int.CifLiquiGetElementenTypX(
                    (int)CI_LIQUI_ElementenTyp.CI_LIQUI_MANUELLE_PLANUNG
                ),
                (int)CI_LIQUI_ElementenTyp.CI_LIQUI_MANUELLE_PLANUNG
            );
            this.csTyp.AddItemValue(
                General.Int.CifLiquiGetElementenTypX(
                    (int)CI_LIQUI_ElementenTyp.CI_LIQUI_EINKAUF
                ),
                (int)CI_LIQUI_ElementenTyp.CI_LIQUI_EINKAUF
            );
            this.csTyp.AddItemValue(
                General.Int.CifLiquiGetElementenTypX(
                    (int)CI_LIQUI_ElementenTyp.CI_LIQUI_ANGEBOT
                ),
                (int)CI_LIQUI_ElementenTyp.CI_LIQUI_ANGEBOT
            );
            this.csTyp.AddItemValue(
                General.Int.CifLiquiGetElementenTypX(
                    (int)CI_LIQUI_ElementenTyp.CI_LIQUI_EINGANGSRECHNUNG
                ),
                (int)CI_LIQUI_ElementenTyp.CI_LIQUI_EINGANGSRECHNUNG
            );
            this.csTyp.AddItemValue(
                General.Int.CifLiquiGetElementenTypX(
                    (int)CI_LIQUI_ElementenTyp.CI_LIQUI_SALDO
                ),
                (int)CI_LIQUI_ElementenTyp.CI_LIQUI_SALDO
            );
        }

        /// <summary>
        /// Hole den gewählten Wert und füge ihn in die zugehörige Spalte ein
        /// </summary>
        private void csTyp_OnSAM_AnyEdit(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The row from lParam becomes the context row, so the cnTyp assignment below affects
            // the edited row.
            this.SetContextRow(Sys.lParam);

            {
                // GetSelValue writes the selected item's number into h2, which starts as the
                // current value. That number is then stored in the hidden type column.
                SalNumber h2 = this.cnTyp.Number;
                this.csTyp.GetSelValue(ref h2);
                this.cnTyp.Number = h2;
            }
            // The hidden column is marked as modified, so IsCriticalChange sees a type change, and
            // SAM_ROWVALIDATE can reject it for an element that is in use.
            this.cnTyp.SetModified(true);
            this.SetRowFlags(Sys.lParam, ROW_ANYCHANGE, false);
        }

        /// <summary>
        /// Gibt den Text zum Backlink auf dem Auswahlfeld aus
        /// </summary>
        private void csTyp_OnPMFi_SetValue(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Selects the drop-down entry whose value equals the stored type number.
            this.csTyp.SetSelectOnValue(this.cnTyp.Number);
        }

        private void csSzenario_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Constants.SAM_CREATE:
                    this.csSzenario_OnSAM_Create(sender, e);
                    break;
                case Constants.SAM_ANYEDIT:
                    this.csSzenario_OnSAM_AnyEdit(sender, e);
                    break;
                case Constants.PMFI_SETVALUE:
                    this.csSzenario_OnPMFi_SetValue(sender, e);
                    break;
            }
        }

        private void csSzenario_OnSAM_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The first item is empty and has a null value, so the user can choose "no scenario".
            // The remaining items are this firm's scenarios from cif_szenario.
            this.csSzenario.Clear();

            this.csSzenario.AddItemValue("", SalNumber.Null);
            // The INTO clause binds each fetched row to w_nSzenario and w_sSzenario. The loop then
            // adds that pair as a text/value item.
            Basis.Var.Statics.gsSqlString =
                "SELECT i_szenario_refid, c_name FROM cif_szenario WHERE i_firm_refid = "
                + Basis.Var.Statics.gsFirmRefID
                + " INTO :w_nSzenario, :w_sSzenario";

            // If preparing or executing the query fails, the list keeps only the empty entry.
            if (Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute(Basis.Var.Statics.gsSqlString))
            {
                while (
                    Basis.Var.Statics.ghSqlGlobal.FetchNext(ref Basis.Var.Statics.gnSqlFetch)
                )
                {
                    this.csSzenario.AddItemValue(this.w_sSzenario, this.w_nSzenario);
                }
            }
        }

        /// <summary>
        /// Hole den gewählten Wert und füge ihn in die zugehörige Spalte ein
        /// </summary>
        private void csSzenario_OnSAM_AnyEdit(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            this.SetContextRow(Sys.lParam);

            // An empty selection stores a null scenario. Otherwise the selected item's number is
            // stored in cnScenario's column.
            if (((string)this.csSzenario.Text) != "")
            {
                SalNumber h2 = this.cnSzenario.Number;
                this.csSzenario.GetSelValue(ref h2);
                this.cnSzenario.Number = h2;
            }
            else
            {
                this.cnSzenario.Number = Sys.NUMBER_Null;
            }

            // Marked as modified even when the scenario is cleared, so the row counts as changed.
            this.cnSzenario.SetModified(true);
            this.SetRowFlags(Sys.lParam, ROW_ANYCHANGE, false);
        }

        /// <summary>
        /// Gibt den Text zum Backlink auf dem Auswahlfeld aus
        /// </summary>
        private void csSzenario_OnPMFi_SetValue(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Selects the drop-down entry whose value equals the stored scenario number.
            this.csSzenario.SetSelectOnValue(this.cnSzenario.Number);
        }
        private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Constants.SAM_CLICK:
                    this.pbOk_OnSAM_Click(sender, e);
                    break;
            }
        }

        private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
        {
            SalNumber _wp = Sys.wParam;
            SalNumber _lp = Sys.lParam;

            e.Handled = true;

            //Keine Eingabe im ZPM
            if (Basis.Var.Statics.GlobalMandant.Zentralpflege())
            {
                // In central maintenance mode the click is answered with false, and the class
                // default OK handling is not called.
                e.Return = false;
                return;
            }

            // Outside central maintenance, the default OK processing of the class runs with the
            // original wParam and lParam.
            Sal.SendClassMessage(Constants.SAM_CLICK, _wp, _lp);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dfsAktion = new clsGlobalAktion();
            this.csTyp = new Pelsaria.PelsaLin.Basis.clsColDropDownList();
            this.csSzenario = new Pelsaria.PelsaLin.Basis.clsColDropDownList();
            ((System.Windows.Forms.Control)(this.ToolBar)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPelsaria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSage)).BeginInit();
            ((System.Windows.Forms.Control)(this)).SuspendLayout();
            // 
            // pbKonto
            // 
            ((System.Windows.Forms.Control)(this.pbKonto)).TabIndex = 1;
            // 
            // pbName
            // 
            ((System.Windows.Forms.Control)(this.pbName)).TabIndex = 2;
            // 
            // pbNeu
            // 
            ((System.Windows.Forms.Control)(this.pbNeu)).TabIndex = 7;
            // 
            // pbLöschen
            // 
            ((System.Windows.Forms.Control)(this.pbLöschen)).TabIndex = 8;
            // 
            // pbOk
            // 
            ((System.Windows.Forms.Control)(this.pbOk)).TabIndex = 9;
            ((Pelsaria.PPJ.Runtime.Windows.SalPushbutton)(this.pbOk)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
            // 
            // pbDrucken
            // 
            ((System.Windows.Forms.Control)(this.pbDrucken)).TabIndex = 12;
            // 
            // cnNr
            // 
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.cnNr)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnNr_WindowActions);
            // 
            // cnUnterNr
            // 
            ((System.Windows.Forms.Control)(this.cnUnterNr)).Enabled = false;
            ((System.Windows.Forms.Control)(this.cnUnterNr)).Visible = false;
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.cnUnterNr)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnUnterNr_WindowActions);
            // 
            // csName
            // 
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.csName)).MaxLength = 50;
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.csName)).Width = 150;
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.csName)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csName_WindowActions);
            // 
            // cnZusatz
            // 
            ((System.Windows.Forms.Control)(this.cnZusatz)).Enabled = false;
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.cnZusatz)).Title = "Szenario";
            ((System.Windows.Forms.Control)(this.cnZusatz)).Visible = false;
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.cnZusatz)).Width = 60;
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.cnZusatz)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnZusatz_WindowActions);
            // 
            // ToolBar
            // 
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.Add(this.dfsAktion);
            ((System.Windows.Forms.Control)(this.ToolBar)).Size = new System.Drawing.Size(384, 85);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.picSage, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.picPelsaria, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.lblMaskenName, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.pbDrucken, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.pbF12, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.pbExtra, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.dfsAktion, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.pbKonto, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.pbName, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.dfnSortierung, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.dfsSortierung, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.dfnRowCount, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.pbÜbernahme, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.pbNeu, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.pbLöschen, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.pbOk, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).Controls.SetChildIndex(this.pbEsc, 0);
            // 
            // dfnRowCount
            // 
            ((System.Windows.Forms.Control)(this.dfnRowCount)).Size = new System.Drawing.Size(153, 17);
            ((System.Windows.Forms.Control)(this.dfnRowCount)).TabIndex = 5;
            // 
            // dfnSortierung
            // 
            ((System.Windows.Forms.Control)(this.dfnSortierung)).TabIndex = 3;
            // 
            // dfsSortierung
            // 
            ((System.Windows.Forms.Control)(this.dfsSortierung)).Size = new System.Drawing.Size(153, 17);
            ((System.Windows.Forms.Control)(this.dfsSortierung)).TabIndex = 4;
            // 
            // pbÜbernahme
            // 
            ((System.Windows.Forms.Control)(this.pbÜbernahme)).TabIndex = 6;
            // 
            // pbEsc
            // 
            ((System.Windows.Forms.Control)(this.pbEsc)).TabIndex = 10;
            // 
            // pbF12
            // 
            ((System.Windows.Forms.Control)(this.pbF12)).TabIndex = 13;
            // 
            // dfsAktion
            // 
            ((System.Windows.Forms.Control)(this.dfsAktion)).Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            ((System.Windows.Forms.Control)(this.dfsAktion)).Location = new System.Drawing.Point(0, 45);
            ((System.Windows.Forms.Control)(this.dfsAktion)).Name = "dfsAktion";
            ((System.Windows.Forms.Control)(this.dfsAktion)).Size = new System.Drawing.Size(384, 45);
            ((System.Windows.Forms.Control)(this.dfsAktion)).TabIndex = 0;
            ((System.Windows.Forms.Control)(this.dfsAktion)).TabStop = false;
            // 
            // csTyp
            // 
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.csTyp)).Name = "csTyp";
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.csTyp)).Position = 8;
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.csTyp)).Title = "Typ";
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.csTyp)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csTyp_WindowActions);
            // 
            // csSzenario
            // 
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.csSzenario)).Name = "csSzenario";
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.csSzenario)).Position = 9;
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.csSzenario)).Title = "Szenario";
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.csSzenario)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csSzenario_WindowActions);
            // 
            // tblVCiLiquiElement
            // 
            ((System.Windows.Forms.Form)(this)).ClientSize = new System.Drawing.Size(384, 382);
            ((System.Windows.Forms.Control)(this)).Controls.Add(this.csTyp);
            ((System.Windows.Forms.Control)(this)).Controls.Add(this.csSzenario);
            ((System.Windows.Forms.Control)(this)).Name = "tblVCiLiquiElement";
            ((System.Windows.Forms.Control)(this)).Text = "Elemente der Liquiditätsplanung";
            ((Pelsaria.PPJ.Runtime.Windows.SalTableWindow)(this)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.tblVCiLiquiElement_WindowActions);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.StatusBar, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.ToolBar, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.csSzenario, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.csTyp, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this._cdtManipulation, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this._csManipulator, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.cnZusatz, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.csName, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.cnUnterNr, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.cnNr, 0);
            ((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.csRowID, 0);
            ((System.Windows.Forms.Control)(this.ToolBar)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.ToolBar)).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPelsaria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSage)).EndInit();
            ((System.Windows.Forms.Control)(this)).ResumeLayout(false);
        }

        /// <summary>
        /// Makes cnTyp and cnSzenario aliases of the hidden cnUnterNr and cnZusatz columns and
        /// renames them. Every later access through either name therefore reaches the same column
        /// object.
        /// </summary>
        private void InitializeComponentEx()
        {
            // 
            // cnTyp
            // 
            this.cnTyp = this.cnUnterNr;
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.cnTyp)).Name = "cnTyp";
            // 
            // cnSzenario
            // 
            this.cnSzenario = this.cnZusatz;
            ((Pelsaria.PPJ.Runtime.Windows.SalTableColumn)(this.cnSzenario)).Name = "cnSzenario";
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose call.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // The global reference is cleared only if it still points to this instance, so a newer
            // instance stays registered.
            if (App.Statics.tblVCiLiquiElement == this)
                App.Statics.tblVCiLiquiElement = null;
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Container for designer-managed components. It is disposed in Dispose when it is not
        /// null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Toolbar text field that shows the translated help line set in UMSG_CREATE.
        /// </summary>
        public clsGlobalAktion dfsAktion;

        /// <summary>
        /// Hidden numeric type column. It is the same object as cnUnterNr and is filled from the
        /// csTyp selection.
        /// </summary>
        public clsColSpr cnTyp;

        /// <summary>
        /// Hidden numeric scenario column. It is the same object as cnZusatz and is filled from the
        /// csSzenario selection.
        /// </summary>
        public clsColSpr cnSzenario;

        /// <summary>
        /// Drop-down that shows the element types. It writes the chosen number into cnTyp.
        /// </summary>
        public clsColDropDownList csTyp;

        /// <summary>
        /// Drop-down that shows the firm's scenarios plus an empty entry. It writes the chosen
        /// number into cnSzenario.
        /// </summary>
        public clsColDropDownList csSzenario;
    }
}

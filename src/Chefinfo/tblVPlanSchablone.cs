/*
 * Maintains templates in the table cif_planschablone that split an amount over twelve monthly
 * percentage columns, and builds on the shared table-management base class. Window messages reach
 * tblVPlanSchablone_WindowActions and the per-column WindowActions handlers. Most handlers set
 * e.Handled and then hand the message to the class handler with Sal.SendClassMessage. When a
 * caller handle is passed in, the window serves as a picker: a row-header double-click closes it
 * and sends the firm id and the template number to the caller via PM.Hallo. Row validation
 * requires a name that is unique per firm scope and months that sum to 1, and it numbers new rows
 * per firm. When gbOhneFibu is 2, templates with firm id 0 are listed too, and a checkbox column
 * marks them.
 */
namespace Pelsaria.PelsaLin.Chefinfo {
  using Pelsaria.PPJ.Runtime;
  using Pelsaria.PPJ.Runtime.Collections;
  using Pelsaria.PPJ.Runtime.Forms;
  using Pelsaria.PPJ.Runtime.Windows;
  using Pelsaria.PPJ.Runtime.Report;
  using Pelsaria.PPJ.Runtime.Vis;
  using Pelsaria.PelsaLin.Basis;
  using Pelsaria.PelsaLin.Basis.Var;
  using Pelsaria.PelsaLin.Basis.TabelleOptions;
  using Pelsaria.PelsaLin.Basis.TabelleEvents;
  using Pelsaria.PelsaLin.General;
  using Pelsaria.PelsaLin.General.Var;
  using Var = Pelsaria.PelsaLin.Basis.Var;

  /// <summary>
  /// Cut, copy and paste all report false, so these context-menu actions stay unavailable for this
  /// window.
  /// </summary>
  public class tblVPlanSchablone : clsGlobalTblVerwaltung, IContextmenu {
    public SalWindowHandle hPar_WndAufrufer;

    public bool CutEnabled {
      get {
        return false;
      }
    }

    public bool CopyEnabled {
      get {
        return false;
      }
    }

    public bool PasteEnabled {
      get {
        return false;
      }
    }

    public tblVPlanSchablone(SalWindowHandle hPar_WndAufrufer) {
      // Publishes the instance through App.Statics. Dispose clears that slot only while it still
      // points at this instance.
      App.Statics.tblVPlanSchablone = this;

      this.hPar_WndAufrufer = hPar_WndAufrufer;
      InitializeComponent();
      // The aliasing in InitializeComponentEx needs the designer-created columns, so it must run
      // after InitializeComponent.
      InitializeComponentEx();
    }

    public static tblVPlanSchablone CreateWindow(System.Windows.Forms.Control owner, SalWindowHandle hPar_WndAufrufer) {
      tblVPlanSchablone tblVPlanSchablone;
      tblVPlanSchablone = new tblVPlanSchablone(hPar_WndAufrufer);
      // Shows the window with the given owner and returns the live instance to the caller.
      tblVPlanSchablone.Show(owner);
      return tblVPlanSchablone;
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    public static new tblVPlanSchablone FromHandle(SalWindowHandle handle) {
      return (tblVPlanSchablone)SalWindow.FromHandle(handle, typeof(tblVPlanSchablone));
    }

    public clsGlobalAktion dfsAktion;

    private clsGlobalLabel labelRest;

    private clsGlobalLabel labelVerteilt;

    public clsGlobalTransparentText dfnVerteilt;

    public clsGlobalTransparentText dfnRest;

    public clsColSpr cnFirmRefID;

    public clsColSpr cbFirmRefID;

    public clsCif_cnPlanproz cnProz1;

    public clsCif_cnPlanproz cnProz2;

    public clsCif_cnPlanproz cnProz3;

    public clsCif_cnPlanproz cnProz4;

    public clsCif_cnPlanproz cnProz5;

    public clsCif_cnPlanproz cnProz6;

    public clsCif_cnPlanproz cnProz7;

    public clsCif_cnPlanproz cnProz8;

    public clsCif_cnPlanproz cnProz9;

    public clsCif_cnPlanproz cnProz10;

    public clsCif_cnPlanproz cnProz11;

    public clsCif_cnPlanproz cnProz12;

    /// <summary>
    /// Most cases use named message constants. 8247 and 16711 are raw numbers; 16711 is the message
    /// this window sends itself to recalculate the Verteilt and Rest totals.
    /// </summary>
    private void tblVPlanSchablone_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case UMSG.Create: tblVPlanSchablone_OnUMSG_Create(sender, e); break;
        case Sys.SAM_CreateComplete: tblVPlanSchablone_OnSAM_CreateComplete(sender, e); break;
        case PM.Populate: tblVPlanSchablone_OnPM_Populate(sender, e); break;
        case Sys.SAM_FetchRowDone: tblVPlanSchablone_OnSAM_FetchRowDone(sender, e); break;
        case Sys.SAM_RowValidate: tblVPlanSchablone_OnSAM_RowValidate(sender, e); break;
        case Sys.SAM_RowHeaderDoubleClick: tblVPlanSchablone_OnSAM_RowHeaderDoubleClick(sender, e); break;
        case Sys.SAM_DoubleClick: tblVPlanSchablone_OnSAM_DoubleClick(sender, e); break;
        case Sys.SAM_EndCellTab: tblVPlanSchablone_OnSAM_EndCellTab(sender, e); break;
        case PM.Enter: tblVPlanSchablone_OnPM_Enter(sender, e); break;
        case PM.Edit: tblVPlanSchablone_OnPM_Edit(sender, e); break;
        case 8247: tblVPlanSchablone_OnSAM_RowSetContext(sender, e); break;
        case 16711: tblVPlanSchablone_OnPM_Upd0(sender, e); break;
        case Sys.SAM_Close: tblVPlanSchablone_OnSAM_Close(sender, e); break;
        case UMSG.Destroy: tblVPlanSchablone_OnUMSG_Destroy(sender, e); break;
      }
    }

    private void tblVPlanSchablone_OnUMSG_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      ihWndAufrufer = hPar_WndAufrufer;
      // A non-empty caller handle converts to true. This picks the picker prompt over the
      // maintenance prompt and also decides whether the caller is notified later.
      if ((bool)ihWndAufrufer == true) {
        dfsAktion.Text = (string)Basis.Int.NLSTranslate("Bitte wählen Sie die gewünschte Schablone für die Verteilung des Betrages per Doppelklick auf den Zeilenkopf aus.");
      }
      else {
        dfsAktion.Text = (string)Basis.Int.NLSTranslate("Hier können Sie Schablonen für die Verteilung von Planzahlen verwalten.\r\nDie Verteilung muss in der Summe immer 100% ergeben.");
      }
      isTableName = "cif_planschablone";
      // With gbOhneFibu == 2, the filter admits both firm-0 rows and rows of the current firm, and
      // no firm column is set. Otherwise only the current firm's rows are matched, through
      // i_firm_refid.
      if (Var.Statics.gbOhneFibu == 2) {
        isFirmSpalte = SalString.Null;
        isWhereFirmRefID = "(i_firm_refid = 0 OR i_firm_refid = " + Var.Statics.gsFirmRefID + ")";
      }
      else {
        isFirmSpalte = "i_firm_refid";
        isWhereFirmRefID = "i_firm_refid = " + Var.Statics.gsFirmRefID;
      }
      isIniSection = "Chefinfo";
      isIniEintrag = General.Var.Statics.CiFenster.Name(8, 0);
      isHilfedatei = (string)fcGlobal_NetHelp.GetHilfePfad(1037);
      inHilfeNr = (int)Basis.Enums.Hilfe_Cif.CiSchalelonen;
      inRechteArt = General.Var.Statics.CiFenster.Recht(8);
      // The next number is counted per firm, MAX(si_schab_refid) + 1 for the row's firm id, and is
      // read into nMaxRefID. Example: firm 3 with templates 1, 2 and 5 yields 6.
      sMaxString = "SELECT MAX( si_schab_refid ) + 1\r\n" + 
      "FROM cif_planschablone\r\n" + 
      "WHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":tblVPlanSchablone.cnFirmRefID") + "\r\n" + 
      "INTO :tblVPlanSchablone.nMaxRefID";
      alsMRT = true;
      // Registers window index 8 with CiFenster. The destroy handler releases the same index.
      General.Var.Statics.CiFenster.Create(8, (System.Windows.Forms.Control)this);
      // The class Create handler runs only after the table name, filters, ini keys and rights are
      // set, so it sees these values.
      Sal.SendClassMessage(UMSG.Create, Sys.wParam, Sys.lParam);
    }

    private void tblVPlanSchablone_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // The caller is told with PM.Hallo (0, 0) only when the class handler returns false.
      if (!Sal.SendClassMessage(Sys.SAM_CreateComplete, Sys.wParam, Sys.lParam)) {
        if ((bool)ihWndAufrufer == true) {
          ihWndAufrufer.SendMessage(PM.Hallo, 0, 0);
        }
      }
    }

    private void tblVPlanSchablone_OnPM_Populate(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // A sort choice of 4 orders by template number. Any other value orders by name.
      if (dfnSortierung.Number == 4) {
        isOrder = "\r\nORDER BY si_schab_refid";
      }
      else {
        isOrder = "\r\nORDER BY c_name";
      }
      if (Var.Statics.gbOhneFibu == 2) {
        cbFirmRefID.SetColumnFlags(2, (SalBoolean)false);
      }
      // The totals are cleared on every refresh; they are filled in again through message 16711.
      dfnVerteilt.Clear();
      dfnRest.Clear();
    }

    private void tblVPlanSchablone_OnSAM_FetchRowDone(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      Sal.SendClassMessage(Sys.SAM_FetchRowDone, Sys.wParam, Sys.lParam);
      if ((bool)Var.Statics.GlobalOption.GetNumber(24) == true) {
        cnNr.SetWindowColor(100, Var.Statics.GlobalOption.GetNumber(24));
      }
      // The checkbox shows 1 for rows stored under firm id 0 and 0 for firm-specific rows.
      cbFirmRefID.Number = (cnFirmRefID.Number == 0) ? 1 : 0;
    }

    private void tblVPlanSchablone_OnSAM_RowValidate(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // Validation runs only when the row passes the flag test with 12. Any other row falls
      // through and is accepted with Return 1.
      if ((bool)GetRowFlags(Sys.lParam, 12) == true) {
        if ((bool)csName.IsEmpty() == true) {
          SetFocusCell(Sys.lParam, csName, 0, -1);
          e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie den Namen für die Schablone ein."));
          return;
        }
        // Rows that already have a number leave themselves out of the duplicate search. Renaming
        // template 4 to its current name therefore does not count as a clash with itself.
        if ((bool)cnNr.IsEmpty() == true) {
          Var.Statics.gsSqlString = "SELECT 1 FROM cif_planschablone\r\n" + 
          "WHERE " + isWhereFirmRefID + "\r\n" + 
          "AND c_name = '" + Basis.Int.SqlFormatString(csName.Text) + "'";
        }
        else {
          Var.Statics.gsSqlString = "SELECT 1 FROM cif_planschablone\r\n" + 
          "WHERE " + isWhereFirmRefID + "\r\n" + 
          "AND si_schab_refid != " + cnNr.Number.ToString(0) + "\r\n" + 
          "AND c_name = '" + Basis.Int.SqlFormatString(csName.Text) + "'";
        }
        Var.Statics.ghSqlFind.PrepareAndExecute((string)Var.Statics.gsSqlString);
        // Any fetched row means another template already uses this name. Focus goes back to the
        // name cell and the save is cancelled.
        if ((bool)Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch) == true) {
          SetFocusCell(Sys.lParam, csName, 0, -1);
          e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Bezeichnung existiert bereits!\r\nBitte geben Sie einen anderen Namen für die Schablone ein."));
          return;
        }
        SendMessageToChildren(16685, 0, 0);
        // Percentages are stored as fractions, so a total of 1 means 100%. Example: six months at
        // 0.1 and six at 0.0666 sum to 0.9996, which is rejected. Twelve values that add up to
        // exactly 1 pass.
        if (cnProz1.Number + cnProz2.Number + cnProz3.Number + cnProz4.Number + cnProz5.Number + cnProz6.Number + cnProz7.Number + cnProz8.Number + cnProz9.Number + cnProz10.Number + cnProz11.Number + cnProz12.Number != 1) {
          SetFocusCell(Sys.lParam, cnProz1, 0, -1);
          e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Verteilung ergibt in der Summe keine 100%."));
          return;
        }
        // The firm id must be set before sMaxString runs, because the query reads cnFirmRefID as a
        // bind variable. With the checkbox set in gbOhneFibu 2 mode the row goes to firm 0;
        // otherwise it goes to the current firm.
        if ((bool)GetRowFlags(Sys.lParam, 8) == true) {
          if (Var.Statics.gbOhneFibu == 2 && (bool)cbFirmRefID.Number == true) {
            cnFirmRefID.Number = 0;
          }
          else {
            cnFirmRefID.Number = Var.Statics.gnFirmRefID;
          }
          if ((bool)Basis.Int.SqlFind(sMaxString, ref bOk) && (bool)bOk == true) {
            // A zero result from the MAX query is replaced by 1, so the first template of a firm
            // gets number 1.
            if (!nMaxRefID) {
              nMaxRefID = 1;
            }
            cnNr.Number = nMaxRefID;
          }
          else {
            SetFocusCell(Sys.lParam, csName, 0, -1);
            e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Es kann keine Nummer für die Schablone ermittelt werden."));
            return;
          }
        }
      }
      // Reaching this point accepts the row.
      e.Return = 1;
    }

    private void tblVPlanSchablone_OnSAM_RowHeaderDoubleClick(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // This acts only in picker mode and only when rows exist. The firm id travels in wParam and
      // the template number in lParam of the close message. The close handler forwards both to the
      // caller.
      if ((bool)dfnRowCount.Number == true && (bool)ihWndAufrufer == true) {
        SendMessage(Sys.SAM_Close, cnFirmRefID.Number, cnNr.Number);
      }
    }

    /// <summary>
    /// Plain double-clicks and end-of-cell tabs are consumed here, so the class handler never sees
    /// them.
    /// </summary>
    private void tblVPlanSchablone_OnSAM_DoubleClick(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
    }

    private void tblVPlanSchablone_OnSAM_EndCellTab(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
    }

    private void tblVPlanSchablone_OnPM_Enter(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // Resets ibNeu, which pbNeu_OnSAM_Click checks before it lets a new row start.
      ibNeu = 0;
      e.Return = true;
    }

    private void tblVPlanSchablone_OnPM_Edit(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // The index of the inserted row is kept in inRow, so the focus can move to its name cell.
      inRow = InsertRow(unchecked ((int)2147423632));
      // Column flag 2 of the checkbox is set only while a row is being inserted. Populate and an
      // aborted pbNeu clear it again.
      if (Var.Statics.gbOhneFibu == 2) {
        cbFirmRefID.SetColumnFlags(2, (SalBoolean)true);
      }
      SetFocusCell(inRow, csName, 0, 0);
    }

    private void tblVPlanSchablone_OnSAM_RowSetContext(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // Each row-context change posts 16711 to this window, so Verteilt and Rest follow the
      // current row.
      SendMessage(16711, 0, 0);
    }

    private void tblVPlanSchablone_OnPM_Upd0(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      dfnVerteilt.Number = cnProz1.Number + cnProz2.Number + cnProz3.Number + cnProz4.Number + cnProz5.Number + cnProz6.Number + cnProz7.Number + cnProz8.Number + cnProz9.Number + cnProz10.Number + cnProz11.Number + cnProz12.Number;
      // Rest is whatever is still missing to reach 1. Example: 0.75 distributed leaves 0.25, which
      // the "P" format shows as 25 %.
      dfnRest.Number = 1 - dfnVerteilt.Number;
    }

    private void tblVPlanSchablone_OnSAM_Close(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // The class handler closes first. The caller then receives PM.Hallo carrying the wParam and
      // lParam of the close message, which hold firm id and number after a row-header pick.
      Sal.SendClassMessage(Sys.SAM_Close, Sys.wParam, Sys.lParam);
      if ((bool)ihWndAufrufer == true) {
        ihWndAufrufer.SendMessage(PM.Hallo, Sys.wParam, Sys.lParam);
      }
    }

    private void tblVPlanSchablone_OnUMSG_Destroy(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      Sal.SendClassMessage(UMSG.Destroy, Sys.wParam, Sys.lParam);
      // Releases window index 8, which was registered at creation.
      General.Var.Statics.CiFenster.Destroy(8);
    }

    private void cnNr_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnNr_OnSAM_Create(sender, e); break;
        case PM.Sql: cnNr_OnPM_Sql(sender, e); break;
      }
    }

    private void cnNr_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // The number column is hidden unless global option 69 is set. It is always disabled, so
      // numbers come only from row validation.
      if (!Var.Statics.GlobalOption.GetNumber(69)) {
        cnNr.HideWindow();
      }
      cnNr.DisableWindow();
    }

    private void cnNr_OnPM_Sql(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // The number column adds a search condition for every wParam except 4.
      if (Sys.wParam != 4) {
        Basis.Int.SqlBuild(Sys.wParam, (SalWindowHandle)cnNr, "si_schab_refid");
      }
    }

    private void cnUnterNr_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case PM.Sql: cnUnterNr_OnPM_Sql(sender, e); break;
      }
    }

    private void cnUnterNr_OnPM_Sql(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // The firm column adds a condition for wParam 1 always, and for wParam 2 only in gbOhneFibu
      // 2 mode. cnUnterNr and cnFirmRefID are the same object.
      if (Sys.wParam == 1 || (Sys.wParam == 2 && Var.Statics.gbOhneFibu == 2)) {
        Basis.Int.SqlBuild(Sys.wParam, (SalWindowHandle)cnFirmRefID, "i_firm_refid");
      }
    }

    private void csName_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case PM.Sql: csName_OnPM_Sql(sender, e); break;
      }
    }

    private void csName_OnPM_Sql(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      Basis.Int.SqlBuild(Sys.wParam, (SalWindowHandle)csName, "c_name");
    }

    private void cnZusatz_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnZusatz_OnSAM_Create(sender, e); break;
        case Sys.SAM_SetFocus: cnZusatz_OnSAM_SetFocus(sender, e); break;
        case Sys.SAM_AnyEdit: cnZusatz_OnSAM_AnyEdit(sender, e); break;
        case Sys.SAM_Validate: cnZusatz_OnSAM_Validate(sender, e); break;
      }
    }

    private void cnZusatz_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // The firm-0 checkbox appears only in gbOhneFibu 2 mode.
      if (!(Var.Statics.gbOhneFibu == 2)) {
        cbFirmRefID.HideWindow();
      }
    }

    private void cnZusatz_OnSAM_SetFocus(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // Records flag 4 of the row as it stood when focus entered the checkbox, so the edit and
      // validate handlers can put it back.
      bRowEdit = (SalNumber)GetRowFlags(GetContextRow(), 4);
    }

    private void cnZusatz_OnSAM_AnyEdit(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // For rows without flag 8 the edit is reversed, so the checkbox cannot change there. Flag 4
      // is cleared again if it was not set before the focus arrived.
      if (!GetRowFlags(Sys.lParam, 8)) {
        cbFirmRefID.Number = (SalNumber)!cbFirmRefID.Number;
        if (!bRowEdit) {
          SetRowFlags(Sys.lParam, 4, false);
        }
      }
    }

    private void cnZusatz_OnSAM_Validate(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // Clears the modified state and restores flag 4 in the same way, so a checkbox visit alone
      // leaves the row flags as they were. The handler returns 2.
      cbFirmRefID.SetModified(false);
      if (!bRowEdit) {
        SetRowFlags(Sys.lParam, 4, false);
      }
      e.Return = 2;
    }

    private void cnProz1_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnProz1_OnSAM_Create(sender, e); break;
      }
    }

    /// <summary>
    /// Each of the twelve percentage columns sets inMonat to its month, 1 to 12, before its class
    /// Create handler runs, so that handler already knows the month.
    /// </summary>
    private void cnProz1_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      cnProz1.inMonat = 1;
      Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
    }

    private void cnProz2_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnProz2_OnSAM_Create(sender, e); break;
      }
    }

    private void cnProz2_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      cnProz2.inMonat = 2;
      Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
    }

    private void cnProz3_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnProz3_OnSAM_Create(sender, e); break;
      }
    }

    private void cnProz3_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      cnProz3.inMonat = 3;
      Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
    }

    private void cnProz4_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnProz4_OnSAM_Create(sender, e); break;
      }
    }

    private void cnProz4_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      cnProz4.inMonat = 4;
      Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
    }

    private void cnProz5_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnProz5_OnSAM_Create(sender, e); break;
      }
    }

    private void cnProz5_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      cnProz5.inMonat = 5;
      Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
    }

    private void cnProz6_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnProz6_OnSAM_Create(sender, e); break;
      }
    }

    private void cnProz6_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      cnProz6.inMonat = 6;
      Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
    }

    private void cnProz7_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnProz7_OnSAM_Create(sender, e); break;
      }
    }

    private void cnProz7_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      cnProz7.inMonat = 7;
      Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
    }

    private void cnProz8_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnProz8_OnSAM_Create(sender, e); break;
      }
    }

    private void cnProz8_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      cnProz8.inMonat = 8;
      Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
    }

    private void cnProz9_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnProz9_OnSAM_Create(sender, e); break;
      }
    }

    private void cnProz9_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      cnProz9.inMonat = 9;
      Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
    }

    private void cnProz10_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnProz10_OnSAM_Create(sender, e); break;
      }
    }

    private void cnProz10_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      cnProz10.inMonat = 10;
      Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
    }

    private void cnProz11_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnProz11_OnSAM_Create(sender, e); break;
      }
    }

    private void cnProz11_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      cnProz11.inMonat = 11;
      Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
    }

    private void cnProz12_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Create: cnProz12_OnSAM_Create(sender, e); break;
      }
    }

    /// <summary>
    /// Of the twelve, this column is the last and stands for December, so inMonat is set to 12.
    /// </summary>
    private void cnProz12_OnSAM_Create(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      cnProz12.inMonat = 12;
      Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
    }

    private void pbNeu_WindowActions(object sender, WindowActionsEventArgs e) {
      switch (e.ActionType) {
        case Sys.SAM_Click: pbNeu_OnSAM_Click(sender, e); break;
      }
    }

    private void pbNeu_OnSAM_Click(object sender, WindowActionsEventArgs e) {
      e.Handled = true;
      // If ibNeu is set and the OK click does not succeed, starting a new row is aborted. The
      // checkbox flag is cleared and the class click handler is skipped.
      if ((bool)ibNeu == true && !pbOk.SendMessage(Sys.SAM_Click, 0, 0)) {
        if (Var.Statics.gbOhneFibu == 2) {
          cbFirmRefID.SetColumnFlags(2, (SalBoolean)false);
        }
        e.Return = 0;
        return;
      }
      // In every other case the standard new-row handling of the class runs.
      Sal.SendClassMessage(Sys.SAM_Click, Sys.wParam, Sys.lParam);
    }

    /// <summary>
    /// bOk receives the success flag from SqlFind. nMaxRefID is the INTO target of sMaxString.
    /// bRowEdit keeps the flag-4 state of the row between checkbox events.
    /// </summary>
    public SalNumber bOk = 0;
    public SalNumber bRowEdit = 0;
    public SalNumber nMaxRefID = 0;
    public SalString sMaxString = "";
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tblVPlanSchablone));
      this.dfsAktion = new clsGlobalAktion();
      this.dfnVerteilt = new clsGlobalTransparentText();
      this.dfnRest = new clsGlobalTransparentText();
      this.cnProz1 = new clsCif_cnPlanproz();
      this.cnProz2 = new clsCif_cnPlanproz();
      this.cnProz3 = new clsCif_cnPlanproz();
      this.cnProz4 = new clsCif_cnPlanproz();
      this.cnProz5 = new clsCif_cnPlanproz();
      this.cnProz6 = new clsCif_cnPlanproz();
      this.cnProz7 = new clsCif_cnPlanproz();
      this.cnProz8 = new clsCif_cnPlanproz();
      this.cnProz9 = new clsCif_cnPlanproz();
      this.cnProz10 = new clsCif_cnPlanproz();
      this.cnProz11 = new clsCif_cnPlanproz();
      this.cnProz12 = new clsCif_cnPlanproz();
      this.labelVerteilt = new clsGlobalLabel();
      this.labelRest = new clsGlobalLabel();
      this.ToolBar.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picPelsaria)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picSage)).BeginInit();
      this.SuspendLayout();
      this.pbKonto.TabIndex = 1;
      this.pbName.TabIndex = 2;
      this.pbNeu.TabIndex = 9;
      this.pbNeu.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbNeu_WindowActions);
      this.pbLöschen.TabIndex = 10;
      this.pbOk.TabIndex = 11;
      this.cSeparator.Visible = true;
      this.pbDrucken.TabIndex = 14;
      this.pbDrucken.Text = "&Drucken...";
      this.cnNr.Width = 65;
      this.cnNr.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnNr_WindowActions);
      this.cnUnterNr.Enabled = false;
      this.cnUnterNr.MaxLength = 9;
      this.cnUnterNr.Title = "Global";
      this.cnUnterNr.Visible = false;
      this.cnUnterNr.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnUnterNr_WindowActions);
      this.csName.MaxLength = 24;
      this.csName.Width = 168;
      this.csName.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.csName_WindowActions);
      this.cnZusatz.CellType = Pelsaria.PPJ.Runtime.Windows.CellType.CheckBox;
      this.cnZusatz.CheckBox.CheckedValue = "1";
      this.cnZusatz.CheckBox.UncheckedValue = "0";
      this.cnZusatz.Enabled = false;
      this.cnZusatz.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.cnZusatz.Title = "Global";
      this.cnZusatz.Width = 36;
      this.cnZusatz.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnZusatz_WindowActions);
      this.ToolBar.Controls.Add(this.labelRest);
      this.ToolBar.Controls.Add(this.dfnRest);
      this.ToolBar.Controls.Add(this.dfnVerteilt);
      this.ToolBar.Controls.Add(this.dfsAktion);
      this.ToolBar.Controls.Add(this.labelVerteilt);
      this.ToolBar.Size = new System.Drawing.Size(584, 85);
      this.ToolBar.Controls.SetChildIndex(this.labelVerteilt, 0);
      this.ToolBar.Controls.SetChildIndex(this.pbKonto, 0);
      this.ToolBar.Controls.SetChildIndex(this.pbName, 0);
      this.ToolBar.Controls.SetChildIndex(this.cSeparator, 0);
      this.ToolBar.Controls.SetChildIndex(this.pbÄndern, 0);
      this.ToolBar.Controls.SetChildIndex(this.picSage, 0);
      this.ToolBar.Controls.SetChildIndex(this.picPelsaria, 0);
      this.ToolBar.Controls.SetChildIndex(this.dfsAktion, 0);
      this.ToolBar.Controls.SetChildIndex(this.dfnVerteilt, 0);
      this.ToolBar.Controls.SetChildIndex(this.dfnRest, 0);
      this.ToolBar.Controls.SetChildIndex(this.labelRest, 0);
      this.ToolBar.Controls.SetChildIndex(this.pbDrucken, 0);
      this.ToolBar.Controls.SetChildIndex(this.pbF12, 0);
      this.ToolBar.Controls.SetChildIndex(this.dfsSortierung, 0);
      this.ToolBar.Controls.SetChildIndex(this.lblMaskenName, 0);
      this.ToolBar.Controls.SetChildIndex(this.dfnRowCount, 0);
      this.ToolBar.Controls.SetChildIndex(this.pbExtra, 0);
      this.ToolBar.Controls.SetChildIndex(this.dfnSortierung, 0);
      this.ToolBar.Controls.SetChildIndex(this.pbEsc, 0);
      this.ToolBar.Controls.SetChildIndex(this.pbÜbernahme, 0);
      this.ToolBar.Controls.SetChildIndex(this.pbNeu, 0);
      this.ToolBar.Controls.SetChildIndex(this.pbLöschen, 0);
      this.ToolBar.Controls.SetChildIndex(this.pbOk, 0);
      this.StatusBar.Size = new System.Drawing.Size(584, 22);
      this.dfnRowCount.TabIndex = 5;
      this.dfnSortierung.TabIndex = 3;
      this.dfsSortierung.TabIndex = 4;
      this.pbÜbernahme.TabIndex = 8;
      this.pbEsc.TabIndex = 12;
      this.pbF12.TabIndex = 15;
      this.lblMaskenName.Location = new System.Drawing.Point(607, 14);
      this.lblMaskenName.Size = new System.Drawing.Size(118, 19);
      this.lblMaskenName.Text = "Planschablonen";
      this.picPelsaria.Location = new System.Drawing.Point(434, 0);
      this.picSage.Location = new System.Drawing.Point(434, 0);
      this.dfsAktion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.dfsAktion.Location = new System.Drawing.Point(0, 45);
      this.dfsAktion.Name = "dfsAktion";
      this.dfsAktion.Size = new System.Drawing.Size(584, 40);
      this.dfsAktion.TabIndex = 0;
      this.dfsAktion.TabStop = false;
      this.dfnVerteilt.Format = "P";
      this.dfnVerteilt.Location = new System.Drawing.Point(270, 7);
      this.dfnVerteilt.Name = "dfnVerteilt";
      this.dfnVerteilt.TabIndex = 6;
      this.dfnVerteilt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.dfnRest.Format = "P";
      this.dfnRest.Location = new System.Drawing.Point(270, 26);
      this.dfnRest.Name = "dfnRest";
      this.dfnRest.TabIndex = 7;
      this.dfnRest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.cnProz1.Name = "cnProz1";
      this.cnProz1.Position = 8;
      this.cnProz1.Title = "Januar";
      this.cnProz1.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cnProz1.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnProz1_WindowActions);
      this.cnProz2.Name = "cnProz2";
      this.cnProz2.Position = 9;
      this.cnProz2.Title = "Februar";
      this.cnProz2.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cnProz2.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnProz2_WindowActions);
      this.cnProz3.Name = "cnProz3";
      this.cnProz3.Position = 10;
      this.cnProz3.Title = "März";
      this.cnProz3.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cnProz3.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnProz3_WindowActions);
      this.cnProz4.Name = "cnProz4";
      this.cnProz4.Position = 11;
      this.cnProz4.Title = "April";
      this.cnProz4.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cnProz4.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnProz4_WindowActions);
      this.cnProz5.Name = "cnProz5";
      this.cnProz5.Position = 12;
      this.cnProz5.Title = "Mai";
      this.cnProz5.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cnProz5.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnProz5_WindowActions);
      this.cnProz6.Name = "cnProz6";
      this.cnProz6.Position = 13;
      this.cnProz6.Title = "Juni";
      this.cnProz6.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cnProz6.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnProz6_WindowActions);
      this.cnProz7.Name = "cnProz7";
      this.cnProz7.Position = 14;
      this.cnProz7.Title = "Juli";
      this.cnProz7.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cnProz7.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnProz7_WindowActions);
      this.cnProz8.Name = "cnProz8";
      this.cnProz8.Position = 15;
      this.cnProz8.Title = "August";
      this.cnProz8.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cnProz8.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnProz8_WindowActions);
      this.cnProz9.Name = "cnProz9";
      this.cnProz9.Position = 16;
      this.cnProz9.Title = "September";
      this.cnProz9.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cnProz9.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnProz9_WindowActions);
      this.cnProz10.Name = "cnProz10";
      this.cnProz10.Position = 17;
      this.cnProz10.Title = "Oktober";
      this.cnProz10.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cnProz10.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnProz10_WindowActions);
      this.cnProz11.Name = "cnProz11";
      this.cnProz11.Position = 18;
      this.cnProz11.Title = "November";
      this.cnProz11.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cnProz11.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnProz11_WindowActions);
      this.cnProz12.Name = "cnProz12";
      this.cnProz12.Position = 19;
      this.cnProz12.Title = "Dezember";
      this.cnProz12.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.cnProz12.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cnProz12_WindowActions);
      this.labelVerteilt.Location = new System.Drawing.Point(200, 7);
      this.labelVerteilt.Name = "labelVerteilt";
      this.labelVerteilt.TabIndex = 21;
      this.labelVerteilt.Text = "Verteilt:";
      this.labelVerteilt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelRest.Location = new System.Drawing.Point(200, 26);
      this.labelRest.Name = "labelRest";
      this.labelRest.TabIndex = 22;
      this.labelRest.Text = "Rest:";
      this.labelRest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ClientSize = new System.Drawing.Size(584, 382);
      this.Controls.Add(this.cnProz1);
      this.Controls.Add(this.cnProz2);
      this.Controls.Add(this.cnProz3);
      this.Controls.Add(this.cnProz4);
      this.Controls.Add(this.cnProz5);
      this.Controls.Add(this.cnProz6);
      this.Controls.Add(this.cnProz7);
      this.Controls.Add(this.cnProz8);
      this.Controls.Add(this.cnProz9);
      this.Controls.Add(this.cnProz10);
      this.Controls.Add(this.cnProz11);
      this.Controls.Add(this.cnProz12);
      this.DoubleBuffered = true;
      this.MinimumSize = new System.Drawing.Size(600, 420);
      this.Name = "tblVPlanSchablone";
      this.Text = "Planschablonen";
      this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.tblVPlanSchablone_WindowActions);
      this.Controls.SetChildIndex(this.StatusBar, 0);
      this.Controls.SetChildIndex(this.ToolBar, 0);
      this.Controls.SetChildIndex(this.cnProz12, 0);
      this.Controls.SetChildIndex(this.cnProz11, 0);
      this.Controls.SetChildIndex(this.cnProz10, 0);
      this.Controls.SetChildIndex(this.cnProz9, 0);
      this.Controls.SetChildIndex(this.cnProz8, 0);
      this.Controls.SetChildIndex(this.cnProz7, 0);
      this.Controls.SetChildIndex(this.cnProz6, 0);
      this.Controls.SetChildIndex(this.cnProz5, 0);
      this.Controls.SetChildIndex(this.cnProz4, 0);
      this.Controls.SetChildIndex(this.cnProz3, 0);
      this.Controls.SetChildIndex(this.cnProz2, 0);
      this.Controls.SetChildIndex(this.cnProz1, 0);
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

    private void InitializeComponentEx() {
      // Two inherited generic columns are reused under firm-specific names. The new Name values
      // match the bind name used in sMaxString.
      cnFirmRefID = cnUnterNr;
      cbFirmRefID = cnZusatz;
      cnFirmRefID.Name = "cnFirmRefID";
      cbFirmRefID.Name = "cbFirmRefID";
    }

    private System.ComponentModel.IContainer components;
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      // Clears the static slot only while it still refers to this window, so a different
      // registered instance is left alone.
      if (App.Statics.tblVPlanSchablone == this) {
        App.Statics.tblVPlanSchablone = null;
      }
      base.Dispose(disposing);
    }
  }
}

/*
 * Handles the user actions of the form that assigns mandants to mandant areas. Choosing an area in
 * cmbBereich sets nBereich, refreshes the info field and sends the fill message to the three
 * lists. Each list handler builds a WHERE clause in the shared Var.Statics.gsSqlString, puts the
 * select and from parts of an fcFiCif_KopfMandant around it and loads the rows through
 * Fülle_Tabelle. The value and sign of nBereich decide which filters each query uses. The add
 * button checks rights, user count, chart of accounts and structure before it moves the selected
 * rows into the assigned list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.Basis.Enums;
using Pelsaria.PelsaLin.General;
using Var = Pelsaria.PelsaLin.Basis.Var;

namespace Pelsaria.PelsaLin.Chefinfo
{
    public partial class frmFMBZuordnung : Pelsaria.PelsaLin.Basis.clsGlobalForm
    {
        /// <summary>
        /// Private message numbers. Handlers send them with SendMessage, and the WindowActions
        /// dispatchers below match them in their switch statements; this one triggers refreshing
        /// the area info text.
        /// </summary>
        private const int nMsgValidate = 16685;
        /// <summary>
        /// Message that makes a table or list reload its rows; cmbBereich_OnSAM_Click sends it to
        /// all three tables with wParam 1.
        /// </summary>
        private const int nMsgFillList = 16788;

        /// <summary>
        /// Runs when the form is destroyed and commits, then disconnects, each of the four cursors
        /// it finds valid, so a cursor that was never connected is skipped.
        /// </summary>
        private void frmFMBZuordnung_OnUMSG_Destroy(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Sets the shared statement string to DISCONNECT before the cursors are closed, in the
            // same way the fill handlers set it to CONNECT before FiConnect.
            Var.Statics.gsSqlString = "DISCONNECT";
            if (Basis.Int.SqlCursorIsValid(hSqlBereichInfo)) { Basis.Int.GlobalSqlCommit(hSqlBereichInfo); hSqlBereichInfo.Disconnect(); }
            if (Basis.Int.SqlCursorIsValid(hSqlMandanten)) { Basis.Int.GlobalSqlCommit(hSqlMandanten); hSqlMandanten.Disconnect(); }
            if (Basis.Int.SqlCursorIsValid(hSqlMBereiche)) { Basis.Int.GlobalSqlCommit(hSqlMBereiche); hSqlMBereiche.Disconnect(); }
            if (Basis.Int.SqlCursorIsValid(hSqlBereichsMand)) { Basis.Int.GlobalSqlCommit(hSqlBereichsMand); hSqlBereichsMand.Disconnect(); }
            // Passes the same number 14 that the button create and click handlers give to
            // CiFenster.Recht.
            General.Var.Statics.CiFenster.Destroy(14);
        }

        #region Mandantenbereichsfeld und -button

        /// <summary>
        /// Sends only clicks to the handler; every other action on the combo box keeps its default
        /// handling.
        /// </summary>
        private void cmbBereich_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Click: cmbBereich_OnSAM_Click(sender, e); break;
            }
        }

        /// <summary>
        /// Switches the whole form to another mandant area. Unsaved changes are detected through
        /// the Esc button caption, and the handler reloads the info text and all three lists for
        /// the new nBereich.
        /// </summary>
        private void cmbBereich_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The Esc button caption serves as the marker for pending changes: when it reads as
            // the translated cancel text, the user is asked before the area is changed.
            if (Basis.Int.StrPrepareButtonTextToCompare(pbEsc.Text) == Basis.Int.StrPrepareButtonTextToCompare(Basis.Int.NLSTranslate("&abbrechen")) == true)
            {
                // When the user declines to discard, the combo box goes back to the last accepted
                // area and e.Return = false rejects the click, so nothing is reloaded.
                if (Basis.Int.GlobalFrage(Basis.Int.NLSTranslate("Wollen Sie Ihre Änderungen verwerfen?")) == false) //ja/nein)
                {
                    cmbBereich.Text = sSaveBereich;
                    e.Return = false;
                    return;
                }
            }

            // Stores the accepted text so a later declined change can restore it.
            sSaveBereich = cmbBereich.Text;
            // nBereich is derived from the combo text. All later queries in this file read it, so
            // it must be set before any fill message is sent.
            nBereich = GetBereichIDStrX(cmbBereich.Text).ToNumber();
            FillArray(nBereich);
            // Refreshes the info text first so it already shows the new area while the lists load.
            dfBereichInfo.SendMessage(nMsgValidate, 0, 0);
            Setze_IC_Peko_Spalten();
            // For a consolidating global mandant, the IC debitor column of the assigned list is
            // locked in every area except area 0.
            if (Var.Statics.GlobalMandant.IsKonsolidierer() && nBereich != 0) tblMandanten_ausgewählt.cnIC_Debitor.DisableWindow();

            // Fills the assigned list first. The two available lists follow, and both of their
            // queries leave out entries already stored in cif_bereich_mand.
            tblMandanten_ausgewählt.SendMessage(nMsgFillList, 1, 0);
            tblMandanten_verfügbar.SendMessage(nMsgFillList, 1, 0);
            tblBereiche_verfügbar.SendMessage(nMsgFillList, 1, 0);

            // Resets the Esc caption to close, which marks the freshly loaded area as having no
            // pending changes.
            pbEsc.SetText(Basis.Int.NLSTranslate("Schli&eßen"));
            e.Return = true;
        }

        #endregion

        #region Anzeige des Bereichsinfotextes

        private void dfBereichInfo_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case nMsgValidate: dfBereichInfo_OnPM_Validate(sender, e); break;
            }
        }

        /// <summary>
        /// Executes the area info cursor and fetches one row. Only when both succeed is the field
        /// text rebuilt from nBereich, sBereichName and sBereichBeschr; otherwise the message
        /// returns false and the text stays as it was.
        /// </summary>
        private void dfBereichInfo_OnPM_Validate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (hSqlBereichInfo.Execute() && hSqlBereichInfo.FetchNext(ref Var.Statics.gnSqlFetch))
            {
                dfBereichInfo.Text = General.Int.FiMandantBereichBezeichnungX(nBereich, sBereichName, sBereichBeschr);
            }
            else
            {
                e.Return = false;
            }
        }

        #endregion

        #region Button selektiert alle Zeilen

        private void pbSelection_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Create: pbSelection_OnSAM_Create(sender, e); break;
                case Sys.SAM_Click: pbSelection_OnSAM_Click(sender, e); break;
            }
        }

        /// <summary>
        /// Sets the image and the caption and hint texts, then forwards SAM_Create to the class
        /// handler so the base button setup still runs even though e.Handled is set.
        /// </summary>
        private void pbSelection_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            pbSelection.ImageId = (PIC_ID)223;
            pbSelection.Init(Basis.Int.NLSTranslate("Einträge selektieren"), Basis.Int.NLSTranslate("Selektiert alle Einträge in der Liste."));
            Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
        }

        /// <summary>
        /// Selects every row of the available mandants table, showing the wait cursor while the
        /// rows are flagged.
        /// </summary>
        private void pbSelection_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            //pbSelection_OnSAM_Click // Alle alle Zeilen der Spalte Selektion setzen
            e.Handled = true;
            Sal.WaitCursor(true);
            tblMandanten_verfügbar.SetFlagsAnyRows(Sys.ROW_Selected, true, 0, 0);
            Sal.WaitCursor(false);
        }

        #endregion

        #region Button Selektion aufheben

        private void pbClearSelection_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Create: pbClearSelection_OnSAM_Create(sender, e); break;
                case Sys.SAM_Click: pbClearSelection_OnSAM_Click(sender, e); break;
            }
        }

        /// <summary>
        /// Same setup as pbSelection, with a different image and texts, again forwarding SAM_Create
        /// to the class handler.
        /// </summary>
        private void pbClearSelection_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            pbClearSelection.ImageId = (PIC_ID)19;
            pbClearSelection.Init(Basis.Int.NLSTranslate("Selektion aufheben"), Basis.Int.NLSTranslate("Deselektiert alle Einträge in der Liste."));
            Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
        }

        /// <summary>
        /// Clears the selected flag on every row of the available mandants table.
        /// </summary>
        private void pbClearSelection_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            //pbClearSelection_OnSAM_Click // Alle Zeilen der Spalte Selektion zurücksetzen
            e.Handled = true;
            Sal.WaitCursor(true);
            tblMandanten_verfügbar.SetFlagsAnyRows(Sys.ROW_Selected, false, 0, 0);
            Sal.WaitCursor(false);
        }

        #endregion

        #region Mandantentabelle

        private void tblMandanten_verfügbar_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Create: tblMandanten_verfügbar_OnSAM_Create(sender, e); break;
                case nMsgFillList: tblMandanten_verfügbar_OnPMFi_FillList(sender, e); break;
            }
        }

        private void tblMandanten_verfügbar_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Builds the query for mandants that can still be assigned and loads it into
        /// tblMandanten_verfügbar through hSqlMandanten. If loading fails, the form is destroyed.
        /// </summary>
        private void tblMandanten_verfügbar_OnPMFi_FillList(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            fcFiCif_KopfMandant hcls = new fcFiCif_KopfMandant();
            string sIC = "";
            e.Handled = true;

            // The currency filter is built first in gsSqlString because the WHERE clauses below
            // splice it in. For example, with firm currency CHF and an EWS participant it becomes
            // (fd.c_waehrung = 'CHF' OR fd.c_waehrung = 'EUR').
            if (Basis.Int.GlobalFirmaIsEWSTeilnehmer() && Var.Statics.gsFirmaWährung != "EUR")
            {
                Var.Statics.gsSqlString = "(fd.c_waehrung = '" + Basis.Int.SqlFormatString(Var.Statics.gsFirmaWährung) + "' "
                                        + "OR fd.c_waehrung = '" + Basis.Int.SqlFormatString("EUR") + "')" ;
            }
            else
            {
                Var.Statics.gsSqlString = "fd.c_waehrung = '" + Basis.Int.SqlFormatString(Var.Statics.gsFirmaWährung) + "'";
            }

            // When gbOhneFibu is 2, the excluded mandants are those in area 0, whatever nBereich
            // is. Otherwise they are those in the current area.
            if (Var.Statics.gbOhneFibu == 2) //Ohne Fibu
            {
                // For area 0 or a negative area, the own firm is also left out of the available
                // list.
                if (nBereich <= 0)
                {
                    sIC = "\tAND fw.i_firm_refid != " + Var.Statics.gsFirmRefID + "\r\n";
                }
      
                // Both branches keep only mandants whose country matches the own firm's and that
                // are not already in cif_bereich_mand under another firm with the chosen area id.
                // ORDER BY 1 sorts by the first selected column.
                Var.Statics.gsSqlString = "WHERE fw.i_firm_refid = fd.i_firm_refid\r\n"
                    + "\tAND fw.i_firm_refid > 0\r\n" + sIC + "\tAND (fw.i_masterid IS NULL OR fw.i_masterid = fw.i_firm_refid) \r\n " //schließt Mandanten aus, die einen Master haben, aber nicht in der Struktur stehen
                    + "\tAND fd.c_landid = (SELECT c_landid FROM fibu_firmendaten WHERE " + " i_firm_refid = " + Var.Statics.gsFirmRefID + ")\r\n"
                    + "\tAND " + Var.Statics.gsSqlString + "\r\n"
                    + "   AND fw.i_firm_refid NOT IN(SELECT i_firmno FROM " + " cif_bereich_mand WHERE i_bereich_id=0 AND i_firmno != i_firm_refid) \r\n ORDER BY 1 \r\n";
            }
            else //Mit Fibu
            {
                Var.Statics.gsSqlString = " WHERE fw.i_firm_refid = fd.i_firm_refid\r\n"
                    + "\tAND fw.i_firm_refid > 0\r\n"
                    + "\tAND fd.c_landid = (SELECT c_landid FROM fibu_firmendaten WHERE " + " i_firm_refid = " + Var.Statics.gsFirmRefID + ")\r\n"
                    + "\tAND " + Var.Statics.gsSqlString + "\r\n"
                    + "   AND fw.i_firm_refid NOT IN(SELECT i_firmno FROM " + " cif_bereich_mand WHERE i_bereich_id=" 
                    + nBereich.ToString()
                    + " AND i_firmno != i_firm_refid) \r\n ORDER BY 1 \r\n";
            }
            


            // Wraps the WHERE text with the select and from parts for the firm tables and the Into
            // part from hcls. This overwrites the filter text, so gsSqlString now holds the
            // complete statement.
            Var.Statics.gsSqlString = hcls.Select_FW() + hcls.From_FW() + Var.Statics.gsSqlString + hcls.Into();
                
            if (!Fülle_Tabelle(tblMandanten_verfügbar, Mandanten_verfügbar, hSqlMandanten))
            {

                DestroyWindow();
                e.Return = false;
                return;
            }


        }
        #endregion

        #region Bereichstabelle

        private void tblBereiche_verfügbar_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Create: tblBereiche_verfügbar_OnSAM_Create(sender, e); break;
                case nMsgFillList: tblBereiche_verfügbar_OnPMFi_FillList(sender, e); break;
            }
        }

        private void tblBereiche_verfügbar_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
        }

        /// <summary>
        /// Loads areas of the own firm into tblBereiche_verfügbar on a freshly connected
        /// hSqlMBereiche. The current area and areas already marked with si_bmand = 1 are excluded.
        /// </summary>
        private void tblBereiche_verfügbar_OnPMFi_FillList(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            fcFiCif_KopfMandant hcls = new fcFiCif_KopfMandant();
            string sNotExists = "";

            e.Handled = true;

            Var.Statics.gsSqlString = "CONNECT"; //Mandatenbereiche zu diesem Mandanten
            if (!General.Int.FiConnect(ref hSqlMBereiche))
            {

                DestroyWindow();
                e.Return = false;
                return;
            }

            // The sign of nBereich picks the area range: for example, nBereich = -3 lists only
            // negative area ids, while 0 or 5 lists only positive ones.
            if (nBereich < 0) sNotExists = "AND i_bereich_id < 0\r\n";
            else sNotExists = "AND i_bereich_id > 0\r\n";

            // :cmbBereich is a bind variable, so the current area's name is excluded by the value
            // of the combo box at execution time.
            Var.Statics.gsSqlString = "WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + sNotExists
                                + "AND c_name <> :cmbBereich\r\n"
                                + "AND i_bereich_id NOT IN (SELECT i_bereichno FROM cif_bereich_mand WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + " AND si_bmand = 1)"
                                + "ORDER BY i_bereich_id\r\n";
            Var.Statics.gsSqlString = hcls.Select_Ber() + hcls.From_Ber() + Var.Statics.gsSqlString + hcls.Into();
            if (!Fülle_Tabelle(tblBereiche_verfügbar, Bereiche_verfügbar, hSqlMBereiche))
            {

                DestroyWindow();
                // When the list cannot be filled, the form is destroyed, the user sees a cancel
                // message and the handler returns false.
                e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Liste kann nicht gefüllt werden (Mandantenbereiche).")); 
                e.Return = false;
                return;
            }
        }

        #endregion

        #region ausgewählte Mandanten tabelle

        private void tblMandanten_ausgewählt_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Create: tblMandanten_ausgewählt_OnSAM_Create(sender, e); break;
                case nMsgFillList: tblMandanten_ausgewählt_OnPMFi_FillList(sender, e); break;
                case Sys.SAM_Click: tblMandanten_ausgewählt_OnSAM_Click(sender, e); break;
                case Sys.SAM_DoubleClick: tblMandanten_ausgewählt_OnSAM_Click(sender, e); break;
            }
        }

        private void tblMandanten_ausgewählt_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Reloads the mandants assigned to nBereich, joining cif_bereich_mand with the firm
        /// tables. For area 0 it also rebuilds the consolidation structure and its IC accounts.
        /// </summary>
        private void tblMandanten_ausgewählt_OnPMFi_FillList(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            fcFiCif_KopfMandant hcls = new fcFiCif_KopfMandant();


            e.Handled = true;
            // The list and the nCnt counter are reset first, so a reload never appends to rows
            // from the previous area.
            Mandanten_ausgewählt.Clear();

            nCnt = 0;

            Var.Statics.gsSqlString = "CONNECT"; //Mandatenbereiche zu diesem Mandanten
            // Every failure path destroys the form and returns false, so the form never stays open
            // with a half-filled list.
            if (!General.Int.FiConnect(ref hSqlBereichsMand))
            {
                DestroyWindow();
                e.Return = false;
                return;
            }

            Var.Statics.gsSqlString = "WHERE \r\n  bm.i_firm_refid = " + Var.Statics.gsFirmRefID + " AND \r\n"
                                       + " bm.i_bereich_id = " + nBereich.ToString() + " \r\n"
                                       + " AND " + "bm.i_firmno = fd.i_firm_refid AND \r\n" + "bm.i_firmno = fw.i_firm_refid AND \r\n"
                                       + "bk.i_firm_refid = bm.i_firm_refid AND bk.i_bereich_id = bm.i_bereich_id \r\n "
                                       + "ORDER BY bm.i_bereich_id, bm.i_firmno \r\n";
            
            Var.Statics.gsSqlString = hcls.Select() + hcls.From() + Var.Statics.gsSqlString + hcls.Into();
            if (!Fülle_Tabelle(tblMandanten_ausgewählt, Mandanten_ausgewählt, hSqlBereichsMand))
            {
                
                DestroyWindow();
                e.Return = false;
                return;
            }

          
                //Solange noch nicht der Zentralmandant gewählt wurde, wird hier nichts gefunden
            if (nBereich == 0 && Var.Statics.GlobalMandant.IsKonsolidierer() && Mandanten_ausgewählt.Count == 0)
            {
                Var.Statics.gsSqlString = "CONNECT"; 
                if (!General.Int.FiConnect(ref hSqlBereichsMand))
                {
                    DestroyWindow();
                    e.Return = false;
                    return;
                }

                Var.Statics.gsSqlString = "WHERE fw.i_firm_refid = fd.i_firm_refid\r\n"
                                        + "\tAND fw.i_firm_refid > 0\r\n"
                                        + "\tAND fw.i_firm_refid = " + Var.Statics.gsFirmRefID + " \r\n ORDER BY 1 \r\n";
                Var.Statics.gsSqlString = hcls.Select_FW() + hcls.From_FW() + Var.Statics.gsSqlString + hcls.Into();
                if (!Fülle_Tabelle(tblMandanten_ausgewählt, Mandanten_ausgewählt, hSqlBereichsMand))
                {

                    DestroyWindow();
                    e.Return = false;
                    return;
                }
                
            }


            // Only area 0 carries the consolidation structure. The subordinate structure is built
            // before IC_Struktur is initialised and searches the assigned list for missing IC
            // accounts.
            if (nBereich == 0) // Nur Konsolidier-Struktur
            {
               Get_untergordnete_Struktur();
                IC_Struktur.Init();
                // Hole_IC_Pekos reports whether it added accounts to the list. The table is
                // refreshed in either case, and the info message appears only when something was
                // added.
                bool bICAdded = IC_Struktur.Hole_IC_Pekos(Mandanten_ausgewählt);
                Übertrage_auf_Tabelle(tblMandanten_ausgewählt, Mandanten_ausgewählt);
                if (bICAdded) Pelsaria.PelsaLin.Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Es wurden fehlende IC-Personenkonten automatisch zugeordnet. Wenn die Zurordnung erhalten bleiben soll, \r\nbitte vor Verlassen des Dialogs speichern"));
            }

        }

        /// <summary>
        /// Handles both click and double click. A selection on a row whose nEbene is above 1 is
        /// removed right away, so only rows with nEbene 1 or lower stay selected.
        /// </summary>
        private void tblMandanten_ausgewählt_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;

            int nRow = tblMandanten_ausgewählt.GetContextRow();
            // Rows at or past the list count have no entry to check, so they keep their flags.
            if (nRow < Mandanten_ausgewählt.Count)
            {
                if (tblMandanten_ausgewählt.GetRowFlags(nRow, Sys.ROW_Selected) == true
                    && Mandanten_ausgewählt.Count > 0 && Mandanten_ausgewählt[nRow].nEbene > 1) //Normale Mandanten / Konsolidierer 
                    tblMandanten_ausgewählt.SetRowFlags(nRow, Sys.ROW_Selected, false);

            }
        }

        #endregion



        #region Button Mandant in Bereich verschieben

        private void pbAdd_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Create: pbAdd_OnSAM_Create(sender, e); break;
                case Sys.SAM_Click: pbAdd_OnSAM_Click(sender, e); break;
            }
        }

        /// <summary>
        /// Hides the add button when CiFenster.Recht(14) returns false. The click handler repeats
        /// this check.
        /// </summary>
        private void pbAdd_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (General.Var.Statics.CiFenster.Recht(14) == false)  pbAdd.HideWindow();
        }

        /// <summary>
        /// Moves the selected available mandants into the assigned list after several checks:
        /// rights, a chosen area, single user when gbOhneFibu is 2, and at least one selected row.
        /// It then rebuilds the structure and marks the form as changed.
        /// </summary>
        private void pbAdd_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            fcFiCif_KopfMandant hint;
            List<fcFiCif_KopfMandant> liKopfMand = new List<fcFiCif_KopfMandant>();
            e.Handled = true;

            //Recht prüfen
            if (General.Var.Statics.CiFenster.Recht(14) == false) { e.Return = false; return; }

            //Wurde schon ein Mandantenbereich ausgewählt?
            if (nBereich == SalNumber.Null)
            {
                e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Wählen Sie zuerst einen Mandantenbereich aus.")); 
                return;
            }

            //Prüfung auf Singleuser bei ohne Buch

            if (Var.Statics.gbOhneFibu == 2)//Ohne Fibu
            {
                // When gbOhneFibu is 2, an assignment may only change while CheckSingleUser
                // succeeds on ghSqlFind.
                if (Int.CheckSingleUser(Var.Statics.ghSqlFind) == false)
                {
                    e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Es kann keine Zuordnung in einem Mandantenbereich geändert werden, solange noch andere Benutzer auf der Datenbank aktiv sind."));
                    return;
                }

            }

            //Prüfen ob Mandant ausgewählt wurde
            if (tblMandanten_verfügbar.IsAnyRowSelected() == false)
            {
                e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Wählen Sie zuerst einen Mandanten aus.")); 
                return;
            }

            //Mandanten ausgewählt
            Get_selektierte_Zeilen(tblMandanten_verfügbar, Mandanten_verfügbar);
            foreach (Selektierte_Zeile szeile in selektierte_Zeilen)
            {

                //Prüfen, ob Kontenrahmen des Mandanten mit dem des Zentralmandanten übereinstimmt
                if (Mandanten_verfügbar[szeile.index].sKontenrahmen.ToUpper() != Var.Statics.GlobalMandant.GetKRStrX())
                {
                    if (Basis.Int.MessageAsk(Basis.Int.NLSTranslate("Der Bezeichnung des Kontenrahmens von Mandant ##1 stimmt nicht mit derjenigen des Zentralmandanten (##2) überein!\r\nMöchten Sie dennoch versuchen, diesen Mandanten zuzuordnen?", ((fcGlobal_Mandant)Mandanten_verfügbar[szeile.index]).nMandant.ToString(), Var.Statics.GlobalMandant.GetKRStrX()), Sys.MB_YesNo) != Sys.IDYES) return;
                }

                //Hier wird noch einmal geprüft ob der Mandant in der Struktur bereits vorhanden ist.
                liKopfMand = new List<fcFiCif_KopfMandant>();
                hint = new fcFiCif_KopfMandant();
                hint.Übergabe(Mandanten_verfügbar[szeile.index]);
                hint.sManipulator = Var.Statics.gsFibuBenutzer;
                hint.dtManipulation = SalDateTime.Current;
                hint.sCreator = Var.Statics.gsFibuBenutzer;
                hint.dtCreation = SalDateTime.Current;
                liKopfMand.Add(hint);

                //Übertragen
                if (Validiere_Übertragung(liKopfMand, ref hint) == false)
                {
                    e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Der Mandant ##1 ist in der Struktur bereits vorhanden. Er kann nicht noch einmal in die Struktur aufgenommen werden.\r\nDer Vorgang wurde abgebrochen. ", ((fcGlobal_Mandant)hint).nMandant, hint.nBereich));
                    return;
                }

                // When the global mandant is a head mandant, bZSV of each checked row is set to
                // its nMaster.
                if (Var.Statics.GlobalMandant.IsKopf())
                    Mandanten_verfügbar[szeile.index].bZSV = Var.Statics.GlobalMandant.nMaster; //Es kann nur einen Master pro Struktur geben
                

            }

            // After the rows are moved, the structure is rebuilt and the table redrawn.
            // Setpbsave_und_pbcheck(false) and bMandAdded = 1 then record the pending change.
            Verschiebe_Tabellenzeilen(Mandanten_verfügbar, Mandanten_ausgewählt, tblMandanten_verfügbar, tblMandanten_ausgewählt);
            Get_untergordnete_Struktur();
            Übertrage_auf_Tabelle(tblMandanten_ausgewählt, Mandanten_ausgewählt);
            Setpbsave_und_pbcheck(false);
            
            bMandAdded = 1;

        }

        #endregion


        #region ListBox Mandantenbereiche bzw. Konzernstruktur

        private void lbMBereiche_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case nMsgFillList: lbMBereiche_OnPMFi_FillList(sender, e); break;
            }
        }

        /// <summary>
        /// Lists the areas from hSqlMBereiche whose number is not found in nMandanten. A failed
        /// execute shows a cancel message and keeps the current list contents.
        /// </summary>
        private void lbMBereiche_OnPMFi_FillList(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (hSqlMBereiche.Execute() == false)
            {
                e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Liste kann nicht gefüllt werden (Mandantenbereiche)."));
                return;
            }
            lbMBereiche.ClearList();
            while (hSqlMBereiche.FetchNext(ref Var.Statics.gnSqlFetch))
            {
                // When the fetch indicator equals 1, the loop ends through return, so e.Return =
                // false is not reached in that case.
                if (Var.Statics.gnSqlFetch == 1) return;
                if (nMandanten.Exists(nMBereich, 1) == false)
                {
                    // The area number is padded to three digits, for example 7 becomes 007,
                    // followed by the name and description.
                    lbMBereiche.AddListItem(nMBereich.ToString("#000")
                                    + "   " + sMBereich + "  " + sMBBeschreibung);
                }
            }
            e.Return = false;
        }

        #endregion



        #region Button Mandantenbereich hinzufügen

        private void pbAddBereich_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Create: pbAddBereich_OnSAM_Create(sender, e); break;
                case Sys.SAM_Click: pbAddBereich_OnSAM_Click(sender, e); break;
            }
        }

        /// <summary>
        /// Hides the add-area button under the same CiFenster.Recht(14) condition as pbAdd.
        /// </summary>
        private void pbAddBereich_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (General.Var.Statics.CiFenster.Recht(14) == false) pbAddBereich.HideWindow();
        }

        #endregion
    }
}

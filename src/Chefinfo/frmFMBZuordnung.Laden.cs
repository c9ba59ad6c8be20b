/*
 * Loads company-to-area assignments from cif_bereich_mand for the form, either into flat lists, a
 * tree list or an outline control, and writes intercompany account links back to fibu_konto. An
 * area row (si_bmand true) names a sub-area whose id is the row's firm number, so the loaders
 * recurse into it. Each recursive loader opens its own connection per level, while FillArray and
 * the account methods use shared global cursors. The window handlers fill the area combo, prepare
 * the cursors the form keeps, then simulate a combo click so the selected area's data is loaded.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Var = Pelsaria.PelsaLin.Basis.Var;

namespace Pelsaria.PelsaLin.Chefinfo
{
   public partial class frmFMBZuordnung : clsGlobalForm
   {
      /// <summary>
      /// Collects every non-area company reachable from nParBereich into Bereich, walking nested
      /// areas depth-first, and returns 1 on success or 0 on any failure. There is no depth limit
      /// here, so the area data must not contain cycles. Each level holds its own connection while
      /// the child level runs. A company already in the list under the same flag is added only
      /// once, even if it is reached through several areas.
      /// </summary>
      public SalNumber LoadBereichMandanten(clsGlobalNumberBoolList Bereich, SalNumber nParBereich)
      {
         SqlLocals.LoadBereichMandantenLocals ctx = new SqlLocals.LoadBereichMandantenLocals();
         using (new SalContext(this, ctx))
         {
            ctx.Bereich = Bereich;
            ctx.nParBereich = nParBereich;
         
            Var.Statics.gsSqlString = @"CONNECT";
            if (!General.Int.FiConnect(ref ctx.hSql))
               return 0;
            ctx.bOk = 1;
            Var.Statics.gsSqlString = @"SELECT i_firmno, si_bmand
FROM cif_bereich_mand
WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + @"
" + @"AND i_bereich_id = " + ctx.nParBereich.ToString(0) + @"
" + @"ORDER BY si_bmand DESC, i_firmno
" + @"INTO :nFirma, :bBereich";
            if (ctx.hSql.PrepareAndExecute(Var.Statics.gsSqlString))
            {
               while (ctx.hSql.FetchNext(ref Var.Statics.gnSqlFetch))
               {
                  if (ctx.bBereich)
                  {
                     // The area row's firm number is passed as the child area id. The first
                     // failing child stops this level's fetch loop and makes the whole call return
                     // 0.
                     if (!LoadBereichMandanten(ctx.Bereich, ctx.nFirma))
                     {
                        ctx.bOk = 0;
                        break;
                     }

                  }
                  else if (!ctx.Bereich.Exists(ctx.nFirma, ctx.bBereich))
                     ctx.Bereich.Add(ctx.nFirma, ctx.bBereich);
               }
            }
            else
               ctx.bOk = 0;

            // The handle is committed and disconnected on both the success and failure paths, and
            // bOk is only returned if the disconnect succeeds.
            Var.Statics.gsSqlString = "DISCONNECT";
            Basis.Int.GlobalSqlCommit(ctx.hSql);
            if (!ctx.hSql.Disconnect())
               return 0;
            return ctx.bOk;
         }
      }

      /// <summary>
      /// Builds a tree in Tree under node nParParent: each row becomes a node labelled with the
      /// firm number and its name from GetBezeichnung. Area rows recurse with the new node as
      /// parent and one more level, and calls deeper than level 20 return 0.
      /// </summary>
      public SalNumber LoadMandanten(clsGlobalNumberBoolStringList Tree, SalNumber nParBereich, SalNumber nParParent, SalNumber nParEbene)
      {
         SqlLocals.LoadMandantenLocals ctx = new SqlLocals.LoadMandantenLocals();
         using (new SalContext(this, ctx))
         {
            ctx.Tree = Tree;
            ctx.nParBereich = nParBereich;
            ctx.nParParent = nParParent;
            ctx.nParEbene = nParEbene;

            if (ctx.nParEbene > 20)
               return 0;
            // Checked is local to this call, so duplicate rows are skipped only within one area,
            // not across the tree.
            ctx.Checked.Clear();
            ctx.bOk = 1;
            Var.Statics.gsSqlString = @"CONNECT";
            if (!General.Int.FiConnect(ref ctx.hSql))
               return 0;
            Var.Statics.gsSqlString = @"SELECT i_firmno, si_bmand
FROM cif_bereich_mand
WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + @"
" + @"AND i_bereich_id = " + Basis.Int.SqlConvertToInteger(@":nParBereich") + @"
" + @"ORDER BY si_bmand DESC, i_firmno
" + @"INTO :nFirma, :bBereich";
            if (ctx.hSql.PrepareAndExecute(Var.Statics.gsSqlString))
            {
               while (ctx.hSql.FetchNext(ref Var.Statics.gnSqlFetch))
               {
                  if (!ctx.Checked.Exists(ctx.nFirma, ctx.bBereich))
                  {
                     ctx.Checked.Add(ctx.nFirma, ctx.bBereich);
                     if (GetBezeichnung(ctx.nFirma, ctx.bBereich, ref ctx.sName))
                     {
                        // Tree.Add returns the id of the new node, which becomes the parent for
                        // the sub-area's entries.
                        ctx.nNewParent = ctx.Tree.Add(ctx.nParParent, ctx.bBereich, ctx.nFirma.ToString("000   ") + ctx.sName);
                        if (ctx.bBereich)
                           if (!LoadMandanten(ctx.Tree, ctx.nFirma, ctx.nNewParent, ctx.nParEbene + 1))
                           {
                              ctx.bOk = 0;
                              break;
                           }
                     }
                     else
                     {
                        ctx.bOk = 0;
                        break;
                     }
                  }
               }
            }
            else
               ctx.bOk = 0;

            Var.Statics.gsSqlString = "DISCONNECT";
            Basis.Int.GlobalSqlCommit(ctx.hSql);
            if (!ctx.hSql.Disconnect())
               return 0;
            return ctx.bOk;
         }
      }

      /// <summary>
      /// Fills the outline list lbMandantenImBereich below hParent with the companies and sub-areas
      /// of nBereich, recursing up to level 20. It returns 0 on a null area or parent, on a missing
      /// name, on a failed insert and on any SQL failure, and 1 otherwise.
      /// </summary>
      public SalNumber LoadMandOutline(SalNumber nBereich, SalWindowHandle hParent, SalNumber nEbene)
      {
         SqlLocals.LoadMandOutlineLocals ctx = new SqlLocals.LoadMandOutlineLocals();
         using (new SalContext(this, ctx))
         {
            ctx.nBereich = nBereich;
            ctx.hParent = hParent;
            ctx.nEbene = nEbene;

            if (ctx.nBereich == SalNumber.Null | ctx.hParent == SalWindowHandle.Null)
               return 0;
            if (ctx.nEbene > 20)
               return 0;
            // Checked is needed because the query is re-run from the start after each sub-area.
            // The rows already handled come back and must be skipped.
            ctx.Checked.Clear();
            Var.Statics.gsSqlString = @"CONNECT";
            if (!General.Int.FiConnect(ref ctx.hSql))
               return 0;
            Var.Statics.gsSqlString = @"SELECT i_firmno, si_bmand
FROM cif_bereich_mand
WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + @"
" + @"AND i_bereich_id = " + Basis.Int.SqlConvertToInteger(@":nBereich") + @"
" + @"ORDER BY si_bmand DESC, i_firmno
" + @"INTO :nFirmNo, :bIsBereich";
            if (ctx.hSql.PrepareAndExecute(Var.Statics.gsSqlString))
            {
               while (ctx.hSql.FetchNext(ref Var.Statics.gnSqlFetch))
               {
                  if (Var.Statics.gnSqlFetch == 0 && !ctx.Checked.Exists(ctx.nFirmNo, ctx.bIsBereich))
                  {
                     ctx.Checked.Add(ctx.nFirmNo, ctx.bIsBereich);
                     if (!GetBezeichnung(ctx.nFirmNo, ctx.bIsBereich, ref ctx.sName))
                        return 0;
                     // InsertChildSorted places the label under hParent in sorted position, and
                     // its handle is kept as the parent for the sub-area.
                     ctx.hNewParent = lbMandantenImBereich.InsertChildSorted(ctx.hParent, ctx.bIsBereich, ctx.nFirmNo.ToString("000   ") + ctx.sName);
                     if (!ctx.hNewParent)
                        return 0;
                     if (ctx.bIsBereich)
                     {
                        // The connection is released before recursing so that each level holds
                        // only one connection at a time.
                        Var.Statics.gsSqlString = "DISCONNECT";
                        Basis.Int.GlobalSqlCommit(ctx.hSql);
                        if (!ctx.hSql.Disconnect())
                           return 0;
                        if (!LoadMandOutline(ctx.nFirmNo, ctx.hNewParent, ctx.nEbene + 1))
                           return 0;
                        // After the child returns, the same query is prepared and executed again
                        // on a fresh connection. The loop then continues from its first row,
                        // relying on Checked to skip the rows already inserted.
                        Var.Statics.gsSqlString = @"CONNECT";
                        if (!General.Int.FiConnect(ref ctx.hSql))
                           return 0;
                        Var.Statics.gsSqlString = @"SELECT i_firmno, si_bmand
FROM cif_bereich_mand
WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + @"
" + @"AND i_bereich_id = " + Basis.Int.SqlConvertToInteger(@":nBereich") + @"
" + @"ORDER BY si_bmand DESC, i_firmno
" + @"INTO :nFirmNo, :bIsBereich";
                        if (!ctx.hSql.PrepareAndExecute(Var.Statics.gsSqlString))
                           return 0;
                     }
                  }
               }
            }
            else
               return 0;

            Var.Statics.gsSqlString = "DISCONNECT";
            Basis.Int.GlobalSqlCommit(ctx.hSql);
            if (!ctx.hSql.Disconnect())
               return 0;
            return 1;
         }
      }

      /// <summary>
      /// Replaces the nMandanten field with the direct children of nParBereich, both companies and
      /// area rows, with no recursion. It runs on the shared ghSqlFind cursor, so it does not open
      /// or close a connection.
      /// </summary>
      public SalNumber FillArray(SalNumber nParBereich)
      {
         SqlLocals.FillArrayLocals ctx = new SqlLocals.FillArrayLocals();
         using (new SalContext(this, ctx))
         {
            ctx.nParBereich = nParBereich;

            nMandanten.Clear();

            // The rows arrive with area rows first (si_bmand DESC), then in firm-number order, so
            // nMandanten keeps that order.
            Var.Statics.gsSqlString = @"SELECT i_firmno, si_bmand
FROM cif_bereich_mand
WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + @"
" + @"AND i_bereich_id = " + Basis.Int.SqlConvertToInteger(@":nParBereich") + @"
" + @"ORDER BY si_bmand DESC, i_firmno
" + @"INTO :nFirma, :bBereich";
            if (Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString))
            {
               while (Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch))
               {
                  nMandanten.Add(ctx.nFirma, ctx.bBereich);
               }
            }
            else return 0;
            return 1;
         }
      }

      /// <summary>
      /// Reports whether any value appears more than once in Prüfliste. It returns true and sets
      /// sFehlermeldung to a translated header naming sBezeichnung, followed by one line per
      /// duplicated value. For example, with [3, 5, 3, 3] only 3 is listed, once, because the
      /// values are grouped before counting. With no duplicates sFehlermeldung is left unchanged
      /// and false is returned.
      /// </summary>
      private bool Check_doppelte_in_Liste(List<SalNumber> Prüfliste, SalString sBezeichnung, ref SalString sFehlermeldung)
      {
         var query = from x in Prüfliste
                     group x by x into g
                     where g.Count() > 1
                     select g.Key;

         if (query.Count() > 0) // gibts doppelte
         {
            sFehlermeldung = Basis.Int.NLSTranslate("Folgende ##1 sind doppelt zugewiesen: \r\n", sBezeichnung);
            foreach (SalNumber nFirmNR in query)
            {
               sFehlermeldung = sFehlermeldung + nFirmNR.ToString() + " \r\n";
            }
            return true;
         }

         return false;
      }

      /// <summary>
      /// Runs only when the global company is the master. Otherwise it returns true without doing
      /// anything.
      /// </summary>
      public bool Setze_IC_Pekos()
      {
         bool fehlerigekonten = false;

         if (Var.Statics.GlobalMandant.IsMaster())
         {
            foreach (var mandant in Mandanten_ausgewählt)
            {
               // Only positive account numbers are linked. Zero or negative debtor and creditor
               // entries are skipped.
               if (mandant.n_IC_Debitor > 0)
               {
                  if (!Setze_IC_Konto("DE", mandant.nMandant, mandant.n_IC_Debitor))
                     fehlerigekonten = true;
               }
               if (mandant.n_IC_Kreditor > 0)
               {
                  if (!Setze_IC_Konto("KE", mandant.nMandant, mandant.n_IC_Kreditor))
                     fehlerigekonten = true;
               }

               // The first company with a failed link shows a message and ends the loop. Updates
               // already issued for earlier companies are not undone by this method.
               if (fehlerigekonten)
               {
                  Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Fehler beim Zuordnen der Pekos von Mandant ##1!", mandant.nMandant));
                  return false;
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Sets i_intercompany to iMandant on the fibu_konto row that has account iKonto of kind
      /// sKontoart. It returns false when no such account exists or the UPDATE fails. This method
      /// does not commit, so the caller decides when the change is committed on ghSqlGlobal.
      /// </summary>
      public bool Setze_IC_Konto(SalString sKontoart, SalNumber iMandant, SalNumber iKonto)
      {
         SqlLocals.Hole_IC_Konto ctx = new SqlLocals.Hole_IC_Konto();
         using (new SalContext(this, ctx))
         {
            Var.Statics.gsSqlString = @" SELECT 1 FROM fibu_konto WHERE
    i_firm_refid = " + Var.Statics.gsFirmRefID + " AND " + @"
    i_konto = " + iKonto.ToString(0) + " AND " + @"
    c_kontoart = '" + Basis.Int.SqlFormatString(sKontoart) + "' ";

            if (Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
            {
               // A missing account row yields false before any UPDATE is attempted.
               if (!Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
                  return false;

               Var.Statics.gsSqlString = @"UPDATE fibu_konto 
SET i_intercompany = " + iMandant.ToString(0) + @"
" + @"WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + @"
" + @"AND c_kontoart = '" + Basis.Int.SqlFormatString(sKontoart) + @"' 
" + @"AND i_konto = " + iKonto.ToString(0);
               if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString))
                  return false;
            }
            return true;
         }
      }


      #region Windows-Events

      /// <summary>
      /// Routes the window's messages to the handlers below. The numeric case takes an area id in
      /// lParam, shows that area's name in the combo and replays a click so the combo's click
      /// handling reloads the data.
      /// </summary>
      private void frmFMBZuordnung_WindowActions(object sender, WindowActionsEventArgs e)
      {
         switch (e.ActionType)
         {
            case UMSG.Create:
               this.frmFMBZuordnung_OnUMSG_Create(sender, e);
               break;

            case Sys.SAM_CreateComplete:
               this.frmFMBZuordnung_OnSAM_CreateComplete(sender, e);
               break;

            case UMSG.Destroy:
               this.frmFMBZuordnung_OnUMSG_Destroy(sender, e);
               break;

            case 16687:
               cmbBereich.Text = GetBereichStrX(Sys.lParam);
               cmbBereich.SendMessage(Sys.SAM_Click, 0, 0);
               break;
         }
      }

      /// <summary>
      /// Registers the window with CiFenster before forwarding Create to the class handler, and
      /// starts with an empty nMandanten list.
      /// </summary>
      private void frmFMBZuordnung_OnUMSG_Create(object sender, WindowActionsEventArgs e)
      {
         e.Handled = true;

         General.Var.Statics.CiFenster.Create(14, this, SalWindowHandle.Null);

         Sal.SendClassMessage(UMSG.Create, Sys.wParam, Sys.lParam);

         nMandanten.Clear();
      }


      /// <summary>
      /// Prepares the form after creation. Every failure destroys the window and sets e.Return to
      /// false so creation is reported as failed.
      /// </summary>
      private void frmFMBZuordnung_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
      {
         e.Handled = true;

         Var.Statics.gsSqlString = @"SELECT c_name
FROM cif_bereich_kopf
WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + @"
" + @"ORDER BY i_bereich_id";
         // The combo is populated straight from this prepared SELECT of area names in id order.
         if (!Var.Statics.ghSqlGlobal.Prepare(Var.Statics.gsSqlString))
         {
            Basis.Int.MessageStop(Basis.Int.NLSTranslate("Die Bereichsliste kann nicht gefüllt werden."));

            this.DestroyWindow();
            e.Return = false;
            return;
         }
         if (!cmbBereich.PopulateList(Var.Statics.ghSqlGlobal, ""))
         {
            General.Int.FiBeep(Basis.Int.NLSTranslate("Die Bereichsliste kann nicht gefüllt werden."));

            this.DestroyWindow();
            e.Return = false;
            return;
         }
         // The read transaction is committed before the optional INSERT below is run on the same
         // handle.
         Basis.Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal);
         // Bereichsliste um Master erweitern falls noch nicht vorhanden
         if (Var.Statics.gbOhneFibu == 2)
         {
            // The translated name is both the combo entry to look for and the c_name stored with
            // area id 0.
            sDummy = Basis.Int.NLSTranslate("Zentralmandant");

            if (Vis.ListFindString(cmbBereich, -1, sDummy) == -1)
            {
               // insert
               Var.Statics.gsSqlString = @"INSERT INTO cif_bereich_kopf (i_firm_refid, i_bereich_id, c_name, c_beschreibung, i_master)
VALUES (" + Var.Statics.gsFirmRefID + @", 0, '" + Basis.Int.SqlFormatString(sDummy) + @"', '" + Basis.Int.SqlFormatString(Var.Statics.gsFirmaMandantenname) + @"', " + Var.Statics.gsFirmRefID + @")";

               if (Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString) && Basis.Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal))
               {
                  // The master entry is inserted at list position 0, so it comes first in the
                  // combo.
                  cmbBereich.InsertListItem(0, sDummy);
               }
               else
               {
                  this.DestroyWindow();
                  e.Return = false;
                  return;
               }
            }
         }
         Var.Statics.gsSqlString = @"CONNECT";
         if (!General.Int.FiConnect(ref hSqlBereichInfo))
         {
            this.DestroyWindow();
            e.Return = false;
            return;
         }
         // This statement is only prepared here. The :cmbBereich bind reads the combo text when it
         // is later executed, which keeps it ready for repeated lookups of the selected area's id,
         // name and description.
         Var.Statics.gsSqlString = @"SELECT i_bereich_id, c_name, c_beschreibung
FROM cif_bereich_kopf
WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + @"
" + @"AND c_name = :cmbBereich
" + @"INTO :nBereich, :sBereichName, :sBereichBeschr";
         if (!hSqlBereichInfo.Prepare(Var.Statics.gsSqlString))
         {
            this.DestroyWindow();
            e.Return = false;
            return;
         }
         // hSqlMandanten gets its own connection, kept open for the life of the form.
         Var.Statics.gsSqlString = @"CONNECT";
         if (!General.Int.FiConnect(ref hSqlMandanten))
         {
            this.DestroyWindow();
            e.Return = false;
            return;
         }
         // nBereich is reset so the click below always treats the area as newly selected.
         nBereich = SalNumber.Null;
         cmbBereich.Text = GetBereichStrX(nPar_MandBereich);
         // When nPar_MandBereich names no known area, the first combo entry is chosen and its id
         // is written back to nPar_MandBereich.
         if (cmbBereich.Text == "")
         {
            cmbBereich.SetListSelectedIndex(0);
            nPar_MandBereich = GetBereichIDStrX(cmbBereich.Text).ToNumber();
         }
         // The simulated click loads the data for the chosen area the same way a user selection
         // would.
         cmbBereich.SendMessage(Sys.SAM_Click, 0, 0);

         // The list of selected companies is built here, together with a separate copy named as
         // its origin.
         erzeuge_Mandanten_Liste(Mandanten_ausgewählt, Mandanten_ausgewählt_Ursprung);

         pbSave.SetDefaultButton();
         pbEsc.SetText(Basis.Int.NLSTranslate("Schli&eßen"));
         bMandAdded = 0;

         Setze_IC_Peko_Spalten();

         // The selection buttons are both disabled and hidden, so keyboard access to them is also
         // blocked.
         pbSelection.DisableWindow();
         pbClearSelection.DisableWindow();
         pbSelection.HideWindow();
         pbClearSelection.HideWindow();

         cmbBereich.SetFocus();

         tblMandanten_verfügbar.SetTableFlags(4096, false);
         tblMandanten_ausgewählt.SetTableFlags(4096, false);

         tblMandanten_ausgewählt.cnMandant.SetColumnFlags(67108864, false);
         tblMandanten_ausgewählt.csFirmenname.SetColumnFlags(67108864, false);
         tblMandanten_ausgewählt.csKontenrahmen.SetColumnFlags(67108864, false);
         tblMandanten_ausgewählt.csTyp.SetColumnFlags(67108864, false);
         tblMandanten_ausgewählt.dtEintrittsdatum.SetColumnFlags(67108864, false);
         tblMandanten_ausgewählt.dtAustrittsdatum.SetColumnFlags(67108864, false);
         tblMandanten_ausgewählt.cnIC_Debitor.SetColumnFlags(67108864, false);
         tblMandanten_ausgewählt.cnIC_Kreditor.SetColumnFlags(67108864, false);

         // The window is shown only after all loading has succeeded, so a failed setup never
         // appears on screen.
         Setpbsave_und_pbcheck(false);
         this.ShowWindow();
      }
      #endregion Windows-Events
   }
}

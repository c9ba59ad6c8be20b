/*
 * Runs the buttons and the area tree of the window that assigns companies to a company area. Add
 * and remove move entries between the available and selected lists. Check and save validate and
 * store the assignment. F8 and F9 open the creditor and debtor account windows and receive a
 * chosen account back. The lists Mandanten_ausgewählt, Mandanten_verfügbar and Bereiche_verfügbar
 * are shared state, and each change is mirrored into its table through Übertrage_auf_Tabelle.
 * Every click handler first checks right 14 on CiFenster. Any change clears the save and check
 * state, so a successful check must come before a save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.XSal;
using C1.Win.C1Ribbon;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;

namespace Pelsaria.PelsaLin.Chefinfo 
{ 
  
  public partial class frmFMBZuordnung  {
  
    /// <summary>
    /// Moves each selected available area into the selected companies. It loads all companies of
    /// those areas with one SQL query and rejects the whole step if any of them is already in the
    /// structure. Rows selected with area numbers 3 and 7 build "3, 7, ", which is trimmed to "3,
    /// 7" for the IN clause.
    /// </summary>
    private void pbAddBereich_OnSAM_Click(object sender, WindowActionsEventArgs e) {
       // Collects the selected area numbers as a comma-separated list for the IN clause of the
       // query.
       String sin = ""; 
       fcFiCif_KopfMandant mandant = new fcFiCif_KopfMandant(); 
       List<fcFiCif_KopfMandant> list = new List<fcFiCif_KopfMandant>(); 

      e.Handled = true;

      // Without right 14 the click ends with false and shows no message.
      if (!General.Var.Statics.CiFenster.Recht((SalNumber)14)) {
        e.Return = (SalNumber)(false); return;
      };
      if( (Boolean)eq(nBereich, Null)) {
        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate((SalString)("Wählen Sie zuerst einen Mandantenbereich aus."))); return;
      };
      // When gbOhneFibu equals 2, the assignment may only change if CheckSingleUser on ghSqlFind
      // succeeds.
      if( (Boolean)((Boolean)eq(Basis.Var.Statics.gbOhneFibu, (SalNumber)(2))) && (Boolean)(Not(Int.CheckSingleUser(Basis.Var.Statics.ghSqlFind)))) {
        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate((SalString)("Es kann keine Zuordnung in einem Mandantenbereich geändert werden, solange noch andere Benutzer auf der Datenbank aktiv sind."))); return;
      };
      if( (Boolean)Not(tblBereiche_verfügbar.IsAnyRowSelected())) {
        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate((SalString)("Wählen Sie zuerst einen Mandantenbereich aus."))); return;
      };
      // The loop below reads selektierte_Zeilen, and each index is used as a position in
      // Bereiche_verfügbar, so the table rows must stay in the same order as the list.
      Get_selektierte_Zeilen(tblBereiche_verfügbar, Bereiche_verfügbar);
      foreach( Selektierte_Zeile zeile in selektierte_Zeilen) {
        sin = sin + ((fcGlobal_Mandant)Bereiche_verfügbar[(int)GetInt(zeile.index)]).nMandant.ToString() + (SalString)(", ");
        // The entry is only flagged here; Lösche_aus_Liste further down acts on the flags, so an
        // abort must clear them again.
        Bereiche_verfügbar[(int)GetInt(zeile.index)].blöschen = true;
      };
      
// Entfernt alle Kommata und Leerzeichen vom Anfang und vom Ende der Zeichenfolge
sin = sin.Trim(new Char[] {(Char)(' '), (Char)(',')});
      
// Erstelle die Where-Clause eines Sql-Statements für die Mandanten der ausgewählten Bereiche.
Basis.Var.Statics.gsSqlString = "WHERE \r\n " +
  
" bm.i_firm_refid = " + Basis.Var.Statics.gsFirmRefID.ToNumber().ToString((SalNumber)(0)) + " AND \r\n" + 
  
" bm.i_bereich_id IN(" + sin + ") AND \r\n " + 
  
" bm.i_firmno = fd.i_firm_refid AND \r\n" + 
  
" bm.i_firmno = fw.i_firm_refid AND \r\n" + 
  
" bk.i_firm_refid = bm.i_firm_refid AND bk.i_bereich_id = bm.i_bereich_id \r\n " + 
  
"ORDER BY bm.i_bereich_id, bm.i_firmno \r\n";
      
// Vollständiges Sql-Statement für die Mandanten der ausgewählten Bereiche zusammensetzen.
Basis.Var.Statics.gsSqlString = mandant.Select() + mandant.From() + Basis.Var.Statics.gsSqlString + mandant.Into();
      
// Die übergebene Liste mit übergebenem Sql-Handle laden.
Fülle_Tabelle(null, list, hSqlBereichsMand);
      
// Überprüfe ob alle Mandanten aus einem ausgewählten Bereich noch nicht existieren in der
// Mandantenstruktur.
if( (Boolean)Not(Validiere_Übertragung(list, ref mandant))) {
        // Clears the flag on every available area so that an aborted transfer leaves the list as
        // it was before the click.
        Bereiche_verfügbar.ForEach(x => x.blöschen = false);
        // Validiere_Übertragung returned the conflicting company through the ref parameter, and
        // its company and area numbers fill ##1 and ##2.
        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate((SalString)("Der Mandant ##1 ist in der Struktur bereits vorhanden. Der gewählte Bereich ##2 kann nicht in die Struktur aufgenommen werden.\r\nDer Vorgang wurde abgebrochen. "), ((fcGlobal_Mandant)mandant).nMandant, mandant.nBereich)); return;
};
      
// Füge alle Mandanten aus einem ausgewählten Bereich in die Liste 'Mandanten_ausgewählt'
foreach( fcFiCif_KopfMandant hmand in list) {
        // The area number is taken from nBereichid before the entry is copied, so the copy carries
        // it in nBereich.
        hmand.nBereich = hmand.nBereichid;
  // Only when the global company is the master is bZSV set to the number in gsFirmRefID.
  if( (Boolean)Basis.Var.Statics.GlobalMandant.IsMaster()) {
          hmand.bZSV = Basis.Var.Statics.gsFirmRefID.ToNumber();
  };
        // A fresh object for each loaded company keeps the entries apart; reusing one instance
        // would put the same object into the list several times.
        mandant = new fcFiCif_KopfMandant();
        mandant.Übergabe(hmand);
        mandant.sManipulator = Basis.Var.Statics.gsFibuBenutzer;
        mandant.dtManipulation = (SalDateTime)(SalDateTime.Current);
        mandant.sCreator = Basis.Var.Statics.gsFibuBenutzer;
        mandant.dtCreation = (SalDateTime)(SalDateTime.Current);
        Mandanten_ausgewählt.Add(mandant);
        // The available company with the same company number is looked up. When none matches, the
        // index is -1 and the check below leaves Mandanten_verfügbar untouched.
        SalNumber lng = (SalNumber)(Mandanten_verfügbar.IndexOf(Mandanten_verfügbar.Find((fcFiCif_KopfMandant x)=>
        {
                return (((fcGlobal_Mandant)(x)).nMandant == ((fcGlobal_Mandant)(mandant)).nMandant);
        })));
  if( (Boolean)GE(lng, Basis.Int.CreateValue(0))) {
          Mandanten_verfügbar[(int)GetInt(lng)].blöschen = true;
  };
};
      
Get_untergordnete_Struktur();
      
// tblMandanten_ausgewählt aktualisieren und anzeigen.
Übertrage_auf_Tabelle(tblMandanten_ausgewählt, Mandanten_ausgewählt);
      
// Lösche die Bereiche und Mandanten aus den globalen Listen.
Lösche_aus_Liste(Bereiche_verfügbar);
Lösche_aus_Liste(Mandanten_verfügbar);
      
// tblBereiche_verfügbar und tblMandanten_verfügbar aktualisieren und anzeigen.
Übertrage_auf_Tabelle(tblBereiche_verfügbar, Bereiche_verfügbar);
Übertrage_auf_Tabelle(tblMandanten_verfügbar, Mandanten_verfügbar);
// Passing false resets the save and check state; only a successful check in pbCheckIt sets it to
// true again.
Setpbsave_und_pbcheck(false);
    }
    
    /// <summary>
    /// Routes the create message and message 16788 to their handlers; all other actions pass
    /// through unhandled.
    /// </summary>
    private void tv_WindowActions(object sender, WindowActionsEventArgs e)
    {
        switch (e.ActionType) 
        {
          //# Message: OnSAM_Create
          case Sys.SAM_Create:
            
            tv_OnSAM_Create(sender, e);
            
            break;
          //# Message: PMFi_FillList
          case 16788:
            
            tv_OnPMFi_FillList(sender, e);
            
            break;
        }
    }
    
    private void tv_OnSAM_Create(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // Passes the create message on to the class default with the original wParam and lParam.
      Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);
    }
    
    /// <summary>
    /// When wParam is nonzero, rebuilds the area tree from nMandanten. Areas become top-level nodes
    /// with their companies loaded beneath them, and other items become single nodes. Whatever
    /// wParam is, it then sets the escape text to cancel, resets save and check, and sends the same
    /// message to lbMandanten and lbMBereiche so they refill as well.
    /// </summary>
    private void tv_OnPMFi_FillList(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
     if( (Boolean)Sys.wParam) {
      General.Var.Statics.FiHinweis.Oben((SalString)(Basis.Int.NLSTranslate((SalString)("Laden des Bereichs")) + (SalString)(" ") + sBereichName));
      lbMandantenImBereich.sHeader = sBereichName;
      lbMandantenImBereich.SetText(lbMandantenImBereich.GetRoot(), sBereichName);
      
      // alle Einträge im Tree-Objekt löschen
      nCnt = (SalNumber)(0);
      lbMandantenImBereich.Tree.Clear();
      
      // Walks nMandanten by index; each item delivers its number and whether it is an area through
      // the ref parameters.
      while ( (Boolean)LT(nCnt, nMandanten.ItemCount())) {
        nMandanten.Item(nCnt, ref nFirmNo, ref bIsBereich);
        General.Var.Statics.FiHinweis.Text((SalString)(Basis.Int.StringIFF(bIsBereich, Basis.Int.NLSTranslate((SalString)("Bereich")), Basis.Int.NLSTranslate((SalString)("Mandant"))) + (SalString)(" ") + nFirmNo.ToString((SalNumber)(0))));
        if( (Boolean)bIsBereich) {
          // Caption des Eintrags lesen
          if( (Boolean)Not(GetBezeichnung(nFirmNo, bIsBereich, ref sFirmName1))) {
            // The progress display is closed before the early return so it does not stay open
            // after a failure.
            General.Var.Statics.FiHinweis.Ende();
            e.Return = (SalNumber)(false); return;
          };
          // The parent -1 adds a top-level node, and the returned node is kept as the parent for
          // LoadMandanten. The number picture pads to three digits, so area 5 shows as "005"
          // followed by the name.
          nLastParent = (SalNumber)(lbMandantenImBereich.Tree.Add((SalNumber)(-1), (SalNumber)(1), (SalString)(nFirmNo.ToString((SalString)("#000   ")) + sFirmName1)));
          // Alle Mandanten zum Tree hinzufügen
          if( (Boolean)Not(LoadMandanten(lbMandantenImBereich.Tree, nFirmNo, nLastParent, (SalNumber)(0)))) {
            // A failed load only reports the problem; the loop goes on with the next item.
            Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate((SalString)("Die Mandanten des Bereichs ##1 konnten nicht vollständig geladen werden")), sFirmName1));
          };
        }
        else {
          // Mandanten ohne Bereich hinzufügen
          if( (Boolean)Not(hSqlBereichsMand.Execute())) {
            General.Var.Statics.FiHinweis.Ende();
            e.Return = (SalNumber)(false); return;
          };
          // The node is added only when the fetch result ANDed with gnSqlFetch gives 0, using
          // sFirmName1 and sFirmName2 as they stand after the fetch.
          if( (Boolean)eq((SalNumber)(hSqlBereichsMand.FetchNext(ref Basis.Var.Statics.gnSqlFetch) & Basis.Var.Statics.gnSqlFetch), (SalNumber)(0))) {
            lbMandantenImBereich.Tree.Add((SalNumber)(-1), (SalNumber)(0), (SalString)(nFirmNo.ToString((SalString)("#000   ")) + sFirmName1 + (SalString)(" ") + sFirmName2));
          };
        };
        nCnt = (SalNumber)(nCnt + (SalNumber)(1));
      };
      General.Var.Statics.FiHinweis.Ende();
      // Message 5124 is sent to the tree once all nodes exist.
      lbMandantenImBereich.SendMessage((SalNumber)(5124), (SalNumber)(0), (SalNumber)(0));
    };
      pbEsc.SetText(Basis.Int.NLSTranslate((SalString)("&abbrechen")));
      Setpbsave_und_pbcheck(false);

      // The refill message is passed on even when wParam was zero and the tree was left unchanged.
      lbMandanten.SendMessage((SalNumber)(16788), (SalNumber)(0), (SalNumber)(0));
      lbMBereiche.SendMessage((SalNumber)(16788), (SalNumber)(0), (SalNumber)(0));
    }
    
    private void pbRemove_WindowActions(object sender, WindowActionsEventArgs e)
    {
        switch (e.ActionType) 
        {
          //# Message: OnSAM_Create
          case Sys.SAM_Create:
            
            pbRemove_OnSAM_Create(sender, e);
            
            break;
          //# Message: OnSAM_Click
          case Sys.SAM_Click:
            
            pbRemove_OnSAM_Click(sender, e);
            
            break;
        }
    }
    
    private void pbRemove_OnSAM_Create(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

      // Without right 14 the button is hidden, so its click handler is not reachable by mouse.
      if (!General.Var.Statics.CiFenster.Recht((SalNumber)14)) {
        pbRemove.HideWindow();
      };
    }
    /// <summary>
    /// Moves the selected companies back to the available side. It stops at the first selected
    /// entry that is the master company or that sits deeper than level 1. Every other selected
    /// entry loses its bZSV value before the rows are moved.
    /// </summary>
    private void pbRemove_OnSAM_Click(object sender, WindowActionsEventArgs e) {

      e.Handled = true;

      if (!General.Var.Statics.CiFenster.Recht((SalNumber)14)) {
        e.Return = (SalNumber)(false); return;
      };
      if( (Boolean)eq(nBereich, Null)) {
        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate((SalString)("Wählen Sie zuerst einen Mandantenbereich aus."))); return;
      };
      if( (Boolean)Not(tblMandanten_ausgewählt.IsAnyRowSelected())) {
        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate((SalString)("Wählen Sie zuerst einen Mandanten oder einen Mandantenbereich aus."))); return;
      };
      if( (Boolean)((Boolean)eq(Basis.Var.Statics.gbOhneFibu, (SalNumber)(2))) && (Boolean)(Not(Int.CheckSingleUser(Basis.Var.Statics.ghSqlFind)))) {
        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate((SalString)("Es kann keine Zuordnung in einem Mandantenbereich geändert werden, solange noch andere Benutzer auf der Datenbank aktiv sind."))); return;
      };
      Get_selektierte_Zeilen(tblMandanten_ausgewählt, Mandanten_ausgewählt);
      foreach( Selektierte_Zeile zeile in selektierte_Zeilen) {
        // Master kann nicht entfernt werden.
  if( (Boolean)eq(((fcGlobal_Mandant)Mandanten_ausgewählt[(int)GetInt(zeile.index)]).nMandant, Basis.Var.Statics.gsFirmRefID.ToNumber())) {
          e.Return = (SalNumber)(false); return;
  };
  // Entries with nEbene above 1 come from subordinate areas and cannot be removed here.
  if( (Boolean)GT(Mandanten_ausgewählt[(int)GetInt(zeile.index)].nEbene, (SalNumber)(1))) {
          e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate((SalString)("Mandanten oder Bereiche untergeordneter Mandantenbereiche können nicht bearbeitet werden."))); return;
  };
        Mandanten_ausgewählt[(int)GetInt(zeile.index)].bZSV = (SalNumber)(0);
      };
        // Companies are moved to the available list first; Verschiebe_Bereiche then works on the
        // same selected list and the available areas.
        Verschiebe_Tabellenzeilen(Mandanten_ausgewählt, Mandanten_verfügbar, tblMandanten_ausgewählt, tblMandanten_verfügbar);
        Verschiebe_Bereiche(Mandanten_ausgewählt, Bereiche_verfügbar, tblMandanten_ausgewählt, tblBereiche_verfügbar);
    }
    
    private void pbCheckIt_WindowActions(object sender, WindowActionsEventArgs e)
    {
        switch (e.ActionType) 
        {
          //# Message: OnSAM_Create
          case Sys.SAM_Create:
            
            pbCheckIt_OnSAM_Create(sender, e);
            
            break;
          //# Message: OnSAM_Click
          case Sys.SAM_Click:
            
            pbCheckIt_OnSAM_Click(sender, e);
            
            break;
        }
    }
    
    private void pbCheckIt_OnSAM_Create(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
     if( (Boolean)Not(General.Var.Statics.CiFenster.Recht((SalNumber)14))) {
      pbCheckIt.HideWindow();
    };
    }
    
    private void pbCheckIt_OnSAM_Click(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;

     if( (Boolean)Not(General.Var.Statics.CiFenster.Recht((SalNumber)14))) {
      e.Return = (SalNumber)(false); return;
    };
      // Kann der Bereich gespeichert werden?
      if( (Boolean)CheckMandBereich(nBereich)) {
        Setpbsave_und_pbcheck(true);
        // Bereich gleich speichern?
        if( (Boolean)Basis.Int.GlobalFrage(Basis.Int.NLSTranslate((SalString)("Die Prüfung war erfolgreich. Soll der Bereich gleich gespeichert werden?")))) {
          Setpbsave_und_pbcheck(true);
          // Saving is triggered as a click on pbSave, so it passes through the same right and
          // validation steps as a manual save.
          pbSave.SendMessage(Sys.SAM_Click, (SalNumber)(0), (SalNumber)(0));
        };
        e.Return = (SalNumber)(true); return;
      }
      else {
        e.Return = (SalNumber)(false); return;
      };
    }
    
    private void pbSave_WindowActions(object sender, WindowActionsEventArgs e)
    {
        switch (e.ActionType) 
        {
          //# Message: OnSAM_Create
          case Sys.SAM_Create:
            
            pbSave_OnSAM_Create(sender, e);
            
            break;
          //# Message: OnSAM_Click
          case Sys.SAM_Click:
            
            pbSave_OnSAM_Click(sender, e);
            
            break;
        }
    }
    
    private void pbSave_OnSAM_Create(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
     if( (Boolean)Not(General.Var.Statics.CiFenster.Recht((SalNumber)14))) {
      pbSave.HideWindow();
    };
    }
    /// <summary>
    /// Saves in this order: right, date validation, IC structure validation, Save_n, and finally
    /// reinitialising the global company. The IC validation runs only for a master with
    /// consolidation and an area number below 1. A failure after Save_n rolls back ghSqlGlobal.
    /// </summary>
    private void pbSave_OnSAM_Click(object sender, WindowActionsEventArgs e) {
       SalNumber val = (SalNumber)(0); 

      e.Handled = true;

      if (!General.Var.Statics.CiFenster.Recht((SalNumber)14)) {
        e.Return = (SalNumber)(false); return;
      };
      if( (Boolean)Not(validiere_Datumsangaben())) {
        e.Return = (SalNumber)(false); return;
      };
     if( (Boolean)Basis.Var.Statics.GlobalMandant.IsMasterandKons() && (Boolean)LT(nBereich, (SalNumber)(1))) {
        // When Validate_List fails with an empty Fehlerstatus, the save ends with false and no
        // dialog.
        IC_Struktur.Init();
             if (!IC_Struktur.Validate_List(Mandanten_ausgewählt)) {
                     if( (Boolean)eq(IC_Struktur.Fehlerstatus, (SalString)(""))) {
                        e.Return = (SalNumber)(false); return;
                     }
                     else {
                   // Shows a three-button dialog with Fehlerstatus. Answer 1 falls through to the
                   // IC account check and the save, answer 2 resets the IC accounts, and answer 3
                   // or any other value cancels.
                   switch ((int)Basis.Int.XSalDialogueBox(IC_Struktur.Fehlerstatus + (SalString)("\r\n" +
                   "Möchten Sie die Änderungen wie eingegeben übernehmen?"), Basis.Var.Statics.PRODUKT_Name, 
                              (SalString)("Ja;zurücksetzen;abbrechen"), (SalNumber)(3), (SalNumber)(32), 
                              (SalString)(Null), ref val)) {
                     // Sollen die Änderungen dennoch übernommen werden
                     case 1:
                        break;
                     // alle eventl. geänderten Zuordnungen wieder auf den Orginalstand, hier ZSV, ist keine Zuordnung möglich
                     // ergo nur ICD und ICK rücksetzen setzen 
                     case 2:
                        // Clears the IC debtor and creditor of every selected company;
                        // Hole_IC_Pekos then reloads them, and the save is not performed.
                        foreach( fcFiCif_KopfMandant mand in Mandanten_ausgewählt) {
                            mand.n_IC_Debitor = (SalNumber)(Null);
                            mand.n_IC_Kreditor = (SalNumber)(Null);
                        };
                        // Zurüksetzen kann nur aus dem Orginalstand erfolgen
                        IC_Struktur.Hole_IC_Pekos(Mandanten_ausgewählt);
                        // hier wird der Tabellenstand wieder auf den Orginalstand gebracht
                        Übertrage_auf_Tabelle(tblMandanten_ausgewählt, Mandanten_ausgewählt);
                        e.Return = (SalNumber)(false); return;
                     // Abbrechen
                     case 3:
                     default:
                        e.Return = (SalNumber)(false); return;
                   }
                  } 
              }
              // After the list check passes, or the user keeps the input, the IC accounts must
              // pass Validiere_IC_Pekos as well.
              IC_Struktur.Init(Mandanten_ausgewählt);
              if( (Boolean)Not(IC_Struktur.Validiere_IC_Pekos())) {
                  e.Return = (SalNumber)(false); return;
              } 
           }
           // hier das Speichern des Bereiches aufrufen 
           if( (Boolean)Save_n()) {
    // Mandant nach Speichern als nicht zugefügt markieren
    bMandAdded = (SalNumber)(0);
    Setpbsave_und_pbcheck(false);
    // The escape button now reads close instead of cancel, which changes how pbEsc_OnSAM_Click
    // reacts.
    pbEsc.SetText(Basis.Int.NLSTranslate((SalString)("Schli&eßen")));
    Basis.Int.MessageInfo(Basis.Int.NLSTranslate((SalString)("Der Mandantenbereich wurde erfolgreich gespeichert.")));
    // On success, the changed flags are cleared and erzeuge_Mandanten_Liste builds
    // Mandanten_ausgewählt_Ursprung from the saved list.
    if( (Boolean)Basis.Var.Statics.GlobalMandant.Init(Basis.Var.Statics.ghSqlGlobal, (SalNumber)(Null), (SalString)(Null), (SalNumber)(Null), (SalNumber)(Null))) {
        e.Return = (SalNumber)(true);
        foreach( fcFiCif_KopfMandant mand in Mandanten_ausgewählt) {
            mand.bgeändert = false;
        };
        Übertrage_auf_Tabelle(tblMandanten_ausgewählt, Mandanten_ausgewählt);
        erzeuge_Mandanten_Liste(Mandanten_ausgewählt, Mandanten_ausgewählt_Ursprung);
        return;
      }
      else {
       // A failed reinitialisation rolls back ghSqlGlobal even though Save_n has already
       // succeeded.
       Basis.Int.GlobalSqlRollback(Basis.Var.Statics.ghSqlGlobal);
       e.Return = (SalNumber)(Basis.Int.MessageStop(Basis.Int.NLSTranslate((SalString)("Fehler bei der Initialisierung des Mandantenbereiches.\r\nBitte starten Sie das Programm neu.")))); return;
      };
    }
    else {
     Basis.Int.GlobalSqlRollback(Basis.Var.Statics.ghSqlGlobal);
     e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate((SalString)("Der Mandantenbereich kann nicht gespeichert werden."))); return;
    };
    }
    
    private void pbEsc_WindowActions(object sender, WindowActionsEventArgs e)
    {
        switch (e.ActionType) 
        {
          //# Message: OnSAM_Click
          case Sys.SAM_Click:
            
            pbEsc_OnSAM_Click(sender, e);
            
            break;
        }
    }
    
    private void pbEsc_OnSAM_Click(object sender, WindowActionsEventArgs e)
    {
      e.Handled = true;
      // Both texts go through StrPrepareButtonTextToCompare so they are compared in the same form.
      // While the button reads cancel, the click is sent to cmbBereich instead of closing the
      // window.
      if( (Boolean)eq(Basis.Int.StrPrepareButtonTextToCompare((SalString)((Control)pbEsc).Text), Basis.Int.StrPrepareButtonTextToCompare(Basis.Int.NLSTranslate((SalString)("&abbrechen"))))) {
        e.Return = (SalNumber)(cmbBereich.SendMessage(Sys.SAM_Click, (SalNumber)(0), (SalNumber)(0))); return;
      };
     Sal.SendClassMessage(Sys.SAM_Click, Sys.wParam, Sys.lParam);
    }
    
    private void pbF8_WindowActions(object sender, WindowActionsEventArgs e)
    {
        switch (e.ActionType) 
        {
          //# Message: OnSAM_Click
          case Sys.SAM_Click:
          // Message 16697 is handled the same way as a click.
          case 16697:
            
            pbF8_PM_F8(sender, e);
            
            break;
          //# Message: OnPM_Hallo
          case PM.Hallo:
            
            pbF8_Hallo(sender, e);
            
            break;
        }
    }
    
    private void pbF8_PM_F8(object sender, WindowActionsEventArgs e) {
            e.Handled = true;

          // Acts only when the table's context row is a valid position in Mandanten_ausgewählt,
          // from 0 to Count - 1.
          if( (Boolean)((Boolean)GE(tblMandanten_ausgewählt.GetContextRow(), (SalNumber)(0))) && 
              (Boolean)LT(tblMandanten_ausgewählt.GetContextRow(), Mandanten_ausgewählt.Count())) {
        Sal.WaitCursor((SalBoolean)(true));
        // An open creditor window is shown again. Otherwise a new one is created under the MDI
        // frame, with pbF8 recorded as the caller, and its handle is kept for later clicks.
        if ((Boolean)Vis.WinIsWindow(hWndKreditorenkartei)) {
          Basis.Int.ZeigeFenster((SalWindowHandle)(hWndKreditorenkartei), (SalWindowHandle)((Control)pbF8));
        }
        else {
          iWindow.hWndAufrufer = (SalWindowHandle)((Control)pbF8);
          hWndKreditorenkartei = (SalWindowHandle)(tblFiKont_Kreditor.CreateWindow((Control)(Sys.hWndMDI), iWindow, (SalString)("")));
        };
      }
      else {
        e.Return = (SalNumber)(false); return;
      };
    }
    
    /// <summary>
    /// Takes the chosen creditor account from lParam. Any selected company already holding that IC
    /// creditor, including the current one, blocks it. With lParam 70001 and another company
    /// already holding 70001, only the message is shown.
    /// </summary>
    private void pbF8_Hallo(object sender, WindowActionsEventArgs e) {
       SalNumber row; 
       SalBoolean ok = (SalBoolean)(true); 

      e.Handled = true;

      pbF8.GetParent().BringWindowToTop( );
      // prüfen ob überhaupt noch ein personenkonto aktuell zugeordnet ist
      foreach( fcFiCif_KopfMandant mand in Mandanten_ausgewählt) {
          if( (Boolean)eq(mand.n_IC_Kreditor, Sys.lParam)) {
              ok = (SalBoolean)(false);
              break;
      }
      };
      if( (Boolean)ok) {
          tblMandanten_ausgewählt.cnIC_Kreditor.Number = (SalNumber)(Sys.lParam);
      // The list entry is located by the company number shown in the table, not by the row
      // position.
      row = (SalNumber)(Mandanten_ausgewählt.IndexOf(Mandanten_ausgewählt.Find((fcFiCif_KopfMandant x)=>
        {
                return (((fcGlobal_Mandant)(x)).nMandant == tblMandanten_ausgewählt.cnMandant.Number);
        })));
      Mandanten_ausgewählt[(int)GetInt(row)].n_IC_Kreditor = (SalNumber)(Sys.lParam);
      }
      else {
          Basis.Int.MessageCancel(Basis.Int.NLSTranslate((SalString)("Das IC-Personenkonto ist bereits einem anderen Mandanten zugeordnet.")));
      };
    }
    
    private void pbF9_WindowActions(object sender, WindowActionsEventArgs e)
    {
        switch (e.ActionType) 
        {
          //# Message: OnSAM_Click
          case Sys.SAM_Click:
          // Message 16698 is handled the same way as a click.
          case 16698:
            
            pbF9_PM_F9(sender, e);
            
            break;
          //# Message: OnPM_Hallo
          case PM.Hallo:
            
            pbF9_Hallo(sender, e);
            
            break;
        }
    }
    
    private void pbF9_PM_F9(object sender, WindowActionsEventArgs e) {
            e.Handled = true;

          if( (Boolean)((Boolean)GE(tblMandanten_ausgewählt.GetContextRow(), (SalNumber)(0))) && 
              (Boolean)LT(tblMandanten_ausgewählt.GetContextRow(), Mandanten_ausgewählt.Count())) {
        Sal.WaitCursor((SalBoolean)(true));
        // An open debtor window is shown again. Otherwise a new one is created with pbF9 as the
        // caller, and its handle is kept.
        if ((Boolean)Vis.WinIsWindow(hWndDebitorenkartei)) {
          Basis.Int.ZeigeFenster((SalWindowHandle)(hWndDebitorenkartei), (SalWindowHandle)((Control)pbF9));
        }
        else {
          iWindow.hWndAufrufer = (SalWindowHandle)((Control)pbF9);
          hWndDebitorenkartei = (SalWindowHandle)(tblFiKont_Debitor.CreateWindow((Control)(Sys.hWndMDI), iWindow, (SalString)("")));
        };
      }
      else {
        e.Return = (SalNumber)(false); return;
      };
    }
    
    /// <summary>
    /// Writes the debtor account from lParam into the table column and into the list entry at the
    /// context row, so the table rows must match the list order.
    /// </summary>
    private void pbF9_Hallo1(object sender, WindowActionsEventArgs e) {
      e.Handled = true;

      pbF9.GetParent().BringWindowToTop( );
      tblMandanten_ausgewählt.cnIC_Debitor.Number = (SalNumber)(Sys.lParam);
      Mandanten_ausgewählt[(int)GetInt(tblMandanten_ausgewählt.GetContextRow())].n_IC_Debitor = (SalNumber)(Sys.lParam);
    }
    
        
  } //#endof class frmFMBZuordnung 
  
  
} //#endof namespace Pelsaria.PelsaLin.Chefinfo 

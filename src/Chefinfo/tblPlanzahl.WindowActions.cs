/*
 * Handles the window messages of the plan-figure table and builds its report output.
 * tblPlanzahl_WindowActions sends each incoming message type to one handler. Creation restores the
 * saved look and columns, sets the caption according to bPar_Planzahlen and then passes
 * UMSG_Create on to the class; closing saves the look and columns back to the "Chefinfo" profile.
 * DefMRT builds the empty report table, SetMRT appends one row per call from the account fields
 * and the naMonat array, and MRTAusgabe hands the filled table to General.Int.MrtReport, so DefMRT
 * has to run before the other two. bPar_Planzahlen also decides which Cif_Fenster entry is created
 * and which number CiFenster.Destroy receives.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.XSal;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.Chefinfo;
using Pelsaria.PelsaLin.General;
using Pelsaria.PelsaLin.General.Var;
using Pelsaria.PelsaLin.Basis.Helper;

namespace Pelsaria.PelsaLin.Chefinfo
{
   /// <summary>
   /// Erfassen der Planzahlen in den einzelnen Szenarien
   /// </summary>
   public partial class tblPlanzahl : clsCif_tblContextBetrag
   {
      /// <summary>
      /// Lokale RS-Variablen
      /// </summary>
      void DefMRT()
      {
         //Die Planzahlen im aktuellen Szenario
         mrtData = new DataTable("Planzahlen");
         // The table gets sixteen columns: account number and Art as int, the text as string,
         // twelve decimal month values and a decimal row sum. SetMRT writes to these columns by
         // the names GetReportColumnName returns, so a column renamed or removed here makes
         // SetMRT's name indexer throw an ArgumentException.
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Kontonummer), typeof(int));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Bezeichnung), typeof(string));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Art), typeof(int));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert01), typeof(decimal));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert02), typeof(decimal));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert03), typeof(decimal));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert04), typeof(decimal));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert05), typeof(decimal));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert06), typeof(decimal));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert07), typeof(decimal));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert08), typeof(decimal));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert09), typeof(decimal));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert10), typeof(decimal));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert11), typeof(decimal));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert12), typeof(decimal));
         mrtData.Columns.Add(Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Zeilensumme), typeof(decimal));
      }
      void SetMRT()
      {
         // Builds one row on mrtData's schema and appends it. mrtData must already hold the
         // columns from DefMRT, and nothing here clears the table, so each call adds one more row.
         DataRow dr = mrtData.NewRow();
         //Read the monthly amounts into the data row
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Kontonummer)] = cnKontoNr.Number;
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Bezeichnung)] = csText.Text;
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Art)] = -1;
         // Report column WertNN takes naMonat at the absolute index that FiPeriode_GetAbs returns
         // for relative period NN, so the twelve columns follow that call's mapping.
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert01)] = naMonat[General.Int.FiPeriode_GetAbs(1)];
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert02)] = naMonat[General.Int.FiPeriode_GetAbs(2)];
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert03)] = naMonat[General.Int.FiPeriode_GetAbs(3)];
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert04)] = naMonat[General.Int.FiPeriode_GetAbs(4)];
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert05)] = naMonat[General.Int.FiPeriode_GetAbs(5)];
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert06)] = naMonat[General.Int.FiPeriode_GetAbs(6)];
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert07)] = naMonat[General.Int.FiPeriode_GetAbs(7)];
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert08)] = naMonat[General.Int.FiPeriode_GetAbs(8)];
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert09)] = naMonat[General.Int.FiPeriode_GetAbs(9)];
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert10)] = naMonat[General.Int.FiPeriode_GetAbs(10)];
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert11)] = naMonat[General.Int.FiPeriode_GetAbs(11)];
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Wert12)] = naMonat[General.Int.FiPeriode_GetAbs(12)];
         // Example: twelve months of 100 each give a Zeilensumme of 1200.
         dr[Basis.Helper.EnumHelper.GetReportColumnName(MRTPlanzahlen.Zeilensumme)] = naMonat[1] + naMonat[2] + naMonat[3] + naMonat[4] + naMonat[5] + naMonat[6] + naMonat[7] + naMonat[8] + naMonat[9] + naMonat[10] + naMonat[11] + naMonat[12];

         // NewRow only creates a detached row; without Rows.Add it would never reach the report
         // table.
         mrtData.Rows.Add(dr);

      }

      void MRTAusgabe()
      {
         // Everything the report needs travels in one MrtParams: the table filled by SetMRT, plus
         // title, file, period and selection text from RSFibu, and the output kind from Sys.lParam
         // of the current message. Both actions make the account number and the description
         // clickable with the same target string, whose placeholder uses the table name
         // "Planzahlen" set in DefMRT. The headers BezPeriode01..12 use the same FiPeriode_GetAbs
         // mapping as Wert01..12, so each heading matches its column. Names are cut to 15
         // characters, and cbPeriodeKurz selects the short form.
         MrtParams mrtParams = new MrtParams
         {
            parent = Sys.hWndMDI,
            dataList = { mrtData },
            titel = RSFibu.sTitel,
            reportFile = RSFibu.sFile,
            ausgabeArt = Sys.lParam,
            zeitraum = RSFibu.sZeitraum,
            auswahl = RSFibu.sAuswahl,
            mrtAktionList = {
                  new MrtAktion("dKontonummer", "413,{Planzahlen.Kontonummer}", $"{Basis.Int.NLSTranslate(Basis.Int.NLSTranslate("Sachkonto öffnen"))}"),
                  new MrtAktion("dBezeichnung", "413,{Planzahlen.Kontonummer}", $"{Basis.Int.NLSTranslate(Basis.Int.NLSTranslate("Sachkonto öffnen"))}")
                  },
            dms = pbArchiv.i_DMSDruck,
            mrtHeaderEintragList = {
               new MrtHeaderEintrag("BezPeriode01", General.Int.FiPeriode_PeriodenName(General.Int.FiPeriode_GetAbs(1), cbPeriodeKurz.Checked).Left(15)),
               new MrtHeaderEintrag("BezPeriode02", General.Int.FiPeriode_PeriodenName(General.Int.FiPeriode_GetAbs(2), cbPeriodeKurz.Checked).Left(15)),
               new MrtHeaderEintrag("BezPeriode03", General.Int.FiPeriode_PeriodenName(General.Int.FiPeriode_GetAbs(3), cbPeriodeKurz.Checked).Left(15)),
               new MrtHeaderEintrag("BezPeriode04", General.Int.FiPeriode_PeriodenName(General.Int.FiPeriode_GetAbs(4), cbPeriodeKurz.Checked).Left(15)),
               new MrtHeaderEintrag("BezPeriode05", General.Int.FiPeriode_PeriodenName(General.Int.FiPeriode_GetAbs(5), cbPeriodeKurz.Checked).Left(15)),
               new MrtHeaderEintrag("BezPeriode06", General.Int.FiPeriode_PeriodenName(General.Int.FiPeriode_GetAbs(6), cbPeriodeKurz.Checked).Left(15)),
               new MrtHeaderEintrag("BezPeriode07", General.Int.FiPeriode_PeriodenName(General.Int.FiPeriode_GetAbs(7), cbPeriodeKurz.Checked).Left(15)),
               new MrtHeaderEintrag("BezPeriode08", General.Int.FiPeriode_PeriodenName(General.Int.FiPeriode_GetAbs(8), cbPeriodeKurz.Checked).Left(15)),
               new MrtHeaderEintrag("BezPeriode09", General.Int.FiPeriode_PeriodenName(General.Int.FiPeriode_GetAbs(9), cbPeriodeKurz.Checked).Left(15)),
               new MrtHeaderEintrag("BezPeriode10", General.Int.FiPeriode_PeriodenName(General.Int.FiPeriode_GetAbs(10), cbPeriodeKurz.Checked).Left(15)),
               new MrtHeaderEintrag("BezPeriode11", General.Int.FiPeriode_PeriodenName(General.Int.FiPeriode_GetAbs(11), cbPeriodeKurz.Checked).Left(15)),
               new MrtHeaderEintrag("BezPeriode12", General.Int.FiPeriode_PeriodenName(General.Int.FiPeriode_GetAbs(12), cbPeriodeKurz.Checked).Left(15))
            }
         };
         // MrtReport receives only what was collected above; if SetMRT has not run, the report
         // gets an empty table.
         General.Int.MrtReport(mrtParams);
      }
      #region //Ereignisroutinen
      /// <summary>
      /// Ereignisroutine für das Ereignis:
      /// tblPlanzahl hat eine Nachricht (WindowActionsEventArgs) empfangen  (SAM_WindowActions)
      /// </summary>
      /// <param name="sender">Objekt, das das Ereignis ausgelöst hat</param>
      /// <param name="e">Zusätzlicher Ereignisparameter</param>
      void tblPlanzahl_WindowActions(object sender, WindowActionsEventArgs e)
      {
         #region Code

         // Each listed message type goes to exactly one handler. Any other type falls to default,
         // and this method does not set e.Handled for it.
         switch (e.ActionType)
         {
            case UMSG_Create:
               tblPlanzahl_OnUMSG_Create(sender, e);
               break;
            case Sys.SAM_CreateComplete:
               tblPlanzahl_OnSAM_CreateComplete(sender, e);
               break;
            case Sys.SAM_Close:
               tblPlanzahl_OnSAM_Close(sender, e);
               break;
            case UMSG_Destroy:
               tblPlanzahl_OnUMSG_Destroy(sender, e);
               break;
            case PM_Populate:
               tblPlanzahl_OnPM_Populate(sender, e);
               break;
            case Sys.SAM_FetchRowDone:
               tblPlanzahl_OnSAM_FetchRowDone(sender, e);
               break;
            case PM.Edit:
               tblPlanzahl_OnPM_Edit(sender, e);
               break;
            case PM.Enter:
               tblPlanzahl_OnPM_Enter(sender, e);
               break;
            // Messages 16701, 17886 and 8206 are matched by numeric value and go to the F12, RS
            // and report-fetch handlers.
            case 16701:
               tblPlanzahl_OnPM_F12(sender, e);
               break;
            case Sys.SAM_Help:
               tblPlanzahl_OnSAM_Help(sender, e);
               break;
            case 17886:
               tblPlanzahl_OnPM_RS(sender, e);
               break;
            case 8206:
               tblPlanzahl_OnSAM_ReportFetchNext(sender, e);
               break;
            case Sys.SAM_ContextMenu:
               tblPlanzahl_OnSAM_ContextMenu(sender, e);
               break;
            default:
               break;
         }
         #endregion
      }
      #endregion
      #region //Ereignisevents
      /// <summary>
      /// Event indicating that tblPlanzahl has initialized.  
      /// Control is given to create ActiveX controls. Returning control creates the remaining child windows and activates this window. 
      /// Message sent when window is first created. (WIN32_YS_CREATE)
      /// </summary>
      /// <param name="sender">Objekt, das das Ereignis ausgelöst hat</param>
      /// <param name="e">Zusätzlicher Ereignisparameter</param>
      void tblPlanzahl_OnUMSG_Create(object sender, WindowActionsEventArgs e)
      {
         #region Code
         // The message is marked handled here, but the class's own UMSG_Create handling still
         // runs, because the end of this method forwards the message with SendClassMessage.
         e.Handled = true;

         //F12-Button
         pbF12.SendMessage(PM_Populate, (SalNumber)0, (SalNumber)0);

         //Spalten reinitialisieren
         Basis.Int.ProfileRekonstruiereAussehenRS("Chefinfo", Cif_Fenster.Planzahlen.Name(), this);
         // The saved appearance and column layout are restored under section "Chefinfo" with the
         // Planzahlen window name. This happens before the row header, table flags and locked
         // columns below are set.
         Basis.Int.ProfileRekonstruiereSpalten("Chefinfo", Cif_Fenster.Planzahlen.Name(), this);

         // Fenster Defaults
         DefineRowHeader("|-|", 20, 9, Sys.hWndNULL);
         SetTableFlags((SalNumber)6145, true);
         SetTableFlags((SalNumber)2, false);
         SetLockedColumns((SalNumber)4);

         cbCalcSum.Checked = true;


         // With bPar_Planzahlen set, the window is captioned and created as the Planzahlen entry.
         // Otherwise it uses the Sachkonten name, followed by the translated "vor" and the year of
         // gdtFirmaStart.
         if ((bool)this.bPar_Planzahlen)
         {
            SetText(Cif_Fenster.Planzahlen.Name()); //TABelle-Beschriftung
            Cif_Fenster.Planzahlen.Create(this);
         }
         else
         {
            SetText(Cif_Fenster.Sachkonten.Name() + " " +
                    Basis.Int.NLSTranslate("vor") + " " + Basis.Var.Statics.gdtFirmaStart.Year());
            Cif_Fenster.Sachkonten.Create(this);
         }

         DefineSplitWindow(1, false);

         // The message is forwarded last, so the class sees the window only after the caption,
         // flags and window entry have been set here. wParam and lParam are passed through from
         // the current message.
         Sal.SendClassMessage(UMSG_Create, Sys.wParam, Sys.lParam);

         #endregion
      }
      /// <summary>
      /// Event indicating that tblPlanzahl has completed initialization 
      /// and is ready for end-user interaction. 
      /// Message sent after window has been created. (SAM_CreateComplete)
      /// </summary>
      /// <param name="sender">Objekt, das das Ereignis ausgelöst hat</param>
      /// <param name="e">Zusätzlicher Ereignisparameter</param>
      void tblPlanzahl_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
      {
         #region Code
         e.Handled = true;
         ///Wenn in lizensierter Version das SZenario über Datenabgrgl_Key noch nicht gewählt wurde, dann
         /// wird autom. Szenario 1 gewählt. Wenn dann mehr als 1 Szenario existiert, dann abbrechen
         if ((bool)(Basis.Var.Statics.gbOhneFibu & 1) && cmbsSzenario.GetListItemsCount() > 1)
         {
            General.Int.FiBeep(Basis.Int.NLSTranslate("Mit der von Ihnen lizenzierten Version ist nur ein Szenario erlaubt."));
            DestroyWindow();
            e.Return = (SalNumber)false;
            return;
         }

         // alle Controls zur Aktion auffordern
         SendMessageToChildren(PMFi_ChangeValue, (SalNumber)0, (SalNumber)0);
         // The children receive PMFi_ChangeValue first; only then are the month columns and the
         // fill mode set up.
         SetzeMonatsspalten();
         InitAuffüllArt();
         //War der Aufruf aus dem Szenario-Fenster?
         if ((bool)this.bPar_Planzahlen)
         {
            // Only a window opened with bPar_Planzahlen sends message 16789 to the scenario combo,
            // with the flag itself passed as lParam.
            this.cmbsSzenario.SendMessage((SalNumber)16789, (SalNumber)0, this.bPar_Planzahlen);
         }
         dfnJahr.SetFocus();
         #endregion
      }
      /// <summary>
      /// 
      /// Indicates that this window is to be closed. (SAM_Close)
      /// </summary>
      /// <param name="sender">Objekt, das das Ereignis ausgelöst hat</param>
      /// <param name="e">Zusätzlicher Ereignisparameter</param>
      void tblPlanzahl_OnSAM_Close(object sender, WindowActionsEventArgs e)
      {
         #region Code
         e.Handled = true;
         // The window state is read first because it decides below whether the appearance is
         // saved.
         nHilfe = GetWindowState();

         //Fenster-Attribute holen
         if (nHilfe != 4) // nicht minimiert
         {
            // The appearance is saved only when the window is not minimized, while the column
            // order and widths below are saved in every state. Saving uses CiFenster.Name(10, 0)
            // as its key, but creation restores under Cif_Fenster.Planzahlen.Name(), so both must
            // yield the same name for the layout to come back.
            Basis.Int.ProfileSpeichereAussehen("Chefinfo", General.Var.Statics.CiFenster.Name(10, 0), this, nHilfe);
         }

         //Spaltenreihenfolge und -breite holen
         Basis.Int.ProfileSpeichereSpalten("Chefinfo", General.Var.Statics.CiFenster.Name(10, 0), this);

         #endregion
      }

      /// <summary>
      /// Indicates that this window is to be 
      /// destroyed after it is closed. (WIN32_YS_DESTROY)
      /// </summary>
      /// <param name="sender">Objekt, das das Ereignis ausgelöst hat</param>
      /// <param name="e">Zusätzlicher Ereignisparameter</param>
      void tblPlanzahl_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
      {
         #region Code
         e.Handled = true;
         // Zuerst das eigene Fenster zerstören
         if ((bool)bPar_Planzahlen)
         {
            // The same bPar_Planzahlen switch that chose Planzahlen.Create or Sachkonten.Create in
            // UMSG_Create picks 10 or 11 here, so the flag must not change between creation and
            // destruction.
            General.Var.Statics.CiFenster.Destroy(10);
         }
         else
         {
            General.Var.Statics.CiFenster.Destroy(11);
         }

         #endregion
      }

      #endregion


   }
}

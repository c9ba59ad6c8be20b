/*
 * Handles the main MDI window's populate command by dispatching on the command code in Sys.wParam,
 * with Sys.lParam passed on to many targets as an extra argument. Control runs through three
 * stages: code 40 reuses or creates one shared evaluation window, codes that gCifListWindow
 * accepts (except 494) open there after an access check, and everything else goes through a
 * switch. The switch opens dialogs or windows, or sends CD_UPDATE_LISTE to a child control or to a
 * main window looked up in CiFenster, and it forwards unmatched codes as PM_VERLASSEN. Window
 * handles and flags shared through Var.Statics and Basis.Var.Statics are read here, and some are
 * written. A second handler runs a report pre-dialog and hands its result back as the event's
 * return value.
 */
namespace Pelsaria.PelsaLin.Chefinfo
{
    using Basis;
    using General;
    using PPJ.Runtime.Sql;
    using PPJ.Runtime.Windows;
    using System;
    using System.Resources;
    using DML = Pelsaria.PelsaLin.Basis.DML;
    using Dt = PPJ.Runtime.Dt;
    using Sal = PPJ.Runtime.Sal;
    using Sys = PPJ.Runtime.Sys;
    using Vis = PPJ.Runtime.Vis.Vis;
    using Var = Pelsaria.PelsaLin.General.Var;
    using Enums = Pelsaria.PelsaLin.Basis.Enums;
    using Pelsaria.PelsaLin.Basis.Enums;


    #region typedefs

    /// <summary>
    /// Bildschirm MDI (Typ 0)
    /// </summary>
    public partial class mdiMain : clsMDIHera
    {
        #region Members


        #endregion

        #region Ereignisfunktionen

        /// <summary>
        /// Kommando PM_Populate
        /// </summary>
        private void mdiMain_OnPM_Populate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            // Set before any branch, so every path counts as handled: the early returns, the
            // ignored commands and the default forward.
            e.Handled = true;
            if (Sys.wParam == 40)
            {
                // The stored handle can outlive its window, so it is checked first. If the window
                // still exists, it is brought forward and no second instance is created.
                if (Vis.WinIsWindow(Var.Statics.ghWnd_Sammelauswertung))
                {
                    Basis.Int.ZeigeFenster(Var.Statics.ghWnd_Sammelauswertung, PPJ.Runtime.SalWindowHandle.Null);
                    return;
                }
                // The new handle is stored so the next code-40 command finds and reuses it. The
                // last argument is true only when action 40 is allowed and no read-only licence
                // flag is set.
                Var.Statics.ghWnd_Sammelauswertung = tblVSammelauswertung.CreateWindow(this, Var.Statics.ghWindowDummy, this.AktionIstZulässig(40) && !Basis.Var.Statics.gbNurLeselizenz);
                return;
            }

            // Codes that the list-window registry accepts are opened there. Code 494 is excluded
            // so it reaches its own case, which opens the account group table instead.
            if (Var.Statics.gCifListWindow.IsAktion(Sys.wParam) && Sys.wParam != 494)
            {
                // Both access checks must pass. If either fails, the command is dropped silently:
                // no message is shown and nothing is forwarded.
                if (!Basis.Var.Statics.GlobalMandant.Zugang_FIBU() || !Basis.Var.Statics.GlobalMandant.Zugang_Nebenbücher())
                {
                    return;
                }
                Var.Statics.gCifListWindow.Open(Sys.wParam, this, Sys.lParam);
                return;
            }

            // Cases fall into three groups: refreshes sent as CD_UPDATE_LISTE, dialogs or windows
            // opened directly, and commands gated by a flag or licence bit. Any code without a
            // case goes to the default forward.
            switch ((int)Sys.wParam)
            {
                case 301:
                    {
                        // While this mandant flag is set, command 301 does nothing in this window.
                        if (Basis.Var.Statics.GlobalMandant.Zentralpflege()) // Kontenrahmen in Zentralpflege
                        {
                            break; // keine MDI-Aktion
                        }
                        // The period selection window receives dfAnzKtoblatt together with the
                        // original code and lParam, so it can act on the requested command after a
                        // period is chosen.
                        wndPeriodeAuswahl.CreateWindow(this, this.dfAnzKtoblatt, Sys.wParam, Sys.lParam);
                        break;
                    }

                case 302:
                    {
                        // The wait cursor is switched on here and is not reset within this case.
                        Sal.WaitCursor(true);
                        frmFChefInfo.CreateWindow(this, Sys.lParam, Basis.Var.Statics.GlobalMandant.IsKopforNorm());
                        break;
                    }

                case 303:
                    {
                        // Refreshes the main window registered under list entry WindowFi_13, with
                        // both parameters zero. Most refresh cases below follow this pattern,
                        // differing only in the list entry.
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_13).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 304:
                    {
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_14).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 420:
                case 461:
                case 463:
                    {
                        // These three codes open through the registry in the same way as the
                        // earlier branch, but without the FIBU and subledger access check. They
                        // reach this case only when IsAktion rejected them above.
                        Var.Statics.gCifListWindow.Open(Sys.wParam, this, Sys.lParam);
                        break;
                    }

                case 305:
                    {
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_2).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 306:
                    {
                        Sal.WaitCursor(true);
                        // The dialog is modal, so the wait cursor is reset only after it closes.
                        // The second argument is the help identifier.
                        dlgCif_UpdateAufbau.ModalDialog(this, (int)Enums.Hilfe_Cif.FI_703_4);
                        Sal.WaitCursor(false);
                        break;
                    }

                case 307:
                    {
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_5).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 308:
                    {
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_6).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 309:
                    {
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_7).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 310:
                    {
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_8).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 311:
                    {
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_10).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 312:
                    {
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_11).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 313:
                    {
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_12).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 314:
                    {
                        // Unlike the other list refreshes, this one passes its own list entry as
                        // wParam and the IsKopforNorm result as lParam.
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_15).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, (int)Enums.Ci_List.WindowFi_15, Basis.Var.Statics.GlobalMandant.IsKopforNorm());
                        break;
                    }

                case 315:
                    {
                        Sal.WaitCursor(true);
                        // The menu texts and the own-report list are reloaded only when the dialog
                        // returns true. Otherwise both stay as they were.
                        if (dlgReportLöschen.ModalDialog(this))
                        {
                            this.MDIGetMenuText();
                            this.RefreshEigeneReports();
                        }
                        Sal.WaitCursor(false);
                        break;
                    }

                case 316:
                    {
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_16).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 317:
                    {
                        // This refresh goes to a child control of this window rather than to a
                        // window from CiFenster.
                        this.pbRepKennzahl.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 319:
                    {
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_18).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 320:
                    {
                        dlgCiLiquiLoadData.ModalDialog(this);
                        break;
                    }

                case 321:
                    {
                        // The caller's lParam is passed through to the WindowFi_20 window
                        // unchanged.
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_20).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, Sys.lParam);
                        break;
                    }

                case 322:
                    {
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_22).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 323:
                    {
                        // Both the command code 323 and lParam are passed on, so dfRSLiquiditaet
                        // receives the full command context.
                        this.dfRSLiquiditaet.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, Sys.wParam, Sys.lParam);
                        break;
                    }

                case 325:
                    {
                        Var.Statics.CiFenster.Main((int)Enums.Ci_List.WindowFi_25).SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 464:
                    {
                        this.dfSakoPlan.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 404:
                    {
                        // For codes 404 to 408 the wParam sent equals the last digit of the code.
                        // For example, 406 sends 6 to BilanzAkt and 408 sends 8 to BilanzEröff.
                        this.GuVAkt.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 4, 0);
                        break;
                    }

                case 405:
                    {
                        this.GuVPer.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 5, 0);
                        break;
                    }

                case 406:
                    {
                        this.BilanzAkt.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 6, 0);
                        break;
                    }

                case 407:
                    {
                        this.BilanzPer.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 7, 0);
                        break;
                    }

                case 408:
                    {
                        this.BilanzEröff.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 8, 0);
                        break;
                    }

                case 459:
                    {
                        this.dfFiUStVAMandB.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 418:
                    {
                        // dfFiZMMandB is refreshed by both 418 and 442. The receiver can tell them
                        // apart only by lParam: 0 for 418, 442 for 442.
                        this.dfFiZMMandB.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 442:
                    {
                        this.dfFiZMMandB.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 442);
                        break;
                    }

                case 460:
                    {
                        // dfFiUStVAMandB is shared by 459, 460 and 421. Code 459 sends lParam 0,
                        // while 460 and 421 send their own code as lParam.
                        this.dfFiUStVAMandB.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 460);
                        break;
                    }

                case 421:
                    {
                        this.dfFiUStVAMandB.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 421);
                        break;
                    }

                case 451:
                    {
                        this.dfFiSuSa.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 804:
                    {
                        this.dfFiEBilanz.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        // The cursor is reset after the refresh, although this case does not
                        // switch it on.
                        Sal.WaitCursor(false);
                        break;
                    }

                case 480:
                    {
                        // The wait cursor covers the refresh of BuchText and is reset once the
                        // message call returns.
                        Sal.WaitCursor(true);
                        this.BuchText.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        Sal.WaitCursor(false);
                        break;
                    }

                case 456:
                    {
                        this.Steuerklasse.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 457:
                    {
                        this.Steuerart.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 458:
                    {
                        this.Steuertabelle.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 0, 0);
                        break;
                    }

                case 412:
                    {
                        // Re-sends code 412 to this window as message 16696, with the code as
                        // wParam.
                        this.SendMessage(16696, Sys.wParam, 0);
                        break;
                    }

                case 494:
                    {
                        // While gbKontogruppe is set, the existing account group table is shown
                        // instead of creating a new one. Otherwise the table is created with the
                        // Sachkonten identifier, and the cursor is left on.
                        if (Var.Statics.gbKontogruppe)
                        {
                            Basis.Int.ZeigeFenster(General.App.Statics.tblKontogruppen, PPJ.Runtime.SalWindowHandle.Null);
                            break;
                        }
                        Sal.WaitCursor(true);
                        tblKontogruppen.CreateWindow(this, PPJ.Runtime.SalWindowHandle.Null, (int)FI_KontogruppeKennung.Sachkonten);
                        break;
                    }

                case 844:
                    {
                        // dfFiGuVBilanzAufbau serves 844, 402, 403 and 401. Which structure to
                        // refresh is passed as wParam: GuV_HR, Bilanz, Eröff_Bilanz or GuV
                        // respectively.
                        this.dfFiGuVBilanzAufbau.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, (int)Aw_GuVBilAufbaukennung.aw_GuV_HR, 0);
                        break;
                    }

                case 402:
                    {
                        this.dfFiGuVBilanzAufbau.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, (int)Aw_GuVBilAufbaukennung.aw_Bilanz, 0);
                        break;
                    }

                case 403:
                    {
                        this.dfFiGuVBilanzAufbau.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, (int)Aw_GuVBilAufbaukennung.aw_Eröff_Bilanz, 0);
                        break;
                    }

                case 401:
                    {
                        this.dfFiGuVBilanzAufbau.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, (int)Aw_GuVBilAufbaukennung.aw_GuV, 0);
                        break;
                    }

                case 37:
                    {
                        // Without gbKore_KoTr, command 37 does nothing.
                        if (Var.Statics.gbKore_KoTr)
                        {
                            this.SendMessage(16700, 0, 0); // Korekturwörterbuch
                        }

                        break;
                    }

                case 655:
                    {
                        // Same as case 494 but with the KLR identifier. If the table already
                        // exists, it is shown whatever identifier it was created with.
                        if (Var.Statics.gbKontogruppe)
                        {
                            Basis.Int.ZeigeFenster(General.App.Statics.tblKontogruppen, PPJ.Runtime.SalWindowHandle.Null);
                            break;
                        }
                        Sal.WaitCursor(true);
                        tblKontogruppen.CreateWindow(this, PPJ.Runtime.SalWindowHandle.Null, (int)FI_KontogruppeKennung.KLR);
                        break;
                    }

                case 455:
                    {
                        Sal.WaitCursor(true);
                        // FiConnect fills hSqlReorg. The reorganisation runs only if the
                        // connection succeeds; on failure nothing happens apart from the cursor
                        // reset below.
                        if (General.Int.FiConnect(ref hSqlReorg))
                        {
                            // The reorganisation uses the global, reorg and find cursors, with 1
                            // as its last argument. Its result decides whether to commit or roll
                            // back.
                            if (General.Int.KontenReorgSachkonten(Basis.Var.Statics.ghSqlGlobal, hSqlReorg, Basis.Var.Statics.ghSqlFind, 1))
                            {
                                // Even after a successful reorganisation a failed commit triggers
                                // a rollback and the failure message. The success message appears
                                // only when both steps succeed.
                                if (Basis.Int.GlobalSqlCommit(Basis.Var.Statics.ghSqlGlobal))
                                {
                                    General.Int.FiBeep(Basis.Int.NLSTranslate("Die Reorganisation der Sachkonten und deren Aufbautabellen wurde erfolgreich durchgeführt."));
                                }
                                else
                                {
                                    Basis.Int.GlobalSqlRollback(Basis.Var.Statics.ghSqlGlobal);
                                    General.Int.FiBeep(Basis.Int.NLSTranslate("Die Reorganisation der Sachkonten und deren Aufbautabellen konnte nicht durchgeführt werden."));
                                }
                            }
                            else
                            {
                                // When the reorganisation itself fails, the global transaction is
                                // rolled back so no partial changes stay, and the same failure
                                // message is shown.
                                Basis.Int.GlobalSqlRollback(Basis.Var.Statics.ghSqlGlobal);
                                General.Int.FiBeep(Basis.Int.NLSTranslate("Die Reorganisation der Sachkonten und deren Aufbautabellen konnte nicht durchgeführt werden."));
                            }
                            // The reorg connection is closed after either outcome. This line is
                            // reached only when FiConnect succeeded.
                            hSqlReorg.Disconnect();
                        }
                        // Reset on every path of this case, including a failed connect.
                        Sal.WaitCursor(false);
                        break;
                    }
                case 424:
                    {
                        // Passes the code 424 and the caller's lParam to Kontenblatt.
                        this.Kontenblatt.SendMessage((int)PPJ.Runtime.Msg.CD_UPDATE_LISTE, 424, Sys.lParam);
                        break;
                    }
                case 583: // Offene Posten (Kreditoren)
                    {
                        // gbOhneFibu is tested as bit flags. Mini is checked before Compact, so
                        // with both bits set only the Mini message appears, and the break inside
                        // each if leaves the switch.
                        if ((Basis.Var.Statics.gbOhneFibu & (int)OhneFibu.Cod_Mini) == (int)OhneFibu.Cod_Mini)
                        {
                            Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Listen historischer OPs sind in der Mini-Version nicht erreichbar.")); break;
                        }
                        if ((Basis.Var.Statics.gbOhneFibu & (int)OhneFibu.Cod_Compact) == (int)OhneFibu.Cod_Compact)
                        {
                            Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Listen historischer OPs sind in der Kompakt-Version nicht erreichbar.")); break;
                        }
                        // The list kind 7 is passed and the remaining three arguments are null.
                        // Case 591 differs only by passing 8.
                        General.dlgOpListeHistorisch.ModalDialog(this, 7, PPJ.Runtime.SalNumber.Null, PPJ.Runtime.SalNumber.Null, PPJ.Runtime.SalNumber.Null);

                        break;
                    }
                case 591: // Offene Posten (Debitoren)
                    {
                        if ((Basis.Var.Statics.gbOhneFibu & (int)OhneFibu.Cod_Mini) == (int)OhneFibu.Cod_Mini)
                        {
                            Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Listen historischer OPs sind in der Mini-Version nicht erreichbar.")); break;
                        }
                        if ((Basis.Var.Statics.gbOhneFibu & (int)OhneFibu.Cod_Compact) == (int)OhneFibu.Cod_Compact)
                        {
                            Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Listen historischer OPs sind in der Kompakt-Version nicht erreichbar.")); break;
                        }
                        // Same licence checks and call as case 583, with list kind 8.
                        General.dlgOpListeHistorisch.ModalDialog(this, 8, PPJ.Runtime.SalNumber.Null, PPJ.Runtime.SalNumber.Null, PPJ.Runtime.SalNumber.Null);
                        break;
                    }
                // Every code without its own case ends here and is sent on with wParam and lParam
                // unchanged.
                default:
                    {
                        // Kommando in der Aktionsbox ausführen
                        Sal.SendClassMessage((int)PPJ.Runtime.Msg.PM_VERLASSEN, Sys.wParam, Sys.lParam);
                        break;
                    }
            }
        }


        /// <summary>
        /// Kommando PM_ReportAutomatik
        /// </summary>
        private void mdiMain_OnPM_ReportAutomatik(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            // Marked handled whatever the dialog result is.
            e.Handled = true;
            // The dialog receives the command code from wParam, and the event's return value
            // mirrors the dialog's boolean result.
            if (dlgCifReportVorschalt.ModalDialog(this, Sys.wParam))
            {
                e.Return = true;
            }
            else e.Return = false;
        }

        #endregion

    }

    #endregion

}

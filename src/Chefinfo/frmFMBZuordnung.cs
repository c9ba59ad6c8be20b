/*
 * Moves company entries (fcFiCif_KopfMandant) between a selected list and available lists, each
 * mirrored in a table window. Fülle_Tabelle runs whatever SQL text the global gsSqlString holds on
 * a given handle and loads the rows into a list, so callers must build that string first.
 * Get_selektierte_Zeilen records the selected table rows as list indexes in selektierte_Zeilen,
 * and Verschiebe_Tabellenzeilen and Verschiebe_Bereiche then use them to copy entries and redraw
 * both tables. Get_untergordnete_Struktur expands the selected list level by level with
 * subordinate companies. The other methods check dates, duplicates and IC accounts and set button
 * and column states.
 */
using System;
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;

namespace Pelsaria.PelsaLin.Chefinfo {
    public partial class frmFMBZuordnung : Pelsaria.PelsaLin.Basis.clsGlobalForm {

        public SalNumber nPar_MandBereich;
        public SalSqlHandle hSqlBereichInfo = SalSqlHandle.Null;
        public SalSqlHandle hSqlMandanten = SalSqlHandle.Null;
        /// <summary>
        /// hSqlBereichsMand runs the subordinate-company queries of Get_untergordnete_Struktur, and
        /// hSqlMBereiche runs the whole-area queries of Verschiebe_Bereiche.
        /// </summary>
        public SalSqlHandle hSqlMBereiche = SalSqlHandle.Null;
        public SalSqlHandle hSqlBereichsMand = SalSqlHandle.Null;
        /// <summary>
        /// Any nonzero value hides the IC and date columns in Setze_IC_Peko_Spalten. A negative
        /// value enables saving without a check in Setpbsave_und_pbcheck.
        /// </summary>
        public SalNumber nBereich = 0;
        public SalString sBereichName = "";
        public SalString sBereichBeschr = "";
        public SalNumber nMBereich = 0;
        public SalString sMBereich = "";
        public SalString sMBBeschreibung = "";
        public SalNumber nFirmNo = 0;
        public SalNumber bIsBereich = 0;
        public SalString sBereichID = "";
        public SalString sFirmName1 = "";
        public SalString sFirmName2 = "";
        public SalString sKontenrahmen = "";
        public SalFileHandle hErrorFile = SalFileHandle.Null;
        public SalString sFehlerdatei = "";
        public SalNumber nFehler = 0;
        public SalNumber nNewMandant = 0;
        public SalNumber nDelMandant = 0;
        public SalNumber bMandAdded = 0;
        public SalString sDummy = "";
        public SalNumber nCnt = 0;
        public clsGlobalNumberBoolList nMandanten = new clsGlobalNumberBoolList();
        /// <summary>
        /// Get_untergordnete_Struktur replaces this list with a new one on each pass rather than
        /// editing it in place, so references taken earlier do not see later changes.
        /// </summary>
        public List<fcFiCif_KopfMandant> Mandanten_ausgewählt = new List<fcFiCif_KopfMandant>();
        public List<SalNumber> Mandanten_ausgewählt_Ursprung = new List<SalNumber>();
        public List<fcFiCif_KopfMandant> Mandanten_verfügbar = new List<fcFiCif_KopfMandant>();
        public List<fcFiCif_KopfMandant> Bereiche_verfügbar = new List<fcFiCif_KopfMandant>();
        /// <summary>
        /// Filled by Get_selektierte_Zeilen with indexes into the list passed there. The Verschiebe
        /// methods read these indexes against their source list, so both calls must use the same
        /// list.
        /// </summary>
        public List<Selektierte_Zeile> selektierte_Zeilen = new List<Selektierte_Zeile>();
        public fcCif_ICStruktur IC_Struktur = new fcCif_ICStruktur();
        public SalNumber nMaxEbene = 0;
        public SalNumber nMaxBereichNo = 0;
        public SalArray<SalNumber> naSelected = new SalArray<SalNumber>();
        public SalNumber nSelectCount = 0;
        /// <summary>
        /// Row cursor of Get_selektierte_Zeilen; once the loop ends it is beyond list.Count.
        /// </summary>
        public SalNumber nCurrSelect = 0;
        public SalNumber nLastParent = 0;
        public SalWindowHandle hNewParent = SalWindowHandle.Null;
        public fcGlobal_dsWindow iWindow = new fcGlobal_dsWindow();
        public SalWindowHandle hWndDebitorenkartei = SalWindowHandle.Null;
        public SalWindowHandle hWndKreditorenkartei = SalWindowHandle.Null;
        public SalString sSaveBereich = "";

        /// <summary>
        /// The new instance is stored in App.Statics before its components are built; constructing
        /// another form replaces that reference.
        /// </summary>
        public frmFMBZuordnung(SalNumber nPar_MandBereich) {
            App.Statics.frmFMBZuordnung = this;
            this.nPar_MandBereich = nPar_MandBereich;
            InitializeComponent();
            InitializeComponentEx();
        } // End of frmFMBZuordnung(...)

        /// <summary>
        /// Builds the form, shows it with the given owner and returns the open instance.
        /// </summary>
        public static frmFMBZuordnung CreateWindow(System.Windows.Forms.Control owner, SalNumber nPar_MandBereich) {
            frmFMBZuordnung frm = new frmFMBZuordnung(nPar_MandBereich);
            ((SalForm)frm).Show(owner);
            return frm;
        } // End of CreateWindow

        [System.Diagnostics.DebuggerStepThrough]
        public static frmFMBZuordnung FromHandle(SalWindowHandle handle) {
            return (frmFMBZuordnung)SalWindow.FromHandle(handle, typeof(frmFMBZuordnung));
        } // End of FromHandle

        /// <summary>
        /// The IC columns and the F8/F9 buttons are enabled and shown only when IsMasterandKons
        /// holds for the global Mandant and nBereich is 0; any nonzero nBereich hides them.
        /// </summary>
        public void Setze_IC_Peko_Spalten() {
            if (!Pelsaria.PelsaLin.Basis.Var.Statics.GlobalMandant.IsMasterandKons() || nBereich != 0) {
                pbF8.DisableWindow();
                pbF9.DisableWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.cnIC_Debitor).DisableWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.cnIC_Kreditor).DisableWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.cnIC_Debitor).HideWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.cnIC_Kreditor).HideWindow();
            } else {
                pbF8.EnableWindow();
                pbF9.EnableWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.cnIC_Debitor).EnableWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.cnIC_Kreditor).EnableWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.cnIC_Debitor).ShowWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.cnIC_Kreditor).ShowWindow();
            }

            // The entry and exit date columns follow the same rule, but keyed on IsKonsolidierer.
            if (!Pelsaria.PelsaLin.Basis.Var.Statics.GlobalMandant.IsKonsolidierer() || nBereich != 0) {
                ((SalTableColumn)tblMandanten_ausgewählt.dtAustrittsdatum).DisableWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.dtEintrittsdatum).DisableWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.dtAustrittsdatum).HideWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.dtEintrittsdatum).HideWindow();
            } else {
                ((SalTableColumn)tblMandanten_ausgewählt.dtAustrittsdatum).EnableWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.dtEintrittsdatum).EnableWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.dtAustrittsdatum).ShowWindow();
                ((SalTableColumn)tblMandanten_ausgewählt.dtEintrittsdatum).ShowWindow();
            }
        } // End of Setze_IC_Peko_Spalten

        /// <summary>
        /// Records each selected row of tbl as a row number plus the index of the list entry whose
        /// nMandant equals the row's cnMandant, and sets that entry's bmarkiert. Earlier results in
        /// selektierte_Zeilen are discarded.
        /// </summary>
        public void Get_selektierte_Zeilen(tblMandanten_TableWindow tbl, List<fcFiCif_KopfMandant> list) {
            SalNumber nVorherigeZeile;
            Selektierte_Zeile zeile = new Selektierte_Zeile();

            selektierte_Zeilen.Clear();
            nCurrSelect = tbl.GetFirstSelectedRow();
            while (nCurrSelect <= list.Count) {
                ((SalTableWindow)tbl).SetContextRow(nCurrSelect);
                zeile = new Selektierte_Zeile();
                zeile.selektierte_Zeile = nCurrSelect;
                zeile.index = list.IndexOf(list.Find(mandant =>
                    ((fcGlobal_Mandant)mandant).nMandant == ((SalTableColumn)tbl.cnMandant).Number));
                selektierte_Zeilen.Add(zeile);
                list[(int)zeile.index].bmarkiert = true;

                nVorherigeZeile = nCurrSelect;
                ((SalTableWindow)tbl).FindNextRow(ref nCurrSelect, 2, 0);
                // A row number that FindNextRow leaves unchanged is taken as no further selected
                // row. Example: with five entries and rows 1 and 3 selected, row 1 is recorded,
                // then row 3, then the number stays 3, so nCurrSelect becomes 6 and the loop ends.
                if (nCurrSelect == nVorherigeZeile) {
                    nCurrSelect = list.Count + 1;
                }
            }
        } // End of Get_selektierte_Zeilen

        /// <summary>
        /// Expands Mandanten_ausgewählt: each entry with nTyp of at least 1 whose nEbene equals the
        /// current level has its subordinate companies queried and appended. If a query fails, it
        /// closes the form and returns false.
        /// </summary>
        public bool Get_untergordnete_Struktur() {
            SalNumber Ebenenzähler = 1;
            fcFiCif_KopfMandant sqlMandant = new fcFiCif_KopfMandant();
            fcFiCif_KopfMandant md = new fcFiCif_KopfMandant();
            List<fcFiCif_KopfMandant> neueListe = new List<fcFiCif_KopfMandant>();
            List<fcFiCif_KopfMandant> unterMandanten = new List<fcFiCif_KopfMandant>();
            bool bHinzugefügt = false;

            // The loop ends once no entry at the current level has nTyp of 1 or more. A pass that
            // adds children repeats the same level, so such a level is scanned at least twice.
            while (Mandanten_ausgewählt.FindIndex(mandant => mandant.nTyp >= 1 && mandant.nEbene == Ebenenzähler) >= 0) {
                neueListe.Clear();
                unterMandanten.Clear();
                foreach (fcFiCif_KopfMandant mandant in Mandanten_ausgewählt) {
                    md = new fcFiCif_KopfMandant();
                    md.Übergabe(mandant);
                    // Existing entries are copied once each, keyed on nMandant, so a company that
                    // an earlier pass added twice survives only once.
                    if (neueListe.FindIndex(vorhanden =>
                            ((fcGlobal_Mandant)vorhanden).nMandant == ((fcGlobal_Mandant)md).nMandant) < 0) {
                        neueListe.Add(md);
                    }

                    if (mandant.nTyp >= 1 && mandant.nEbene == Ebenenzähler) {
                        unterMandanten.Clear();
                        // Selects the companies linked to this entry's nMandant with i_bereich_id
                        // 0. sqlMandant's Select, From and Into wrap this WHERE clause into the
                        // full statement in gsSqlString.
                        Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString = "WHERE \r\n  bm.i_firm_refid = " + ((fcGlobal_Mandant)mandant).nMandant.ToString() +
                            " AND \r\n bm.i_bereich_id = 0 \r\n AND bm.i_firmno = fd.i_firm_refid AND \r\nbm.i_firmno = fw.i_firm_refid AND \r\nbk.i_firm_refid = bm.i_firm_refid AND bk.i_bereich_id = bm.i_bereich_id \r\n ORDER BY bm.i_bereich_id, bm.i_firmno \r\n";
                        Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString = sqlMandant.Select() + sqlMandant.From() + Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString + sqlMandant.Into();
                        // No table is passed, so the rows only go into unterMandanten.
                        if (!Fülle_Tabelle(null, unterMandanten, hSqlBereichsMand)) {
                            base.DestroyWindow();
                            return false;
                        }

                        foreach (fcFiCif_KopfMandant unterMandant in unterMandanten) {
                            md = new fcFiCif_KopfMandant();
                            md.Übergabe(unterMandant);
                            // Children of an nTyp 1 entry keep the parent's level and are examined
                            // in the next pass at that level; other children go one level down.
                            // Example: at level 1, a child of an nTyp 2 parent gets nEbene 2.
                            if (mandant.nTyp != 1) {
                                md.nEbene = Ebenenzähler + 1;
                            } else {
                                md.nEbene = Ebenenzähler;
                            }
                            // Children inherit the parent's area number and area id.
                            md.nBereich = mandant.nBereich;
                            md.nBereichid = mandant.nBereichid;
                            if (Pelsaria.PelsaLin.Basis.Var.Statics.GlobalMandant.IsMaster()) {
                                md.bZSV = Pelsaria.PelsaLin.Basis.Var.Statics.GlobalMandant.nMaster;
                            }
                            // The check runs against the list from before this pass. A child
                            // reached from two parents can therefore enter neueListe twice, and
                            // the copy step above merges it on the next pass.
                            if (Mandanten_ausgewählt.FindIndex(vorhanden =>
                                    ((fcGlobal_Mandant)vorhanden).nMandant == ((fcGlobal_Mandant)md).nMandant) < 0) {
                                neueListe.Add(md);
                                bHinzugefügt = true;
                            }
                        }
                    }
                }

                Mandanten_ausgewählt = new List<fcFiCif_KopfMandant>(neueListe);
                // Example: a parent at level 1 adds children B and C, so level 1 runs again; that
                // pass adds nothing, and the counter moves to 2.
                if (!bHinzugefügt) {
                    Ebenenzähler++;
                }
                bHinzugefügt = false;
            }
            return true;
        } // End of Get_untergordnete_Struktur

        /// <summary>
        /// Stops at the first bad row with a message and focus on the exit date. An exit date needs
        /// a valid entry date, and the entry date may not be later than the exit date; equal dates
        /// and rows without an exit date pass.
        /// </summary>
        private bool validiere_Datumsangaben() {
            for (SalNumber nZeile = 0; nZeile < ((SalTableWindowBase)tblMandanten_ausgewählt).Rows.Count; nZeile++) {
                ((SalTableWindow)tblMandanten_ausgewählt).SetContextRow(nZeile);

                if (((SalTableColumn)tblMandanten_ausgewählt.dtAustrittsdatum).IsValidDateTime() &&
                    !((SalTableColumn)tblMandanten_ausgewählt.dtEintrittsdatum).IsValidDateTime()) {
                    Pelsaria.PelsaLin.Basis.Int.MessageCancel(Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Ein Austrittsdatum kann nur angegeben werden, wenn auch ein Eintrittsdatumangegeben ist!"));
                    ((SalTableColumn)tblMandanten_ausgewählt.dtAustrittsdatum).SetFocus();
                    return false;
                }

                if (((SalTableColumn)tblMandanten_ausgewählt.dtAustrittsdatum).IsValidDateTime() &&
                    ((SalTableColumn)tblMandanten_ausgewählt.dtEintrittsdatum).DateTime > ((SalTableColumn)tblMandanten_ausgewählt.dtAustrittsdatum).DateTime) {
                    Pelsaria.PelsaLin.Basis.Int.MessageCancel(Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Ein Austrittsdatum muss nach dem Eintrittsdatum liegen!"));
                    ((SalTableColumn)tblMandanten_ausgewählt.dtAustrittsdatum).SetFocus();
                    return false;
                }
            }
            return true;
        } // End of validiere_Datumsangaben

        /// <summary>
        /// Save is enabled directly when nBereich is negative, when IsKonsnotMaster holds or when
        /// geprüft is true. Otherwise only the check button is enabled, so saving waits for a
        /// passed check.
        /// </summary>
        private void Setpbsave_und_pbcheck(bool geprüft) {
            if (nBereich < 0) {
                ((SalPushbutton)pbSave).EnableWindow();
                ((SalPushbutton)pbCheckIt).DisableWindow();
            } else if (Pelsaria.PelsaLin.Basis.Var.Statics.GlobalMandant.IsKonsnotMaster() | geprüft) {
                ((SalPushbutton)pbCheckIt).DisableWindow();
                ((SalPushbutton)pbSave).EnableWindow();
            } else {
                ((SalPushbutton)pbCheckIt).EnableWindow();
                ((SalPushbutton)pbSave).DisableWindow();
            }
        } // End of Setpbsave_und_pbcheck

        /// <summary>
        /// Returns true when both numbers match. On a mismatch it appends a CRLF-terminated message
        /// to sFehlermeldung, so texts for several companies accumulate, and returns false.
        /// Example: IC 10000 against table 10001 reports the mismatch, while IC 0 against table
        /// 10001 reports a missing entry. If neither number is positive, a difference passes.
        /// </summary>
        private bool xPrüfung(SalNumber n_IC_Peko, SalNumber n_Tabelle_Peko, SalNumber nMandant, ref SalString sFehlermeldung) {
            if (n_Tabelle_Peko != n_IC_Peko) {
                if (n_IC_Peko > 0) {
                    sFehlermeldung = sFehlermeldung + Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Mandant ##1: Das eingetragenen Personenkonto (##2) stimmt nicht mit dem IC-Personenkonto überein (##3).\r\n",
                        new object[] { nMandant, n_Tabelle_Peko, n_IC_Peko });
                    return false;
                }
                if (n_Tabelle_Peko > 0) {
                    sFehlermeldung = sFehlermeldung + Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Mandant ##1: Der Mandant ist im Personenkonto ##2 nicht eingetragen.\r\n",
                        new object[] { nMandant, n_Tabelle_Peko });
                    return false;
                }
            }
            return true;
        } // End of xPrüfung

        /// <summary>
        /// Looks the number up through fcFi_Konto.BestimmeKonto and returns that result as a bool.
        /// </summary>
        public bool IC_Konto_exists(SalNumber prüfkonto) {
            fcFi_Konto konto = new fcFi_Konto();
            konto.nKonto = prüfkonto;
            return (bool)konto.BestimmeKonto(0);
        } // End of IC_Konto_exists

        /// <summary>
        /// Stops at the first entry whose nMandant already occurs in Mandanten_ausgewählt, copies
        /// it into fehlermandant for the caller and returns false. An empty list returns true.
        /// </summary>
        public bool Validiere_Übertragung(List<fcFiCif_KopfMandant> mandantenliste, ref fcFiCif_KopfMandant fehlermandant) {
            foreach (fcFiCif_KopfMandant neu in mandantenliste) {
                foreach (fcFiCif_KopfMandant vorhanden in Mandanten_ausgewählt) {
                    if (((fcGlobal_Mandant)neu).nMandant == ((fcGlobal_Mandant)vorhanden).nMandant) {
                        fehlermandant.Übergabe(neu);
                        return false;
                    }
                }
            }
            return true;
        } // End of Validiere_Übertragung

        /// <summary>
        /// Needs selektierte_Zeilen built from mandantenquelle. Copies of the selected entries go
        /// to the target, but only entries with nBereich 0 are flagged for removal, so area members
        /// stay in the source.
        /// </summary>
        public void Verschiebe_Tabellenzeilen(List<fcFiCif_KopfMandant> mandantenquelle, List<fcFiCif_KopfMandant> mandantenziel, tblMandanten_TableWindow tabellequelle, tblMandanten_TableWindow tabelleziel) {
            foreach (Selektierte_Zeile zeile in selektierte_Zeilen) {
                fcFiCif_KopfMandant mandant = new fcFiCif_KopfMandant();
                mandant.Übergabe(mandantenquelle[(int)zeile.index]);
                mandantenziel.Add(mandant);
                if (mandantenquelle[(int)zeile.index].nBereich == 0) {
                    mandantenquelle[(int)zeile.index].blöschen = true;
                }
            }
            // The flagged entries are removed only after the loop, because removing them earlier
            // would shift the stored indexes.
            Übertrage_auf_Tabelle(tabelleziel, mandantenziel);
            Lösche_aus_Liste(mandantenquelle);
            Übertrage_auf_Tabelle(tabellequelle, mandantenquelle);
        } // End of Verschiebe_Tabellenzeilen

        /// <summary>
        /// For each selected row whose nBereich is above 0, loads every member of that area for the
        /// current company into the target. It then flags all source entries of that area, so a
        /// second selected row of the same area fails the blöschen test. Rows with nBereich 0 are
        /// ignored.
        /// </summary>
        public void Verschiebe_Bereiche(List<fcFiCif_KopfMandant> mandantenquelle, List<fcFiCif_KopfMandant> mandantenziel, tblMandanten_TableWindow tabellequelle, tblMandanten_TableWindow tabelleziel) {
            SalNumber nQuellBereich;
            fcFiCif_KopfMandant sqlMandant = new fcFiCif_KopfMandant();

            foreach (Selektierte_Zeile zeile in selektierte_Zeilen) {
                nQuellBereich = mandantenquelle[(int)zeile.index].nBereich;
                if (nQuellBereich > 0 && !mandantenquelle[(int)zeile.index].blöschen) {
                    Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString = "WHERE i_firm_refid = " + Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmRefID.ToNumber().ToString() + "\r\n" +
                        "AND i_bereich_id = " + nQuellBereich.ToString() + " \r\n";
                    Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString = sqlMandant.Select_Ber() + sqlMandant.From_Ber() + Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString + sqlMandant.Into();
                    List<fcFiCif_KopfMandant> bereich = new List<fcFiCif_KopfMandant>();
                    // A failed query returns before either table is redrawn.
                    if (!Fülle_Tabelle(null, bereich, hSqlMBereiche)) {
                        return;
                    }
                    mandantenziel.AddRange(bereich);
                    foreach (fcFiCif_KopfMandant mandant in mandantenquelle) {
                        if (mandant.nBereich == nQuellBereich) {
                            mandant.blöschen = true;
                        }
                    }
                }
            }
            Übertrage_auf_Tabelle(tabelleziel, mandantenziel);
            Lösche_aus_Liste(mandantenquelle);
            Übertrage_auf_Tabelle(tabellequelle, mandantenquelle);
        } // End of Verschiebe_Bereiche

        /// <summary>
        /// Runs the SQL text in gsSqlString on sqlhandle with a fresh MandantenLocals as the fetch
        /// target. A failed prepare or execute returns false and leaves the list unchanged.
        /// </summary>
        public bool Fülle_Tabelle(tblMandanten_TableWindow mandantentabelle, List<fcFiCif_KopfMandant> mandantenliste, SalSqlHandle sqlhandle) {
            SqlLocals.MandantenLocals locals = new SqlLocals.MandantenLocals();

            using (new SqlContext(locals, this)) {
                if (!sqlhandle.Prepare((string)Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString) || !sqlhandle.Execute()) {
                    return false;
                }

                mandantenliste.Clear();
                // position 0 is reserved for the own company
                mandantenliste.Add(new fcFiCif_KopfMandant());
                while ((bool)sqlhandle.FetchNext(ref Pelsaria.PelsaLin.Basis.Var.Statics.gnSqlFetch)) {
                    locals.mandant.Get_Typ();
                    fcFiCif_KopfMandant mandant = new fcFiCif_KopfMandant();
                    if (locals.mandant.nBereich.IsNull) {
                        locals.mandant.nBereich = 0;
                    }
                    mandant.Übergabe(locals.mandant);
                    // The own company's row replaces the slot-0 placeholder only when gbOhneFibu
                    // is 2; otherwise it is appended like any other row.
                    if (((fcGlobal_Mandant)mandant).nMandant == Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmRefID.ToNumber() && Pelsaria.PelsaLin.Basis.Var.Statics.gbOhneFibu == 2) {
                        mandantenliste[0].Übergabe(mandant);
                    } else {
                        mandantenliste.Add(mandant);
                    }
                    locals.mandant.Clear();
                }
            }

            // A slot 0 whose sFirmenname is still empty is dropped, so the list holds only fetched
            // rows. Example: fetched rows X and Y with no own-company match end as [X, Y].
            if (mandantenliste[0].sFirmenname == "") {
                if (mandantenliste.Count == 1) {
                    mandantenliste.Clear();
                } else {
                    mandantenliste.RemoveAt(0);
                }
            }

            // A null table means the list is only filled; otherwise it is written to the table,
            // and a failure there returns false.
            if ((object)mandantentabelle != null && !Übertrage_auf_Tabelle(mandantentabelle, mandantenliste)) {
                return false;
            }
            return true;
        } // End of Fülle_Tabelle

    } // frmFMBZuordnung
} // end of namespace Pelsaria.PelsaLin.Chefinfo

/*
 * Checks the Kontogruppe and Kostenartgruppe rows of each firm against the central firm in
 * fibu_gruppierung. It also checks the area-firm hierarchy read from cif_bereich_mand for loops.
 * The two check methods prepare two queries: a child query bound to the current firm number and a
 * master query bound to the fetched group refid. They then write a header and one error line per
 * missing or differing group into the form's hErrorFile. CheckTree resets the form members
 * nMaxEbene and nMaxBereichNo, lets BuildTree and the recursive BuildTreeInside fill a
 * level-by-area table of parent areas, and walks that table upward with CheckTreeRoot. Every
 * method returns 1 or 0, and the callers here test that value as a boolean.
 */
namespace Pelsaria.PelsaLin.Chefinfo
{
    using Pelsaria.PPJ.Runtime;
    using Pelsaria.PPJ.Runtime.Sql;
    using Pelsaria.PPJ.Runtime.Windows;
    using Pelsaria.PelsaLin.Basis;
    using Pelsaria.PelsaLin.Basis.Enums;
    using Pelsaria.PelsaLin.General;
    using System.Windows.Forms;
    using Var = Pelsaria.PelsaLin.Basis.Var;

    /// <summary>
    /// klasse zum erstellen des formulars 'frmFMBZuordnung'
    /// </summary>
    public partial class frmFMBZuordnung : clsGlobalForm
    {
        #region Funktionen
        /// <summary>
        /// Funktion: CheckMandBereichKontogruppe
        /// </summary>
        public SalNumber CheckMandBereichKontogruppe(SalNumber nParBereich, SalSqlHandle hSqlMaster, SalSqlHandle hSqlChild, fcGlobal_Mandant Mand)
        {
            // The fields of this locals object carry the names used as bind and INTO variables in
            // both statements. The SalContext makes it the scope for those names, so values
            // fetched by the child query are what the master query binds.
            SqlLocals.CheckMandBereichKontogruppeLocals locals = new SqlLocals.CheckMandBereichKontogruppeLocals();
            using (new SalContext(this, locals))
            {
                locals.nParBereich = nParBereich;
                locals.hSqlMaster = hSqlMaster;
                locals.hSqlChild = hSqlChild;
                locals.Mand = Mand;


                // Child query: every group of the firm in :nFirmNo whose si_kennung is at least
                // eKG, in refid order. The firm number is a bind variable, so the statement is
                // prepared once and re-executed per firm with the current locals.nFirmNo.
                Var.Statics.gsSqlString =
                    "SELECT i_gruppe_refid, i_gruppe, si_kennung, c_gruppe" +
                    "\r\nFROM fibu_gruppierung" +
                    "\r\nWHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") +
                    "\r\n" +
                    "AND si_kennung >= " + ((SalNumber)FI_KontogruppeKennung.eKG).ToString(0) +
                    "\r\n" +
                    "ORDER BY i_gruppe_refid" +
                    "\r\n" +
                    "INTO :nChildRefID, :nChildGruppe, :nChildKennung, :sGruppe";

                // A failed prepare ends the check with 0 before anything is written to the error
                // file.
                if (!locals.hSqlChild.Prepare(Var.Statics.gsSqlString))
                {
                    return 0;
                }

                // Master query: looks up the same i_gruppe_refid at the central firm. The central
                // firm number is put into the text at prepare time, while :nChildRefID is bound,
                // so each execution uses the refid of the child row just fetched.
                Var.Statics.gsSqlString =
                    "SELECT i_gruppe_refid, i_gruppe, si_kennung" +
                    "\r\nFROM fibu_gruppierung" +
                    "\r\nWHERE i_firm_refid = " + Var.Statics.GlobalMandant.nMaster.ToString() +
                    "\r\n" +
                    "AND i_gruppe_refid = " + Basis.Int.SqlConvertToInteger(":nChildRefID") +
                    "\r\n" +
                    "INTO :nMasterRefID, :nMasterGruppe, :nMasterKennung";

                if (!locals.hSqlMaster.Prepare(Var.Statics.gsSqlString))
                {
                    return 0;
                }

                // Two blank lines and an underlined title separate this section from what the
                // error file already holds.
                hErrorFile.PutString(SalString.Null);
                hErrorFile.PutString(SalString.Null);
                hErrorFile.PutString("Überprüfung der Kontogruppen");
                hErrorFile.PutString("****************************");



                // Iteration restarts at the first firm; GetNextMIB fills nFirmNo, dFirmaInEuro and
                // bAbweichGJ by reference, and the loop ends when it returns false.
                locals.Mand.ResetMIB();
                while (locals.Mand.GetNextMIB(ref locals.nFirmNo, ref locals.dFirmaInEuro, ref locals.bAbweichGJ))
                {
                    // Only firms other than gnFirmRefID are compared.
                    if (locals.nFirmNo != Var.Statics.gnFirmRefID)
                    {
                        // This Execute picks up the new nFirmNo; a failure aborts the whole check
                        // with 0, after earlier firms have already been written.
                        if (!locals.hSqlChild.Execute())
                        {
                            return 0;
                        }
                        hErrorFile.PutString(SalString.Null);
                        hErrorFile.PutString("Mandant Nr. " + locals.nFirmNo.ToString(0));
                        hErrorFile.PutString("-----------");
                        while (locals.hSqlChild.FetchNext(ref Var.Statics.gnSqlFetch))
                        {
                            // A fetch code of 0 marks a normally fetched row; rows with any other
                            // code are passed over without a message.
                            if (Var.Statics.gnSqlFetch == 0)
                            {

                                // The group name of the row being checked is shown in FiHinweis.
                                General.Var.Statics.FiHinweis.Text(locals.sGruppe);
                                if (!locals.hSqlMaster.Execute())
                                {
                                    return 0;
                                }
                                // No row, or a fetch code other than 0, means the refid is absent
                                // at the central firm. The tilde-separated values fill ##1 to ##4
                                // in order: a Kontogruppe 12 with refid 345 at firm 7 gives
                                // "Kontogruppe 12 (RefID=345) ist bei Mandant Nr. 7 vorhanden,
                                // aber nicht beim Zentralmandant." Kennung eKG yields the label
                                // Kontogruppe, any higher kennung Kostenartgruppe.
                                if (!locals.hSqlMaster.FetchNext(ref Var.Statics.gnSqlFetch) || Var.Statics.gnSqlFetch != 0)
                                {
                                    General.Int.AnkoWriteError(hErrorFile,
                                                      Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(
                                                                                         "##1 ##2 (RefID=##3) ist bei Mandant Nr. ##4 vorhanden, aber nicht beim Zentralmandant."
                                                                                         ),
                                                                         Basis.Int.StringIFF(locals.nChildKennung == (SalNumber)FI_KontogruppeKennung.eKG, Basis.Int.NLSTranslate(
                                                                             "Kontogruppe"), Basis.Int.NLSTranslate(
                                                                             "Kostenartgruppe"
                                                                             )) + 
                                                                         "~" + locals.nChildGruppe.ToString(0) + 
                                                                         "~" + locals.nChildRefID.ToString(0) + 
                                                                         "~" + locals.nFirmNo.ToString(0)
                                                                         ),
                                                                         ref nFehler
                                                       );
                                }
                                else
                                {
                                    // The same refid exists, but a differing group number or kind
                                    // is reported. The master's label, number and refid fill ##1
                                    // to ##3, the firm fills ##4, and the child's values fill ##5
                                    // to ##7. Because the master row is found by the child's
                                    // refid, ##3 and ##7 are always equal.
                                    if (locals.nMasterGruppe != locals.nChildGruppe || locals.nMasterKennung != locals.nChildKennung)
                                    {
                                        General.Int.AnkoWriteError(hErrorFile,
                                                          Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(
                                                                                             "##1 ##2 (RefID=##3) ist beim Zentralmandant und bei Mandant Nr. ##4 (##5 ##6 (RefID=##7)) nicht konsistent."
                                                                                             ),
                                    Basis.Int.StringIFF(locals.nMasterKennung == (SalNumber)FI_KontogruppeKennung.eKG, Basis.Int.NLSTranslate(
                                        "Kontogruppe"), Basis.Int.NLSTranslate("Kostenartgruppe"
                                        )) + "~" + locals.nMasterGruppe.ToString(0) + "~" + locals.nMasterRefID.ToString(0) + "~" + locals.nFirmNo.ToString(0) + "~"

                                    + Basis.Int.StringIFF(locals.nChildKennung == (SalNumber)FI_KontogruppeKennung.eKG, Basis.Int.NLSTranslate("Kontogruppe"), Basis.Int.NLSTranslate("Kostenartgruppe"
                                        )
                                    ) + "~" + locals.nChildGruppe.ToString(0) + "~" + locals.nChildRefID.ToString(0)), ref nFehler
                                           );
                                    }
                                }
                            }
                        }
                    }
                }
                // 1 means the check ran through; differences found go only to the error file and
                // do not change this result.
                return 1;
            }
        }
        /// <summary>
        /// Funktion: CheckMandBereichKontogruppe_x
        /// </summary>
        public SalNumber CheckMandBereichKontogruppe_x(SalSqlHandle hSqlMaster, SalSqlHandle hSqlChild)
        {
            // Same check as CheckMandBereichKontogruppe with the same locals type, but the firms
            // come from the form's Mandanten_ausgewählt list. It skips the central firm nMaster
            // rather than gnFirmRefID. nParBereich and Mand of the locals stay unset here.
            SqlLocals.CheckMandBereichKontogruppeLocals locals = new SqlLocals.CheckMandBereichKontogruppeLocals();
            using (new SalContext(this, locals))
            {
                locals.hSqlMaster = hSqlMaster;
                locals.hSqlChild = hSqlChild;


                // Same child statement as above: the firm number is bound per execution and the
                // kind filter starts at eKG.
                Var.Statics.gsSqlString =
                    "SELECT i_gruppe_refid, i_gruppe, si_kennung, c_gruppe" +
                    "\r\nFROM fibu_gruppierung" +
                    "\r\nWHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") +
                    "\r\n" +
                    "AND si_kennung >= " + ((SalNumber)FI_KontogruppeKennung.eKG).ToString(0) +
                    "\r\n" +
                    "ORDER BY i_gruppe_refid" +
                    "\r\n" +
                    "INTO :nChildRefID, :nChildGruppe, :nChildKennung, :sGruppe";

                if (!locals.hSqlChild.Prepare(Var.Statics.gsSqlString))
                {
                    return 0;
                }

                // The central firm is again fixed in the text, while the refid is bound to each
                // fetched child row.
                Var.Statics.gsSqlString =
                    "SELECT i_gruppe_refid, i_gruppe, si_kennung" +
                    "\r\nFROM fibu_gruppierung" +
                    "\r\nWHERE i_firm_refid = " + Var.Statics.GlobalMandant.nMaster.ToString() +
                    "\r\n" +
                    "AND i_gruppe_refid = " + Basis.Int.SqlConvertToInteger(":nChildRefID") +
                    "\r\n" +
                    "INTO :nMasterRefID, :nMasterGruppe, :nMasterKennung";

                if (!locals.hSqlMaster.Prepare(Var.Statics.gsSqlString))
                {
                    return 0;
                }

                hErrorFile.PutString(SalString.Null);
                hErrorFile.PutString(SalString.Null);
                hErrorFile.PutString("Überprüfung der Kontogruppen");
                hErrorFile.PutString("****************************");



                // Each selected entry's nMandant is copied into locals.nFirmNo so the child
                // statement's bind variable sees it on the next Execute.
                foreach (fcFiCif_KopfMandant Mand in Mandanten_ausgewählt)
                {
                    locals.nFirmNo = Mand.nMandant;
                    // The central firm is not compared with itself.
                    if (locals.nFirmNo != Var.Statics.GlobalMandant.nMaster)
                    {
                        if (!locals.hSqlChild.Execute())
                        {
                            return 0;
                        }
                        hErrorFile.PutString(SalString.Null);
                        hErrorFile.PutString("Mandant Nr. " + locals.nFirmNo.ToString(0));
                        hErrorFile.PutString("-----------");
                        while (locals.hSqlChild.FetchNext(ref Var.Statics.gnSqlFetch))
                        {
                            if (Var.Statics.gnSqlFetch == 0)
                            {

                                General.Var.Statics.FiHinweis.Text(locals.sGruppe);
                                if (!locals.hSqlMaster.Execute())
                                {
                                    return 0;
                                }
                                // Missing refid at the central firm; the message layout matches
                                // the one in CheckMandBereichKontogruppe.
                                if (!locals.hSqlMaster.FetchNext(ref Var.Statics.gnSqlFetch) || Var.Statics.gnSqlFetch != 0)
                                {
                                    General.Int.AnkoWriteError(hErrorFile,
                                                      Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(
                                                                                         "##1 ##2 (RefID=##3) ist bei Mandant Nr. ##4 vorhanden, aber nicht beim Zentralmandant."
                                                                                         ),
                                                                         Basis.Int.StringIFF(locals.nChildKennung == (SalNumber)FI_KontogruppeKennung.eKG, Basis.Int.NLSTranslate(
                                                                             "Kontogruppe"), Basis.Int.NLSTranslate(
                                                                             "Kostenartgruppe"
                                                                             )) + 
                                                                         "~" + locals.nChildGruppe.ToString(0) + 
                                                                         "~" + locals.nChildRefID.ToString(0) + 
                                                                         "~" + locals.nFirmNo.ToString(0)
                                                                         ),
                                                                         ref nFehler
                                                       );
                                }
                                else
                                {
                                    // Differing group number or kind for the same refid, reported
                                    // with master values first and child values second.
                                    if (locals.nMasterGruppe != locals.nChildGruppe || locals.nMasterKennung != locals.nChildKennung)
                                    {
                                        General.Int.AnkoWriteError(hErrorFile,
                                                          Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate(
                                                                                             "##1 ##2 (RefID=##3) ist beim Zentralmandant und bei Mandant Nr. ##4 (##5 ##6 (RefID=##7)) nicht konsistent."
                                                                                             ),
                                    Basis.Int.StringIFF(locals.nMasterKennung == (SalNumber)FI_KontogruppeKennung.eKG, Basis.Int.NLSTranslate(
                                        "Kontogruppe"), Basis.Int.NLSTranslate("Kostenartgruppe"
                                        )) + "~" + locals.nMasterGruppe.ToString(0) + "~" + locals.nMasterRefID.ToString(0) + "~" + locals.nFirmNo.ToString(0) + "~"

                                    + Basis.Int.StringIFF(locals.nChildKennung == (SalNumber)FI_KontogruppeKennung.eKG, Basis.Int.NLSTranslate("Kontogruppe"), Basis.Int.NLSTranslate("Kostenartgruppe"
                                        )
                                    ) + "~" + locals.nChildGruppe.ToString(0) + "~" + locals.nChildRefID.ToString(0)), ref nFehler
                                           );
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached after the last selected firm, whatever the number of errors written.
                return 1;
            }
        }
        #endregion

        #region zusätzliche Funktionen
        /// <summary>
        /// Funktion: CheckTree
        /// </summary>
        public SalNumber CheckTree(clsGlobalNumberBoolList ParMand)
        {
            using (new SalContext(this))
            {

                // naTree[level, area] holds the area under which "area" was found at that level,
                // that is its parent. It holds -1 for the root at level 0, and zero or null where
                // nothing was recorded.
                SalArray<SalNumber> naTree = new SalArray<SalNumber>(200, 500);
                // naCnt[area] counts how many levels recorded a parent for that area.
                SalArray<SalNumber> naCnt = new SalArray<SalNumber>(500);
                SalNumber nBereich;
                SalNumber nEbene;
                SalNumber bAllEqual;

                // Both maxima are form members that BuildTree and BuildTreeInside raise while
                // filling the table. The loops below and CheckTreeRoot use them as bounds, so they
                // must be reset before each build.
                nMaxEbene = 0;
                nMaxBereichNo = 0;
                // BuildTree shows its own message where it finds a loop; its 0 is passed on here
                // without another one.
                if (!BuildTree(ParMand, naTree))
                {
                    return 0;
                }
                nBereich = 0;
                bAllEqual = 1;
                // Counting pass over every area up to the highest number seen. An area reached
                // along a single path has one entry, and the root's -1 counts as one. More than
                // one entry means the area was reached at several levels or from several parents,
                // and only such areas need the upward walk.
                while (nBereich < nMaxBereichNo + 1)
                {
                    naCnt[(int)nBereich] = 0;
                    nEbene = 0;
                    while (nEbene < nMaxEbene)
                    {
                        if (naTree[(int)nEbene, (int)nBereich] != 0 && naTree[(int)nEbene, (int)nBereich] != SalNumber.Null)
                        {
                            naCnt[(int)nBereich] = naCnt[(int)nBereich] + 1;
                        }
                        nEbene = nEbene + 1;
                    }
                    if (naCnt[(int)nBereich] > 1)
                    {
                        bAllEqual = 0;
                    }
                    nBereich = nBereich + 1;
                }
                // If no area has more than one entry, the tree is accepted without walking it.
                if (bAllEqual)
                {
                    return 1;
                }
                nBereich = 0;
                while (nBereich < nMaxBereichNo + 1)
                {
                    if (naCnt[(int)nBereich] > 1)
                    {
                        nEbene = 0;
                        // Every recorded positive parent of a multiply reached area is walked
                        // upward, with the area itself as the element to look for. The -1 root
                        // marker is excluded by the > 0 test.
                        while (nEbene < nMaxEbene + 1)
                        {
                            if (naTree[(int)nEbene, (int)nBereich] != SalNumber.Null && naTree[(int)nEbene, (int)nBereich] > 0)
                            {
                                if (!CheckTreeRoot(naTree, naCnt, nBereich, nBereich, nEbene, 0))
                                {
                                    Basis.Int.MessageCancel(Basis.Int.NLSTranslate(
                                                                      "In diesem Baum existiert eine Endlosschleife."
                                                                      ));
                                    return 0;
                                }
                            }
                            nEbene = nEbene + 1;
                        }
                    }
                    nBereich = nBereich + 1;
                }
                return 1;
            }
        }
        /// <summary>
        /// Funktion: CheckTreeRoot
        /// </summary>
        public SalNumber CheckTreeRoot(SalArray<SalNumber> naTree, SalArray<SalNumber> naCnt, SalNumber nCheckElement, SalNumber nBereichNo, SalNumber nEbene, SalNumber nDepth)
        {
            using (new SalContext(this))
            {
                SalNumber nEbenen;
                SalNumber bExists;
                SalNumber bLoop;

                // Climbing more steps than there are levels counts as a loop; this bounds the
                // recursion even if the start element is never met.
                if (nDepth > nMaxEbene)
                {
                    return 0;
                }
                // -1 is the root marker set by BuildTree, so this path ends at the root and is
                // fine.
                if (naTree[(int)nEbene, (int)nBereichNo] == -1)
                {
                    return 1;
                }
                // Coming back to the element the walk started from is a cycle.
                if (naTree[(int)nEbene, (int)nBereichNo] == nCheckElement)
                {
                    return 0;
                }
                // The parent has entries of its own, so each recorded grandparent is followed one
                // step higher and the results are ANDed; one failing path makes the whole result
                // 0. Example: naTree[0,1]=-1, area 2 under 1 at level 1, area 3 under 2 at level
                // 2. Checking 3 from level 2 goes to 2, then to 1, finds -1 and returns 1.
                if (naCnt[(int)naTree[(int)nEbene, (int)nBereichNo]] >= 1)
                {
                    nEbenen = 0;
                    bLoop = 1;
                    bExists = 1;
                    while (nEbenen < nMaxEbene)
                    {
                        if (naTree[(int)nEbenen, (int)naTree[(int)nEbene, (int)nBereichNo]] != 0 && naTree[(int)nEbenen, (int)naTree[(int)nEbene, (int)nBereichNo]] != SalNumber.Null)
                        {
                            bExists = CheckTreeRoot(naTree, naCnt, nCheckElement, naTree[(int)nEbene, (int)nBereichNo], nEbenen, nDepth + 1);
                        }
                        bLoop = bLoop & bExists;
                        nEbenen = nEbenen + 1;
                    }
                    return bLoop;
                }
                else
                {
                    // A parent without any recorded entry cannot be traced to the root, so this
                    // path fails.
                    return 0;
                }
            }
        }
        /// <summary>
        /// Funktion: BuildTree
        /// </summary>
        public SalNumber BuildTree(clsGlobalNumberBoolList Bereich, SalArray<SalNumber> naStructure)
        {
            using (new SalContext(this))
            {

                SalNumber nEbene = 0;
                SalNumber i;

                // Level 0 of the root's column gets -1, the marker that ends every upward walk in
                // CheckTreeRoot. The root is the form member nBereich, not a parameter.
                naStructure[0, (int)nBereich] = -1;
                nMaxBereichNo = nBereich;
                // Directly selected areas are recorded at level 1 with the root as parent; their
                // own sub-areas start at level 2.
                nEbene = 1;
                i = 0;
                while (i < Bereich.ItemCount())
                {
                    // Only entries whose boolean is set belong to the selection; their numbers
                    // serve as column indexes into naStructure.
                    if (Bereich.ItemBool(i))
                    {
                        if (Bereich.ItemNumber(i) > nMaxBereichNo)
                        {
                            nMaxBereichNo = Bereich.ItemNumber(i);
                        }
                        if (nEbene > nMaxEbene)
                        {
                            nMaxEbene = nEbene;
                        }
                        // A selected area equal to the root would loop at once, so building stops
                        // with a message and 0.
                        if (Bereich.ItemNumber(i) == nBereich)
                        {
                            Basis.Int.MessageCancel(Basis.Int.NLSTranslate(
                                                              "In diesem Bereich liegt eine Endlosschleife vor, weil der aktuelle Bereich innerhalb eines untergeordneten Bereichs wieder aufgerufen wird."
                                                              + 
                                                              "\r\n" + 
                                                              "Entfernen Sie den entsprechenden Bereich und wiederholen Sie dann die Überprüfung."
                                                              ));
                            return 0;
                        }
                        naStructure[(int)nEbene, (int)Bereich.ItemNumber(i)] = nBereich;

                        if (!BuildTreeInside(Bereich.ItemNumber(i), 2, naStructure) )
                        {
                            return 0;
                        }

                    }
                    i = i + 1;
                }
                return 1;
            }
        }
        /// <summary>
        /// Funktion: BuildTreeInside
        /// </summary>
        public SalNumber BuildTreeInside(SalNumber nBereichNo, SalNumber nEbene, SalArray<SalNumber> naStructure)
        {
            // Each call gets fresh locals, including its own hSql and baChecked, so recursive
            // calls share neither a handle nor the marks.
            SqlLocals.BuildTreeInsideLocals locals = new SqlLocals.BuildTreeInsideLocals();
            using (new SalContext(this, locals))
            {
                try
                {
                    locals.nBereichNo = nBereichNo;
                    locals.nEbene = nEbene;
                    locals.naStructure = naStructure;


                    // The limit of 100 levels stops recursion from a cycle that the root checks
                    // miss, such as two sub-areas naming each other.
                    if (locals.nEbene > 100)
                    {
                        Basis.Int.MessageCancel(Basis.Int.NLSTranslate(
                                                          "Ihre Bereichsmandantenauswahl geht über mehr als 100 Ebenen. Überprüfen Sie, ob evtl. eine Endlosschleife vorliegt und beseitigen Sie diese."
                                                          + 
                                                          "\r\n" + 
                                                          "Falls dies nicht der Fall ist, teilen Sie den Bereichsmandant auf mehrere andere auf, um auf weniger Ebenen zu kommen."
                                                          ));
                        return 0;
                    }
                    if (locals.nEbene > nMaxEbene)
                    {
                        nMaxEbene = locals.nEbene;
                    }

                    Var.Statics.gsSqlString = "CONNECT";
                    if (!General.Int.FiConnect(ref locals.hSql))
                    {
                        return 0;
                    }

                    // Lists the firm numbers recorded under area nBereichNo for the current firm
                    // gsFirmRefID with si_bmand = 1; each one is descended into as an area.
                    Var.Statics.gsSqlString =
                        "SELECT i_firmno" + 
                        "\r\n" + 
                        "FROM cif_bereich_mand" + 
                        "\r\n" + 
                        "WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + 
                        "\r\n" + 
                        "AND i_bereich_id = " + Basis.Int.SqlConvertToInteger(":nBereichNo") + 
                        "\r\n" + 
                        "AND si_bmand = 1" + 
                        "\r\n" + 
                        "INTO :nFirmNo";


                    if (!locals.hSql.PrepareAndExecute(Var.Statics.gsSqlString))
                    {
                        return 0;
                    }


                    // The loop ends on a failed fetch or any fetch code other than 0.
                    while (locals.hSql.FetchNext(ref Var.Statics.gnSqlFetch) && Var.Statics.gnSqlFetch == 0)
                    {
                        // baChecked only keeps this call from handling the same row twice after
                        // the query is re-run below. A firm reached again through another branch
                        // or level is recorded again, and that is what CheckTree's counting
                        // detects.
                        if (!locals.baChecked[(int)locals.nFirmNo])
                        {
                            locals.baChecked[(int)locals.nFirmNo] = 1;
                            if (locals.nFirmNo > nMaxBereichNo)
                            {
                                nMaxBereichNo = locals.nFirmNo;
                            }
                            // Meeting the root again below itself is reported as a loop at once.
                            if (locals.nFirmNo == nBereich)
                            {
                                Basis.Int.MessageCancel(Basis.Int.NLSTranslate(
                                                                  "In diesem Bereich liegt eine Endlosschleife vor, weil der aktuelle Bereich innerhalb eines untergeordneten Bereichs wieder aufgerufen wird."
                                                                  + 
                                                                  "\r\n" + 
                                                                  "Entfernen Sie den entsprechenden Bereich und wiederholen Sie dann die Überprüfung (Inside)."
                                                                  ));
                                return 0;
                            }
                            // Records that this firm was found at this level with nBereichNo as
                            // its parent.
                            locals.naStructure[(int)locals.nEbene, (int)locals.nFirmNo] = locals.nBereichNo;


                            // The handle is closed before descending, so the nested call opens its
                            // own connection while this one is released. The open result set is
                            // lost with it, which is why the query is prepared and executed again
                            // after the return.
                            Var.Statics.gsSqlString = "DISCONNECT";
                            if (!locals.hSql.Disconnect())
                            {
                                return 0;
                            }

                            if (!BuildTreeInside(locals.nFirmNo, locals.nEbene + 1, locals.naStructure))
                            {
                                return 0;
                            }

                            // After the re-run, rows already marked in baChecked are skipped and
                            // the loop goes on with the next unhandled one. Example: area 5
                            // returns 7 and 9; after 7 the re-query yields 7 (skipped) then 9, and
                            // a further re-query skips both and the loop ends.
                            Var.Statics.gsSqlString = "CONNECT";
                            if (!General.Int.FiConnect(ref locals.hSql))
                            {
                                return 0;
                            }

                            Var.Statics.gsSqlString =
                                "SELECT i_firmno" + 
                                "\r\n" + 
                                "FROM cif_bereich_mand" + 
                                "\r\n" + 
                                "WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + 
                                "\r\n" + 
                                "AND i_bereich_id = " + Basis.Int.SqlConvertToInteger(":nBereichNo") + 
                                "\r\n" + 
                                "AND si_bmand = 1" + 
                                "\r\n" + 
                                "INTO :nFirmNo";


                            if (!locals.hSql.PrepareAndExecute(Var.Statics.gsSqlString))
                            {
                                return 0;
                            }
                        }
                    }

                    // The transaction is committed before the final disconnect of this level.
                    Var.Statics.gsSqlString = "DISCONNECT";
                    Basis.Int.GlobalSqlCommit(locals.hSql);
                    if (!locals.hSql.Disconnect())
                    {
                        return 0;
                    }

                    return 1;
                }
                finally
                {
                    naStructure = locals.naStructure;
                }
            }
        }
        #endregion

    }
}

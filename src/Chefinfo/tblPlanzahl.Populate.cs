/*
 * Fills the plan-figures table with one row per matching account from fibu_konto, together with
 * twelve monthly values per currency set from a source picked by Sys.wParam. The source is either
 * plan figures of a scenario, booked period balances, or cost-accounting plan values. A value
 * query for one account is prepared first on ghSqlFind, reading the account number from
 * :cnKontoNr. The account query then fills that same variable and is handed to Populate. The flag
 * bAuffüllen, set here, controls the button states after loading, and the text of pbEsc feeds back
 * into the discard prompt on the next call.
 */
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.XSal;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.Basis.Var;
using BasisInt = Pelsaria.PelsaLin.Basis.Int;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;
using Pelsaria.PelsaLin.General;
using Pelsaria.PelsaLin.General.Var;
using GeneralVar = Pelsaria.PelsaLin.General.Var.Statics;
#pragma warning disable
#pragma warning restore




namespace Pelsaria.PelsaLin.Chefinfo
{
    public partial class tblPlanzahl : clsCif_tblContextBetrag
    {
        #region ************* Eigene Methoden *****************

        /// <summary>
        /// Handler for the populate action. e.Return is true only when the table was filled; it is
        /// false when the user keeps the edited rows, and otherwise it carries the result of the
        /// error or cancel message box.
        /// </summary>
        private void tblPlanzahl_OnPM_Populate(System.Object sender, WindowActionsEventArgs e)
        {
            // Marks the action as handled here, on every path, including the early return.
            e.Handled = true;
            // pbEsc only reads "abbrechen" after an earlier fill that set bAuffüllen, so the
            // comparison detects rows that may have been edited. Both sides go through
            // StrPrepareButtonTextToCompare, so accelerator marks and translation do not break the
            // match.
            if (BasisInt.StrPrepareButtonTextToCompare(BasisInt.GlobalWindowTextX(pbEsc)) == BasisInt.StrPrepareButtonTextToCompare(BasisInt.NLSTranslate((SalString)"abbr&echen")))
            {
                if (BasisInt.MessageAsk(BasisInt.NLSTranslate((SalString)"Möchten Sie die bearbeiteten Zeilen verwerfen?"), Sys.MB_YesNo) == Sys.IDNO)
                {
                    // Nothing has been reset yet, so the current rows stay exactly as they were.
                    e.Return = false; return;
                }
            }
            Sal.WaitCursor(true);
            // The table, the row count and the buttons are cleared before any query runs, so a
            // failed fill leaves an empty table with OK, print and archive disabled.
            ResetTable();
            pbOk.DisableWindow();
            pbDrucken.DisableWindow();
            pbArchiv.DisableWindow();
            dfnRowCount.Number = 0;
            // Loading goes ahead either in account mode (bPar_Planzahlen false) or in scenario
            // mode once a scenario with a nonzero inRefID is chosen; scenario mode without a
            // scenario drops to the prompt at the end.
            if (!bPar_Planzahlen || (bool)cmbsSzenario.inRefID)
            {
                // The year is taken once here, and every query below reads it from nJahr, some as
                // nJahr - 1.
                nJahr = dfnJahr.Number;
                // Zero means the rows show stored data. The source branches below set it to 1 when
                // they load values from another source into this scenario or year.
                bAuffüllen = 0;
                if (bPar_Planzahlen)
                {
                    sSzenario = cmbsSzenario.Text;
                    // Builds the title from the window name, the scenario name and its year. The
                    // description is appended only when it is non-empty, so scenario "Basis"
                    // without a description yields " 'Basis' Geschäftsjahr " plus the year.
                    SetText(GeneralVar.CiFenster.Name(10, 0) + (SalString)" '" + sSzenario + BasisInt.StringIFF(cmbsSzenario.isBeschreibung.Length, (SalString)" - " + cmbsSzenario.isBeschreibung, (SalString)"") + (SalString)"' " + BasisInt.NLSTranslate((SalString)"Geschäftsjahr") + (SalString)" " + nJahr.ToString(0));
                    // The source query depends on Sys.wParam. Each branch only puts SQL text into
                    // gsSqlString, and the monthly values arrive through the bind variables in the
                    // INTO clause.
                    if (Sys.wParam == 4)
                    {
                        //Stat. RePla - Vorjahreswerte
                        BasisVar.gsSqlString = (SalString)"SELECT dec_soll_1 - dec_haben_1, dec_soll_2 - dec_haben_2, dec_soll_3 - dec_haben_3,\r\n" +
                                              "\tdec_soll_4 - dec_haben_4, dec_soll_5 - dec_haben_5, dec_soll_6 - dec_haben_6,\r\n" +
                                              "\tdec_soll_7 - dec_haben_7, dec_soll_8 - dec_haben_8, dec_soll_9 - dec_haben_9,\r\n" +
                                              "\tdec_soll_10 - dec_haben_10, dec_soll_11 - dec_haben_11, dec_soll_12 - dec_haben_12,\r\n" +
                                              "\teur_soll_1 - eur_haben_1, eur_soll_2 - eur_haben_2, eur_soll_3 - eur_haben_3,\r\n" +
                                              "\teur_soll_4 - eur_haben_4, eur_soll_5 - eur_haben_5, eur_soll_6 - eur_haben_6,\r\n" +
                                              "\teur_soll_7 - eur_haben_7, eur_soll_8 - eur_haben_8, eur_soll_9 - eur_haben_9,\r\n" +
                                              "\teur_soll_10 - eur_haben_10, eur_soll_11 - eur_haben_11, eur_soll_12 - eur_haben_12\r\n" +
                                              "INTO :cnEig1, :cnEig2, :cnEig3, :cnEig4, :cnEig5, :cnEig6,\r\n" +
                                              "\t:cnEig7, :cnEig8, :cnEig9, :cnEig10, :cnEig11, :cnEig12,\r\n" +
                                              "\t:cnEur1, :cnEur2, :cnEur3, :cnEur4, :cnEur5, :cnEur6,\r\n" +
                                              "\t:cnEur7, :cnEur8, :cnEur9, :cnEur10, :cnEur11, :cnEur12\r\n" +
                                              "FROM fibu_periodensaldo\r\n" +
                                              "WHERE i_firm_refid = " + BasisVar.gsFirmRefID + "\r\n" +
                                              "AND si_jahr = " + (nJahr - 1).ToString(0) + "\r\n" +
                                              "AND i_konto = " + BasisInt.SqlConvertToInteger((SalString)":cnKontoNr") + "\r\n" +
                                              "AND i_buchungskreis = " + BasisInt.ListGetSelectedValue(cmbBuchkreis).ToString(0);
                        // The previous year's balances, debit minus credit per month, are loaded
                        // as a prefill for the current year.
                        bAuffüllen = 1;
                    }
                    else if (Sys.wParam == 2)
                    {
                        //Stat. RePla - Jahr -1
                        BasisVar.gsSqlString = (SalString)"SELECT dec_plan_1, dec_plan_2, dec_plan_3, dec_plan_4, dec_plan_5, dec_plan_6,\r\n" +
                                              "\tdec_plan_7, dec_plan_8, dec_plan_9, dec_plan_10, dec_plan_11, dec_plan_12,\r\n" +
                                              "\teur_plan_1, eur_plan_2, eur_plan_3, eur_plan_4, eur_plan_5, eur_plan_6,\r\n" +
                                              "\teur_plan_7, eur_plan_8, eur_plan_9, eur_plan_10, eur_plan_11, eur_plan_12\r\n" +
                                              "INTO :cnEig1, :cnEig2, :cnEig3, :cnEig4, :cnEig5, :cnEig6,\r\n" +
                                              "\t:cnEig7, :cnEig8, :cnEig9, :cnEig10, :cnEig11, :cnEig12,\r\n" +
                                              "\t:cnEur1, :cnEur2, :cnEur3, :cnEur4, :cnEur5, :cnEur6,\r\n" +
                                              "\t:cnEur7, :cnEur8, :cnEur9, :cnEur10, :cnEur11, :cnEur12\r\n" +
                                              "FROM cif_planzahl\r\n" +
                                              "WHERE i_firm_refid = " + BasisVar.gsFirmRefID + "\r\n" +
                                              "AND i_szenario_refid = " + cmbsSzenario.inRefID.ToString(0) + "\r\n" +
                                              "AND i_buchungskreis = " + BasisInt.ListGetSelectedValue(cmbBuchkreis).ToString(0) + "\r\n" +
                                              "AND si_jahr = " + (nJahr - 1).ToString(0) + "\r\n" +
                                              "AND i_konto = " + BasisInt.SqlConvertToInteger((SalString)":cnKontoNr");
                        // Values for nJahr - 1 come from the same scenario and booking circle, but
                        // the table is still titled with nJahr, so they count as a prefill.
                        bAuffüllen = 1;
                    }
                    else if (Sys.wParam == 5)
                    {
                        // Only one set of twelve monthly values is read here. It goes into the
                        // cnEig variables when no second currency is active or the year lies
                        // before the year GlobalErmJahr derives from gdtFirmaInEuro; otherwise it
                        // goes into the cnEur variables.
                        if (!Pelsaria.PelsaLin.General.Int.GlobalZweitwährung() || nJahr < BasisInt.GlobalErmJahr(BasisVar.gdtFirmaInEuro))
                        {
                            // gsSqlString briefly holds only the INTO clause, and the next
                            // statement splices it into the full query.
                            BasisVar.gsSqlString = (SalString)"INTO :cnEig1, :cnEig2, :cnEig3,\r\n" +
                                                      "\t:cnEig4, :cnEig5, :cnEig6,\r\n" +
                                                      "\t:cnEig7, :cnEig8, :cnEig9,\r\n" +
                                                      "\t:cnEig10, :cnEig11, :cnEig12";
                        }
                        else
                        {
                            BasisVar.gsSqlString = (SalString)"INTO :cnEur1, :cnEur2, :cnEur3,\r\n" +
                                                      "\t:cnEur4, :cnEur5, :cnEur6,\r\n" +
                                                      "\t:cnEur7, :cnEur8, :cnEur9,\r\n" +
                                                      "\t:cnEur10, :cnEur11, :cnEur12";
                        }
                        // Sums fixed plus variable plan values per month from kr_planwerte for the
                        // chosen year, with si_art = 0 and the account number used as i_koartid.
                        // Unlike the other branches, it has no scenario or booking-circle
                        // condition and no second currency set.
                        BasisVar.gsSqlString = (SalString)"SELECT SUM(dec_fix1+dec_var1), SUM(dec_fix2+dec_var2), SUM(dec_fix3+dec_var3),\r\n" +
                                              "\tSUM(dec_fix4+dec_var4), SUM(dec_fix5+dec_var5), SUM(dec_fix6+dec_var6),\r\n" +
                                              "\tSUM(dec_fix7+dec_var7), SUM(dec_fix8+dec_var8), SUM(dec_fix9+dec_var9),\r\n" +
                                              "\tSUM(dec_fix10+dec_var10), SUM(dec_fix11+dec_var11), SUM(dec_fix12+dec_var12)\r\n" +
                                              BasisVar.gsSqlString + "\r\n" +
                                              "FROM kr_planwerte\r\n" +
                                              "WHERE i_firmid = " + BasisVar.gsFirmRefID + "\r\n" +
                                              "AND si_art = 0\r\n" +
                                              "AND si_jahr = " + BasisInt.SqlFormatNumber(nJahr, 0) + "\r\n" +
                                              "AND i_koartid = " + BasisInt.SqlConvertToInteger((SalString)":cnKontoNr");
                        // Values from cost-accounting planning count as a prefill, like the other
                        // copy sources.
                        bAuffüllen = 1;
                    }
                    else if (Sys.wParam == 3)
                    {
                        //Stat. RePla - Jahr kopieren
                        BasisVar.gsSqlString = (SalString)"SELECT dec_plan_1, dec_plan_2, dec_plan_3, dec_plan_4, dec_plan_5, dec_plan_6,\r\n" +
                                              "\tdec_plan_7, dec_plan_8, dec_plan_9, dec_plan_10, dec_plan_11, dec_plan_12,\r\n" +
                                              "\teur_plan_1, eur_plan_2, eur_plan_3, eur_plan_4, eur_plan_5, eur_plan_6,\r\n" +
                                              "\teur_plan_7, eur_plan_8, eur_plan_9, eur_plan_10, eur_plan_11, eur_plan_12\r\n" +
                                              "INTO :cnEig1, :cnEig2, :cnEig3, :cnEig4, :cnEig5, :cnEig6,\r\n" +
                                              "\t:cnEig7, :cnEig8, :cnEig9, :cnEig10, :cnEig11, :cnEig12,\r\n" +
                                              "\t:cnEur1, :cnEur2, :cnEur3, :cnEur4, :cnEur5, :cnEur6,\r\n" +
                                              "\t:cnEur7, :cnEur8, :cnEur9, :cnEur10, :cnEur11, :cnEur12\r\n" +
                                              "FROM cif_planzahl\r\n" +
                                              "WHERE i_firm_refid = " + BasisVar.gsFirmRefID + "\r\n" +
                                              "AND i_szenario_refid = " + cmbsKopierSzenario.inRefID.ToString(0) + "\r\n" +
                                              "AND i_buchungskreis = " + BasisInt.ListGetSelectedValue(cmbBuchkreis).ToString(0) + "\r\n" +
                                              "AND si_jahr = " + nJahr.ToString(0) + "\r\n" +
                                              "AND i_konto = " + BasisInt.SqlConvertToInteger((SalString)":cnKontoNr");
                        // Copies the same year from the scenario chosen in cmbsKopierSzenario
                        // rather than the current one, so the two scenario combos must both be set
                        // for this path.
                        bAuffüllen = 1;
                    }
                    else
                    {
                        // The default path reads the current scenario's stored figures for nJahr.
                        // bAuffüllen stays 0, so print and archive become available after the
                        // fill.
                        BasisVar.gsSqlString = (SalString)"SELECT dec_plan_1, dec_plan_2, dec_plan_3, dec_plan_4, dec_plan_5, dec_plan_6,\r\n" +
                                              "\tdec_plan_7, dec_plan_8, dec_plan_9, dec_plan_10, dec_plan_11, dec_plan_12,\r\n" +
                                              "\teur_plan_1, eur_plan_2, eur_plan_3, eur_plan_4, eur_plan_5, eur_plan_6,\r\n" +
                                              "\teur_plan_7, eur_plan_8, eur_plan_9, eur_plan_10, eur_plan_11, eur_plan_12\r\n" +
                                              "INTO :cnEig1, :cnEig2, :cnEig3, :cnEig4, :cnEig5, :cnEig6,\r\n" +
                                              "\t:cnEig7, :cnEig8, :cnEig9, :cnEig10, :cnEig11, :cnEig12,\r\n" +
                                              "\t:cnEur1, :cnEur2, :cnEur3, :cnEur4, :cnEur5, :cnEur6,\r\n" +
                                              "\t:cnEur7, :cnEur8, :cnEur9, :cnEur10, :cnEur11, :cnEur12\r\n" +
                                              "FROM cif_planzahl\r\n" +
                                              "WHERE i_firm_refid = " + BasisVar.gsFirmRefID + "\r\n" +
                                              "AND i_szenario_refid = " + cmbsSzenario.inRefID.ToString(0) + "\r\n" +
                                              "AND i_buchungskreis = " + BasisInt.ListGetSelectedValue(cmbBuchkreis).ToString(0) + "\r\n" +
                                              "AND si_jahr = " + nJahr.ToString(0) + "\r\n" +
                                              "AND i_konto = " + BasisInt.SqlConvertToInteger((SalString)":cnKontoNr");
                    }
                }
                else
                {
                    // In account mode the title has no scenario part, only the window name and the
                    // fiscal year.
                    SetText(GeneralVar.CiFenster.Name(11, 0) + (SalString)" " + BasisInt.NLSTranslate((SalString)"Geschäftsjahr") + (SalString)" " + nJahr.ToString(0));
                    // Account mode knows only two sources: the previous year's balances as a
                    // prefill (wParam 4), or the chosen year's balances as stored data.
                    if (Sys.wParam == 4)
                    {
                        BasisVar.gsSqlString = (SalString)"SELECT dec_soll_1 - dec_haben_1, dec_soll_2 - dec_haben_2, dec_soll_3 - dec_haben_3,\r\n" +
                                              "\tdec_soll_4 - dec_haben_4, dec_soll_5 - dec_haben_5, dec_soll_6 - dec_haben_6,\r\n" +
                                              "\tdec_soll_7 - dec_haben_7, dec_soll_8 - dec_haben_8, dec_soll_9 - dec_haben_9,\r\n" +
                                              "\tdec_soll_10 - dec_haben_10, dec_soll_11 - dec_haben_11, dec_soll_12 - dec_haben_12,\r\n" +
                                              "\teur_soll_1 - eur_haben_1, eur_soll_2 - eur_haben_2, eur_soll_3 - eur_haben_3,\r\n" +
                                              "\teur_soll_4 - eur_haben_4, eur_soll_5 - eur_haben_5, eur_soll_6 - eur_haben_6,\r\n" +
                                              "\teur_soll_7 - eur_haben_7, eur_soll_8 - eur_haben_8, eur_soll_9 - eur_haben_9,\r\n" +
                                              "\teur_soll_10 - eur_haben_10, eur_soll_11 - eur_haben_11, eur_soll_12 - eur_haben_12\r\n" +
                                              "INTO :cnEig1, :cnEig2, :cnEig3, :cnEig4, :cnEig5, :cnEig6,\r\n" +
                                              "\t:cnEig7, :cnEig8, :cnEig9, :cnEig10, :cnEig11, :cnEig12,\r\n" +
                                              "\t:cnEur1, :cnEur2, :cnEur3, :cnEur4, :cnEur5, :cnEur6,\r\n" +
                                              "\t:cnEur7, :cnEur8, :cnEur9, :cnEur10, :cnEur11, :cnEur12\r\n" +
                                              "FROM fibu_periodensaldo\r\n" +
                                              "WHERE i_firm_refid = " + BasisVar.gsFirmRefID + "\r\n" +
                                              "AND si_jahr = " + (nJahr - 1).ToString(0) + "\r\n" +
                                              "AND i_konto = " + BasisInt.SqlConvertToInteger((SalString)":cnKontoNr") + "\r\n" +
                                              "AND i_buchungskreis = " + BasisInt.ListGetSelectedValue(cmbBuchkreis).ToString(0);
                        bAuffüllen = 1;
                    }
                    else
                    {
                        // Same balance query as the branch above but for nJahr itself, and without
                        // setting bAuffüllen.
                        BasisVar.gsSqlString = (SalString)"SELECT dec_soll_1 - dec_haben_1, dec_soll_2 - dec_haben_2, dec_soll_3 - dec_haben_3,\r\n" +
                                              "\tdec_soll_4 - dec_haben_4, dec_soll_5 - dec_haben_5, dec_soll_6 - dec_haben_6,\r\n" +
                                              "\tdec_soll_7 - dec_haben_7, dec_soll_8 - dec_haben_8, dec_soll_9 - dec_haben_9,\r\n" +
                                              "\tdec_soll_10 - dec_haben_10, dec_soll_11 - dec_haben_11, dec_soll_12 - dec_haben_12,\r\n" +
                                              "\teur_soll_1 - eur_haben_1, eur_soll_2 - eur_haben_2, eur_soll_3 - eur_haben_3,\r\n" +
                                              "\teur_soll_4 - eur_haben_4, eur_soll_5 - eur_haben_5, eur_soll_6 - eur_haben_6,\r\n" +
                                              "\teur_soll_7 - eur_haben_7, eur_soll_8 - eur_haben_8, eur_soll_9 - eur_haben_9,\r\n" +
                                              "\teur_soll_10 - eur_haben_10, eur_soll_11 - eur_haben_11, eur_soll_12 - eur_haben_12\r\n" +
                                              "INTO :cnEig1, :cnEig2, :cnEig3, :cnEig4, :cnEig5, :cnEig6,\r\n" +
                                              "\t:cnEig7, :cnEig8, :cnEig9, :cnEig10, :cnEig11, :cnEig12,\r\n" +
                                              "\t:cnEur1, :cnEur2, :cnEur3, :cnEur4, :cnEur5, :cnEur6,\r\n" +
                                              "\t:cnEur7, :cnEur8, :cnEur9, :cnEur10, :cnEur11, :cnEur12\r\n" +
                                              "FROM fibu_periodensaldo\r\n" +
                                              "WHERE i_firm_refid = " + BasisVar.gsFirmRefID + "\r\n" +
                                              "AND si_jahr = " + nJahr.ToString(0) + "\r\n" +
                                              "AND i_konto = " + BasisInt.SqlConvertToInteger((SalString)":cnKontoNr") + "\r\n" +
                                              "AND i_buchungskreis = " + BasisInt.ListGetSelectedValue(cmbBuchkreis).ToString(0);
                    }
                }
                // The value query must be prepared before gsSqlString is reused below for the
                // account query. If Prepare fails, control skips to the error message.
                if (BasisVar.ghSqlFind.Prepare((string)BasisVar.gsSqlString))
                {
                    //Konto
                    nHilfe = (SalNumber)cmbKontoklasse.GetListSelectedIndex();
                    // List index 3 of the account-class combo means classes 1 and 2 together, any
                    // other nonzero index means that class alone, and index 0 means every class
                    // above 0.
                    if (nHilfe == 3)
                    {
                        // Example: index 3 gives "AND (si_klasse = 1 OR si_klasse = 2)".
                        BasisVar.gsSqlString = (SalString)"AND (si_klasse = " + (1).ToString() + " OR si_klasse = " + (2).ToString() + ")";
                    }
                    else if ((bool)nHilfe)
                    {
                        // Example: index 2 gives "AND si_klasse = 2".
                        BasisVar.gsSqlString = (SalString)"AND si_klasse = " + nHilfe.ToString(0);
                    }
                    else
                    {
                        BasisVar.gsSqlString = (SalString)"AND si_klasse > 0";
                    }
                    // A zero result from GetKennung adds no marker condition, so every marker is
                    // included.
                    nHilfe = GeneralVar.FiKtoKennung.GetKennung(cmbKontokennung.Text);
                    if ((bool)nHilfe)
                    {
                        BasisVar.gsSqlString += "\r\n" +
                                                  "AND i_kennung = " + nHilfe.ToString(0);
                    }
                    // The account query is wrapped around the filter collected in gsSqlString.
                    // Only accounts of kind 'KO' are selected, ordered by firm and account number,
                    // and their number lands in :cnKontoNr, the variable the prepared value query
                    // reads.
                    BasisVar.gsSqlString = (SalString)"SELECT i_konto, c_name\r\n" +
                                              "INTO :cnKontoNr, :csText\r\n" +
                                              "FROM fibu_konto" + BasisInt.SqlTableHint() + "\r\n" +
                                              "WHERE i_firm_refid = " + BasisVar.gsFirmRefID + "\r\n" +
                                              "AND c_kontoart = '" + (SalString)"KO" + "'\r\n" +
                                              BasisVar.gsSqlString + "\r\n" +
                                              "ORDER BY i_firm_refid, i_konto";
                    // The last argument and the use of ghSqlFind inside Populate are not visible
                    // here; a false result leads to the error message.
                    if (Populate(BasisVar.ghSqlGlobal, BasisVar.gsSqlString, 1))
                    {
                        // Commits on ghSqlGlobal once the fill has succeeded, before the buttons
                        // are re-enabled.
                        BasisInt.GlobalSqlCommit(BasisVar.ghSqlGlobal);
                        pbOk.EnableWindow();
                        // A prefill is meant to be edited, so print and archive stay disabled and
                        // pbEsc becomes "abbrechen". That text is what makes the next call ask
                        // before discarding the rows.
                        if ((bool)bAuffüllen)
                        {
                            pbEsc.SetText(BasisInt.NLSTranslate((SalString)"abbr&echen"));
                        }
                        else
                        {
                            // Stored data may be printed and archived, and pbEsc then closes the
                            // window without the discard prompt on the next fill.
                            pbDrucken.EnableWindow();
                            pbArchiv.EnableWindow();
                            pbEsc.SetText(BasisInt.NLSTranslate((SalString)"schli&eßen"));
                        }
                        // Simulates a click on pbSumme so the sum rows are recomputed from the
                        // freshly loaded values.
                        pbSumme.SendMessage(Sys.SAM_Click, (SalNumber)0, (SalNumber)0);
                        Sal.WaitCursor(false);
                        // The success path is the only one that turns the wait cursor off and
                        // returns true.
                        e.Return = true;
                        return;
                    }
                }
                //Refresh der Tabelle fehlgeschlagen
                e.Return = BasisInt.MessageStop(BasisInt.NLSTranslate((SalString)"Die Tabelle kann nicht gefüllt werden!"));
            }
            else
            {
                //nicht ausgewählt
                cmbsSzenario.SetFocus();
                // The focus goes to the scenario combo first, so the user can pick a scenario
                // right after confirming the message.
                e.Return = BasisInt.MessageCancel(BasisInt.NLSTranslate((SalString)"Bitte wählen Sie zuerst ein Szenario aus."));
            }
        }

        #endregion
    }
}

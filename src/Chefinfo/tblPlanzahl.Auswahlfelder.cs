/*
 * Event handlers for the selection and entry controls of the tblPlanzahl window, which is one part
 * of a partial class. Each control's WindowActions method reads e.ActionType and passes it to a
 * per-action handler. That handler sets e.Handled and then either does local work or hands the
 * message on to the class default through Sal.SendClassMessage. The bPar_Planzahlen flag chooses
 * between two setups: with it, the scenario combos and extra fill types are offered; without it,
 * they are hidden and the year is limited to before the start year of gdtFirmaStart. State is
 * shared through fields. The fill-type combo writes a numeric code into dfnAuffüllArt, which
 * pbAuffüllen later sends with PM_Populate. The currency radio buttons set bEuroEigen and
 * broadcast PMFi_ChangeValue, which reaches the column handlers that call SpalteAkt.
 */
using System;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Vis;
using static Pelsaria.PPJ.Runtime.Sys;

namespace Pelsaria.PelsaLin.Chefinfo
{
    public partial class tblPlanzahl : Pelsaria.PelsaLin.General.clsCif_tblContextBetrag
    {
        #region EventHandler
        
        #region cnEur5::OnPMFi_ChangeValue
        
        /// <summary>
        /// Handles a value change for column control cnEur5 by calling SpalteAkt with 1 and the
        /// column number 5. Setting e.Handled first keeps the message from being treated as
        /// unhandled. Every cnEurN change handler below follows the same pattern, each passing its
        /// own N.
        /// </summary>
        void cnEur5_OnPMFi_ChangeValue(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            SpalteAkt(1, 5);
        }
        #endregion
        
        #region cnEur6::WindowActions
        
        /// <summary>
        /// Dispatcher for cnEur6. Only PM_Sql and PMFi_ChangeValue are routed, and any other action
        /// type is ignored here. PMFi_ChangeValue arrives, among other ways, when one of the
        /// currency radio buttons broadcasts it to all children.
        /// </summary>
        void cnEur6_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case PM_Sql:
                    cnEur6_OnPM_Sql(sender, e);
                    break;
                case PMFi_ChangeValue:
                    cnEur6_OnPMFi_ChangeValue(sender, e);
                    break;
            }
        }
        #endregion
        
        #region cnEur6::OnPM_Sql
        
        /// <summary>
        /// Builds the SQL part for this column. It passes the current wParam, the control itself
        /// and the column name "eur_plan_6" to SqlBuild.
        /// </summary>
        void cnEur6_OnPM_Sql(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The column-name suffix must equal the number in the control name: cnEur6 goes with
            // "eur_plan_6". A mismatch would bind this field to another control's column.
            Pelsaria.PelsaLin.Basis.Int.SqlBuild(wParam, cnEur6, "eur_plan_6");
        }
        #endregion
        
        #region cnEur6::OnPMFi_ChangeValue
        
        void cnEur6_OnPMFi_ChangeValue(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Column 6 of the value row is recalculated through SpalteAkt. The first argument, 1,
            // is the same for every column handler in this file.
            SpalteAkt(1, 6);
        }
        #endregion
        
        #region cnEur7::WindowActions
        
        /// <summary>
        /// Dispatcher for cnEur7, with the same two routed actions as the other amount columns.
        /// </summary>
        void cnEur7_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case PM_Sql:
                    cnEur7_OnPM_Sql(sender, e);
                    break;
                case PMFi_ChangeValue:
                    cnEur7_OnPMFi_ChangeValue(sender, e);
                    break;
            }
        }
        #endregion
        
        #region cnEur7::OnPM_Sql
        
        void cnEur7_OnPM_Sql(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Pairs cnEur7 with column "eur_plan_7". The number must match the control's own
            // number.
            Pelsaria.PelsaLin.Basis.Int.SqlBuild(wParam, cnEur7, "eur_plan_7");
        }
        #endregion
        
        #region cnEur7::OnPMFi_ChangeValue
        
        void cnEur7_OnPMFi_ChangeValue(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Recalculation for column 7 after its value changes or after a currency switch.
            SpalteAkt(1, 7);
        }
        #endregion
        
        #region cnEur8::WindowActions
        
        /// <summary>
        /// Dispatcher for cnEur8. Action types other than PM_Sql and PMFi_ChangeValue are not
        /// handled here.
        /// </summary>
        void cnEur8_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case PM_Sql:
                    cnEur8_OnPM_Sql(sender, e);
                    break;
                case PMFi_ChangeValue:
                    cnEur8_OnPMFi_ChangeValue(sender, e);
                    break;
            }
        }
        #endregion
        
        #region cnEur8::OnPM_Sql
        
        void cnEur8_OnPM_Sql(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Pairs cnEur8 with column "eur_plan_8" for the SQL built by SqlBuild.
            Pelsaria.PelsaLin.Basis.Int.SqlBuild(wParam, cnEur8, "eur_plan_8");
        }
        #endregion
        
        #region cnEur8::OnPMFi_ChangeValue
        
        void cnEur8_OnPMFi_ChangeValue(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Calls SpalteAkt(1, 8), so column 8 is recalculated whenever PMFi_ChangeValue reaches
            // this control.
            SpalteAkt(1, 8);
        }
        #endregion
        
        #region cnEur9::WindowActions
        
        /// <summary>
        /// Dispatcher for cnEur9.
        /// </summary>
        void cnEur9_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case PM_Sql:
                    cnEur9_OnPM_Sql(sender, e);
                    break;
                case PMFi_ChangeValue:
                    cnEur9_OnPMFi_ChangeValue(sender, e);
                    break;
            }
        }
        #endregion
        
        #region cnEur9::OnPM_Sql
        
        void cnEur9_OnPM_Sql(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Pairs cnEur9 with column "eur_plan_9".
            Pelsaria.PelsaLin.Basis.Int.SqlBuild(wParam, cnEur9, "eur_plan_9");
        }
        #endregion
        
        #region cnEur9::OnPMFi_ChangeValue
        
        void cnEur9_OnPMFi_ChangeValue(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Recalculation for column 9.
            SpalteAkt(1, 9);
        }
        #endregion
        
        #region cnEur10::WindowActions
        
        /// <summary>
        /// Dispatcher for cnEur10. The two-digit numbers follow the same scheme as the single-digit
        /// ones.
        /// </summary>
        void cnEur10_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case PM_Sql:
                    cnEur10_OnPM_Sql(sender, e);
                    break;
                case PMFi_ChangeValue:
                    cnEur10_OnPMFi_ChangeValue(sender, e);
                    break;
            }
        }
        #endregion
        
        #region cnEur10::OnPM_Sql
        
        void cnEur10_OnPM_Sql(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Pairs cnEur10 with column "eur_plan_10". The suffix is the full number 10, not a
            // single digit.
            Pelsaria.PelsaLin.Basis.Int.SqlBuild(wParam, cnEur10, "eur_plan_10");
        }
        #endregion
        
        #region cnEur10::OnPMFi_ChangeValue
        
        void cnEur10_OnPMFi_ChangeValue(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Recalculation for column 10.
            SpalteAkt(1, 10);
        }
        #endregion
        
        #region cnEur11::WindowActions
        
        /// <summary>
        /// Dispatcher for cnEur11.
        /// </summary>
        void cnEur11_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case PM_Sql:
                    cnEur11_OnPM_Sql(sender, e);
                    break;
                case PMFi_ChangeValue:
                    cnEur11_OnPMFi_ChangeValue(sender, e);
                    break;
            }
        }
        #endregion
        
        #region cnEur11::OnPM_Sql
        
        void cnEur11_OnPM_Sql(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Pairs cnEur11 with column "eur_plan_11".
            Pelsaria.PelsaLin.Basis.Int.SqlBuild(wParam, cnEur11, "eur_plan_11");
        }
        #endregion
        
        #region cnEur11::OnPMFi_ChangeValue
        
        void cnEur11_OnPMFi_ChangeValue(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Recalculation for column 11.
            SpalteAkt(1, 11);
        }
        #endregion
        
        #region cnEur12::WindowActions
        
        /// <summary>
        /// Dispatcher for cnEur12, the last amount column handled in this file.
        /// </summary>
        void cnEur12_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case PM_Sql:
                    cnEur12_OnPM_Sql(sender, e);
                    break;
                case PMFi_ChangeValue:
                    cnEur12_OnPMFi_ChangeValue(sender, e);
                    break;
            }
        }
        #endregion
        
        #region cnEur12::OnPM_Sql
        
        void cnEur12_OnPM_Sql(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Pairs cnEur12 with column "eur_plan_12".
            Pelsaria.PelsaLin.Basis.Int.SqlBuild(wParam, cnEur12, "eur_plan_12");
        }
        #endregion
        
        #region cnEur12::OnPMFi_ChangeValue
        
        void cnEur12_OnPMFi_ChangeValue(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Recalculation for column 12. It completes the set of column handlers that respond to
            // the currency radio buttons' broadcast.
            SpalteAkt(1, 12);
        }
        #endregion
        
        #region dfnJahr::WindowActions
        
        /// <summary>
        /// Dispatcher for the year field. It routes creation, the mandatory-field message,
        /// validation and PM_Hallo, and ignores everything else.
        /// </summary>
        void dfnJahr_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case SAM_Create:
                    dfnJahr_OnSAM_Create(sender, e);
                    break;
                case PM_Mußfeld:
                    dfnJahr_OnPM_Mußfeld(sender, e);
                    break;
                case PM_Validate:
                    dfnJahr_OnPM_Validate(sender, e);
                    break;
                case PM_Hallo:
                    dfnJahr_OnPM_Hallo(sender, e);
                    break;
            }
        }
        #endregion
        
        #region dfnJahr::OnPM_Mußfeld
        
        void dfnJahr_OnPM_Mußfeld(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Forwards PM_Mußfeld to the class default with the fixed arguments 1 and 0 instead of
            // the incoming wParam and lParam. The combo cmbsSzenario does the same.
            Sal.SendClassMessage(PM_Mußfeld, 1, 0);
        }
        #endregion
        
        #region dfnJahr::OnSAM_Create
        
        void dfnJahr_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // In plan-figure mode the class default creates the field unchanged. Otherwise the
            // year is preset so that it already passes the validation in dfnJahr_OnPM_Validate.
            if( bPar_Planzahlen ) 
            {
                Sal.SendClassMessage(SAM_Create, wParam, lParam);
            }
            else
            {
                // Presets the year to one before the year of gdtFirmaStart. For a start year N the
                // field gets N - 1, the latest year the validation accepts outside plan mode.
                dfnJahr.Number = Pelsaria.PelsaLin.Basis.Var.Statics.gdtFirmaStart.Year() - 1;
            }
        }
        #endregion
        
        #region dfnJahr::OnPM_Validate
        
        void dfnJahr_OnPM_Validate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Outside plan mode the year must be strictly less than the start year of
            // gdtFirmaStart. With start year N, an entry of N or later fails: the field is reset
            // to N - 1 and the result of MessageCancel becomes the return value. An entry of N - 1
            // or earlier passes. In plan mode every year passes.
            if( !bPar_Planzahlen && !(dfnJahr.Number < Pelsaria.PelsaLin.Basis.Var.Statics.gdtFirmaStart.Year()) ) 
            {
                dfnJahr.Number = Pelsaria.PelsaLin.Basis.Var.Statics.gdtFirmaStart.Year() - 1;
                e.Return = Pelsaria.PelsaLin.Basis.Int.MessageCancel( Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Es kann nur ein Geschäftsjahr vor dem Startdatum der Fibu verwendet werden."));
            }
            else
            {
                e.Return = true;
            }
        }
        #endregion
        
        #region dfnJahr::OnPM_Hallo
        
        void dfnJahr_OnPM_Hallo(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // PM_Hallo is always answered with true, with no other work.
            e.Return = true;
        }
        #endregion
        
        #region cmbsSzenario::WindowActions
        
        /// <summary>
        /// Dispatcher for the scenario combo. It routes creation, click, the mandatory-field
        /// message and PMFi_RefID.
        /// </summary>
        void cmbsSzenario_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case SAM_Create:
                    cmbsSzenario_OnSAM_Create(sender, e);
                    break;
                case SAM_Click:
                    cmbsSzenario_OnSAM_Click(sender, e);
                    break;
                case PM_Mußfeld:
                    cmbsSzenario_OnPM_Mußfeld(sender, e);
                    break;
                case PMFi_RefID:
                    cmbsSzenario_OnPMFi_RefID(sender, e);
                    break;
            }
        }
        #endregion
        
        #region cmbsSzenario::OnPM_Mußfeld
        
        void cmbsSzenario_OnPM_Mußfeld(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Same forwarding as for the year field: the class default gets the fixed arguments 1
            // and 0.
            Sal.SendClassMessage(PM_Mußfeld, 1, 0);
        }
        #endregion
        
        #region cmbsSzenario::OnSAM_Create
        
        void cmbsSzenario_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The combo is used only in plan-figure mode. Outside it, the combo and its label are
            // hidden and disabled so no scenario can be chosen.
            if( bPar_Planzahlen ) 
            {
                // Limits the lookup to the current firm by appending gsFirmRefID unquoted to
                // "i_firm_refid = ". The table, key column and inFenster value are set before
                // SAM_Create is forwarded, so the class default runs with them already in place.
                // cmbsKopierSzenario uses the same settings.
                cmbsSzenario.isWhere = "i_firm_refid = " + Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmRefID;
                cmbsSzenario.isTabelle = "cif_szenario";
                cmbsSzenario.isRefID = "i_szenario_refid";
                cmbsSzenario.inFenster = 9;
                Sal.SendClassMessage(SAM_Create, wParam, lParam);
            }
            else
            {
                cmbsSzenario.HideWindowAndLabel();
                cmbsSzenario.DisableWindow();
            }
        }
        #endregion
        
        #region cmbsSzenario::OnSAM_Click
        
        void cmbsSzenario_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The click is passed on unchanged, with the current wParam and lParam, to the class
            // default.
            Sal.SendClassMessage(SAM_Click, wParam, lParam);
        }
        #endregion
        
        #region cmbsSzenario::OnPMFi_RefID
        
        void cmbsSzenario_OnPMFi_RefID(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // PMFi_RefID is likewise passed on unchanged to the class default.
            Sal.SendClassMessage(PMFi_RefID, wParam, lParam);
        }
        #endregion
        
        #region cmbKontoklasse::WindowActions
        
        /// <summary>
        /// Dispatcher for the account-class combo. It reacts only to SAM_Create.
        /// </summary>
        void cmbKontoklasse_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            if( ActionType == SAM_Create ) 
            {
                cmbKontoklasse_OnSAM_Create(sender, e);
            }
        }
        #endregion
        
        #region cmbKontoklasse::OnSAM_Create
        
        void cmbKontoklasse_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Clears the list first so a repeated creation does not add the entries twice. The
            // list then holds five entries in a fixed order: "(keine)", asset balance, liability
            // balance, "Bilanz" and GuV.
            cmbKontoklasse.ClearList();
            cmbKontoklasse.AddListItem(Pelsaria.PelsaLin.Basis.Int.NLSTranslate( "(keine)"));
            cmbKontoklasse.AddListItem( Pelsaria.PelsaLin.Basis.Var.Statics.SAKO_Klasse_BilanzAktiv_Str );
            cmbKontoklasse.AddListItem( Pelsaria.PelsaLin.Basis.Var.Statics.SAKO_Klasse_BilanzPassiv_Str );
            cmbKontoklasse.AddListItem( Pelsaria.PelsaLin.Basis.Int.NLSTranslate( "Bilanz"));
            cmbKontoklasse.AddListItem( Pelsaria.PelsaLin.Basis.Var.Statics.SAKO_Klasse_GuV_Str);
            // Index 0 selects the translated "(keine)" entry as the default, so at first no
            // account class is chosen.
            cmbKontoklasse.SetListSelectedIndex( 0 );
        }
        #endregion
        
        #region cmbKontokennung::WindowActions
        
        /// <summary>
        /// Dispatcher for the account-flag combo. It reacts only to SAM_Create.
        /// </summary>
        void cmbKontokennung_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            if( ActionType == SAM_Create ) 
            {
                cmbKontokennung_OnSAM_Create(sender, e);
            }
        }
        #endregion
        
        #region cmbKontokennung::OnSAM_Create
        
        void cmbKontokennung_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // nHilfe is a class field, not a local, and serves as the loop index here. It is reset
            // to 0 so the loop always starts at the first item of FiKtoKennung.
            nHilfe = 0;
            while( nHilfe < Pelsaria.PelsaLin.General.Var.Statics.FiKtoKennung.ItemCount() ) 
            {
                // Items with a negative value are skipped. For any other item its translated
                // description is added. With items 3, -1 and 7, only the descriptions of 3 and 7
                // are added, so list positions do not match FiKtoKennung indexes.
                if( !(Pelsaria.PelsaLin.General.Var.Statics.FiKtoKennung.Item( nHilfe ) < 0) ) 
                {
                    cmbKontokennung.AddListItem( Pelsaria.PelsaLin.Basis.Int.NLSTranslate(
                                                     Pelsaria.PelsaLin.General.Var.Statics.FiKtoKennung.GetBeschreibung( 
                                                         Pelsaria.PelsaLin.General.Var.Statics.FiKtoKennung.Item( nHilfe)))
                                               );
                }
                nHilfe = nHilfe + 1;
            }
            // Selects the first added entry, which is the description of the first non-negative
            // item.
            cmbKontokennung.SetListSelectedIndex( 0 );
        }
        #endregion
        
        #region cmbBuchkreis::WindowActions
        
        /// <summary>
        /// Dispatcher for the booking-circle combo. It reacts only to SAM_Create.
        /// </summary>
        void cmbBuchkreis_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            if( ActionType == SAM_Create ) 
            {
                cmbBuchkreis_OnSAM_Create(sender, e);
            }
        }
        #endregion
        
        #region cmbBuchkreis::OnSAM_Create
        
        void cmbBuchkreis_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Initializes the combo with the allgemein_alle option and 0 before the class
            // default's creation runs.
            cmbBuchkreis.Init( Pelsaria.PelsaLin.Basis.FI_Buchungskreis.allgemein_alle, 0 );
            Sal.SendClassMessage(SAM_Create, wParam, lParam);
        }
        #endregion
        
        #region cmbsAuffüllArt::WindowActions
        
        /// <summary>
        /// Dispatcher for the fill-type combo, covering creation and click.
        /// </summary>
        void cmbsAuffüllArt_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case SAM_Create:
                    cmbsAuffüllArt_OnSAM_Create(sender, e);
                    break;
                case SAM_Click:
                    cmbsAuffüllArt_OnSAM_Click(sender, e);
                    break;
            }
        }
        #endregion
        
        #region cmbsAuffüllArt::OnSAM_Create
        
        void cmbsAuffüllArt_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The list is rebuilt from scratch. The previous-year entry is always present and
            // first. Outside plan mode it is the only entry.
            cmbsAuffüllArt.ClearList();
            cmbsAuffüllArt.AddListItem( Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_Vorjahr_Str );
            // In plan mode the plan-previous-year and scenario entries are added. The Kore entry
            // is added between them only when gbOhneFibu is 2 and the global client is not the
            // master, so in plan mode the list has three or four entries.
            if( bPar_Planzahlen ) 
            {
                cmbsAuffüllArt.AddListItem( Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_PlanVJ_Str );
                if( Pelsaria.PelsaLin.Basis.Var.Statics.gbOhneFibu == 2 && !Pelsaria.PelsaLin.Basis.Var.Statics.GlobalMandant.IsMaster() ) 
                {
                    cmbsAuffüllArt.AddListItem( Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_Kore_Str );
                }
                cmbsAuffüllArt.AddListItem( Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_Szenario_Str );
            }
        }
        #endregion
        
        #region cmbsAuffüllArt::OnSAM_Click
        
        /// <summary>
        /// Turns the chosen text into the numeric fill code in dfnAuffüllArt: previous year 4, plan
        /// previous year 2, Kore 5, scenario 3. Text matching none of these leaves the earlier code
        /// in place.
        /// </summary>
        void cmbsAuffüllArt_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The copy-scenario combo is emptied and disabled on every click. Only the scenario
            // branch re-enables it, so it is usable just while the scenario fill type is selected.
            cmbsKopierSzenario.Text = STRING_Null;
            cmbsKopierSzenario.DisableWindowAndLabel();
            if( cmbsAuffüllArt.Text == Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_Vorjahr_Str )
            {
                dfnAuffüllArt.Number = 4;
            }
            else
            {
                if( cmbsAuffüllArt.Text == Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_PlanVJ_Str ) 
                {
                    dfnAuffüllArt.Number = 2;
                }
                else
                {
                    if( cmbsAuffüllArt.Text == Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_Kore_Str ) 
                    {
                        dfnAuffüllArt.Number = 5;
                    }
                    else
                    {
                        if( cmbsAuffüllArt.Text == Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_Szenario_Str ) 
                        {
                            dfnAuffüllArt.Number = 3;
                            cmbsKopierSzenario.EnableWindowAndLabel();
                            // Prefills the copy source with the currently selected scenario.
                            // SAM_Click is then sent to the copy combo so its own click handling
                            // runs on the prefilled value.
                            cmbsKopierSzenario.Text = cmbsSzenario.Text;
                            cmbsKopierSzenario.SendMessage(SAM_Click, 0, 0);
                        }
                    }
                }
            }
        }
        #endregion
        
        #region cmbsKopierSzenario::WindowActions
        
        /// <summary>
        /// Dispatcher for the copy-scenario combo, covering creation and click.
        /// </summary>
        void cmbsKopierSzenario_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case SAM_Create:
                    cmbsKopierSzenario_OnSAM_Create(sender, e);
                    break;
                case SAM_Click:
                    cmbsKopierSzenario_OnSAM_Click(sender, e);
                    break;
            }
        }
        #endregion
        
        #region cmbsKopierSzenario::OnSAM_Create
        
        void cmbsKopierSzenario_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Configured exactly like cmbsSzenario: the same firm filter, table, key column and
            // inFenster value. Both combos therefore offer the same scenarios. Outside plan mode
            // it is hidden and disabled.
            if( bPar_Planzahlen ) 
            {
                cmbsKopierSzenario.isWhere = "i_firm_refid = " + Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmRefID;
                cmbsKopierSzenario.isTabelle = "cif_szenario";
                cmbsKopierSzenario.isRefID = "i_szenario_refid";
                cmbsKopierSzenario.inFenster = 9;
                Sal.SendClassMessage(SAM_Create, wParam, lParam);
            }
            else
            {
                cmbsKopierSzenario.HideWindowAndLabel();
                cmbsKopierSzenario.DisableWindow();
            }
        }
        #endregion
        
        #region cmbsKopierSzenario::OnSAM_Click
        
        void cmbsKopierSzenario_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The click is passed on unchanged to the class default.
            Sal.SendClassMessage(SAM_Click, wParam, lParam);
        }
        #endregion
        
        #region dfnProzent::WindowActions
        
        /// <summary>
        /// Dispatcher for the percent field. It reacts only to SAM_Create.
        /// </summary>
        void dfnProzent_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            if( ActionType == SAM_Create ) 
            {
                dfnProzent_OnSAM_Create(sender, e);
            }
        }
        #endregion
        
        #region dfnProzent::OnSAM_Create
        
        void dfnProzent_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The percentage starts at 100 when the field is created.
            dfnProzent.Number = 100;
        }
        #endregion
        
        #region pbAuffüllen::WindowActions
        
        /// <summary>
        /// Dispatcher for the fill button, covering creation and click.
        /// </summary>
        void pbAuffüllen_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case SAM_Create:
                    pbAuffüllen_OnSAM_Create(sender, e);
                    break;
                case SAM_Click:
                    pbAuffüllen_OnSAM_Click(sender, e);
                    break;
            }
        }
        #endregion
        
        #region pbAuffüllen::OnSAM_Create
        
        void pbAuffüllen_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            pbAuffüllen.ImageId = Pelsaria.PelsaLin.Basis.Enums.PIC_ID.PIC_TASTENFELD;
            // The button is initialized and created through the class default only when the
            // window's CiFenster has the RECHT_FIEs right. Without it the button is hidden and
            // SAM_Create is not forwarded.
            if( Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Recht(Pelsaria.PelsaLin.Basis.Enums.ClwrFens.RECHT_FIEs) ) 
            {
                pbAuffüllen.Init( Pelsaria.PelsaLin.Basis.Int.NLSTranslate( "Zeilen auffüllen"), Pelsaria.PelsaLin.Basis.Int.NLSTranslate( "Füllt die Zeilen gemäß Einstellung auf.") );
                Sal.SendClassMessage(SAM_Create, wParam, lParam);
            }
            else
            {
                pbAuffüllen.HideWindow();
            }
        }
        #endregion
        
        #region pbAuffüllen::OnSAM_Click
        
        void pbAuffüllen_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The right is checked again on click, so a click without RECHT_FIEs returns false and
            // fills nothing.
            if( !Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Recht(Pelsaria.PelsaLin.Basis.Enums.ClwrFens.RECHT_FIEs) ) 
            {
                e.Return = false;
            }
            else
            {
                // PM_Populate is sent only when the combo text equals one of the four known fill
                // types. wParam carries the code from dfnAuffüllArt and lParam is 0. For example,
                // the scenario fill type sends PM_Populate with 3.
                if( cmbsAuffüllArt.Text == Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_Vorjahr_Str || cmbsAuffüllArt.Text == Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_PlanVJ_Str || cmbsAuffüllArt.Text == Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_Szenario_Str || cmbsAuffüllArt.Text == Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_Kore_Str ) 
                {
                    SendMessage(PM_Populate, dfnAuffüllArt.Number, 0);
                }
            }
        }
        #endregion
        
        #region rbEigen::WindowActions
        
        /// <summary>
        /// Dispatcher for the own-currency radio button, covering creation and click.
        /// </summary>
        void rbEigen_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case SAM_Create:
                    rbEigen_OnSAM_Create(sender, e);
                    break;
                case SAM_Click:
                    rbEigen_OnSAM_Click(sender, e);
                    break;
            }
        }
        #endregion
        
        #region rbEigen::OnSAM_Create
        
        void rbEigen_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The button is labelled with the firm's currency and is never hidden.
            Sal.SetWindowText(rbEigen, Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmaWährung);
            // This condition is the exact opposite of the one that shows rbEuro and rbBeides.
            // Either this button alone is shown and checked with bEuroEigen set to eigene, or all
            // three are shown and rbBeides is checked.
            if( !Pelsaria.PelsaLin.Basis.Int.GlobalFirmaIsEWSTeilnehmer() || Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmaWährung == "EUR" ) 
            {
                rbEigen.Checked = true;
                bEuroEigen = Pelsaria.PelsaLin.Basis.Enums.MWSTEURO.MW_EWS_BEIDES.eigene;
            }
        }
        #endregion
        
        #region rbEigen::OnSAM_Click
        
        void rbEigen_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // bEuroEigen is set before the broadcast so any child handler that reads it gets the
            // new choice. PMFi_ChangeValue then goes to all children, including the cnEurN column
            // controls.
            bEuroEigen = Pelsaria.PelsaLin.Basis.Enums.MWSTEURO.MW_EWS_BEIDES.eigene;
            SendMessageToChildren(PMFi_ChangeValue, 0, 0);
        }
        #endregion
        
        #region rbEuro::WindowActions
        
        /// <summary>
        /// Dispatcher for the euro radio button, covering creation and click.
        /// </summary>
        void rbEuro_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case SAM_Create:
                    rbEuro_OnSAM_Create(sender, e);
                    break;
                case SAM_Click:
                    rbEuro_OnSAM_Click(sender, e);
                    break;
            }
        }
        #endregion
        
        #region rbEuro::OnSAM_Create
        
        void rbEuro_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Shown with the label "EUR" only for an EWS participant whose firm currency is not
            // EUR. Otherwise it is hidden, since the euro choice would then be the same as the
            // own-currency one.
            if( Pelsaria.PelsaLin.Basis.Int.GlobalFirmaIsEWSTeilnehmer() && Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmaWährung != "EUR" ) 
            {
                Sal.SetWindowText(rbEuro, "EUR");
            }
            else
            {
                Sal.HideWindow(rbEuro);
            }
        }
        #endregion
        
        #region rbEuro::OnSAM_Click
        
        void rbEuro_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Switches bEuroEigen to euro before broadcasting PMFi_ChangeValue to all children, in
            // the same order as rbEigen.
            bEuroEigen = Pelsaria.PelsaLin.Basis.Enums.MWSTEURO.MW_EWS_BEIDES.euro;
            SendMessageToChildren(PMFi_ChangeValue, 0, 0);
        }
        #endregion
        
        #region rbBeides::WindowActions
        
        /// <summary>
        /// Dispatcher for the both-currencies radio button, covering creation and click.
        /// </summary>
        void rbBeides_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            int ActionType = e.ActionType;
            switch( ActionType )
            {
                case SAM_Create:
                    rbBeides_OnSAM_Create(sender, e);
                    break;
                case SAM_Click:
                    rbBeides_OnSAM_Click(sender, e);
                    break;
            }
        }
        #endregion
        
        #region rbBeides::OnSAM_Create
        
        void rbBeides_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Under the same condition as rbEuro, the label is the firm currency, the translated
            // "und" and "EUR". This button is then checked by default and bEuroEigen starts as
            // beides. Otherwise it is hidden.
            if( Pelsaria.PelsaLin.Basis.Int.GlobalFirmaIsEWSTeilnehmer() && Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmaWährung != "EUR" ) 
            {
                Sal.SetWindowText(rbBeides, Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmaWährung + " " + Pelsaria.PelsaLin.Basis.Int.NLSTranslate( "und") + " " + "EUR");
                rbBeides.Checked = true;
                bEuroEigen = Pelsaria.PelsaLin.Basis.Enums.MWSTEURO.MW_EWS_BEIDES.beides;
            }
            else
            {
                Sal.HideWindow(rbBeides);
            }
        }
        #endregion
        
        #region rbBeides::OnSAM_Click
        
        void rbBeides_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Switches bEuroEigen to beides before broadcasting PMFi_ChangeValue to all children,
            // in the same order as the other two radio buttons.
            bEuroEigen = Pelsaria.PelsaLin.Basis.Enums.MWSTEURO.MW_EWS_BEIDES.beides;
            SendMessageToChildren(PMFi_ChangeValue, 0, 0);
        }
        #endregion
        #endregion
    }
}

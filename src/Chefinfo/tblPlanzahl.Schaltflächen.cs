/*
 * Handles the buttons and check boxes of the planned-figures table window. Each WindowActions stub
 * routes one message type to its own handler, and most handlers pass the work on, either to the
 * table itself through base.SendMessage or to the class chain through Sal.SendClassMessage.
 * cbCalcSum and pbSumme work as a pair: a click on the check box sends a click or a double-click
 * to pbSumme, which inserts a sum row or deletes it again, using the fields nRowSum, nSaveRow,
 * hWndCol and nRow. The caption of pbEsc also serves as state: it decides whether a click closes
 * the window or first re-reads the data, and PM_Hallo switches it. Right 10 from CiFenster.Recht
 * controls pbOk both when it is created and when it is clicked.
 */
namespace Pelsaria.PelsaLin.Chefinfo
{
    using Pelsaria.PPJ.Runtime;
    using Pelsaria.PPJ.Runtime.Windows;
    using Pelsaria.PelsaLin.Basis;
    using Pelsaria.PelsaLin.Basis.Var;
    using Pelsaria.PelsaLin.General;
    using Pelsaria.PelsaLin.General.Var;

    /// <summary>
    ///Klasse: PelsaLin-Planzahlen-Tabelle
    ///Modul  : new Core 
    ///Name   : tblPlanzahl
    /// </summary>
    public partial class tblPlanzahl : clsCif_tblContextBetrag
    {
        #region Actions Stubs

        /// <summary>
        /// Only SAM_Click is routed here; this switch does not pick up any other message type.
        /// </summary>
        private void cbPeriodeKurz_WindowActions(object sender,
                     WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Click:
                    cbPeriodeKurz_OnSAM_Click(sender, e);
                    break;

            }
        }
        private void pbEinlesen_WindowActions(object sender,
                     WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Click:
                    pbEinlesen_OnSAM_Click(sender, e);
                    break;

            }
        }
        /// <summary>
        /// pbOk reacts to SAM_Create, where it is disabled and possibly hidden, as well as to
        /// SAM_Click.
        /// </summary>
        private void pbOk_WindowActions(object sender,
                     WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Create:
                    pbOk_OnSAM_Create(sender, e);
                    break;
                case Sys.SAM_Click:
                    pbOk_OnSAM_Click(sender, e);
                    break;

            }
        }
        private void pbDrucken_WindowActions(object sender,
                     WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Create:
                    pbDrucken_OnSAM_Create(sender, e);
                    break;
                case Sys.SAM_Click:
                    pbDrucken_OnSAM_Click(sender, e);
                    break;

            }
        }
        private void pbArchiv_WindowActions(object sender,
                     WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Create:
                    pbArchiv_OnSAM_Create(sender, e);
                    break;
                case Sys.SAM_Click:
                    pbArchiv_OnSAM_Click(sender, e);
                    break;

            }
        }
        private void pbEsc_WindowActions(object sender,
                     WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Click:
                    pbEsc_OnSAM_Click(sender, e);
                    break;

                // Besides clicks, pbEsc reacts to the form's own PM_Hallo message, which switches
                // its caption to the cancel text.
                case PM_Hallo:
                    pbEsc_OnPM_Hallo(sender, e);
                    break;

            }
        }
        private void cbCalcSum_WindowActions(object sender,
                     WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Click:
                    cbCalcSum_OnSAM_Click(sender, e);
                    break;

            }
        }
        private void pbSumme_WindowActions(object sender,
                     WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Click:
                    pbSumme_OnSAM_Click(sender, e);
                    break;

                // Double-click is the counterpart of click: a click builds the sum row and a
                // double-click removes it. cbCalcSum triggers one or the other.
                case Sys.SAM_DoubleClick:
                    pbSumme_OnSAM_DoubleClick(sender, e);
                    break;

            }
        }
        private void pbF12_WindowActions(object sender,
                     WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Click:
                    pbF12_OnSAM_Click(sender, e);
                    break;

            }
        }

        #endregion

        #region Funktionen

        /// <summary>
        /// Aktionen beim SAM_Click
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void cbPeriodeKurz_OnSAM_Click(object sender,
                                               WindowActionsEventArgs e)
        {

            // Every child window gets PMFi_ChangeValue with both parameters zero, so that each
            // child can react to the short-period check box.
            e.Handled = true;
            //Alle untergeordneten Fenster 
            this.SendMessageToChildren(PMFi_ChangeValue, (SalNumber)0, (SalNumber)0);
#pragma warning disable 0253

        }
        #region Buttons virtuell
        /// <summary>
        /// Aktionen beim SAM_Click
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void pbEinlesen_OnSAM_Click(object sender,
                                            WindowActionsEventArgs e)
        {

            e.Handled = true;


            // PM_Populate is sent to the table's own base. InitAuffüllArt runs only when that call
            // returns true, so a failed populate leaves the fill mode as it was.
            if ((bool)base.SendMessage(PM_Populate, (SalNumber)0, (SalNumber)0))
            {
                InitAuffüllArt();
            }
#pragma warning disable 0253

        }
        #endregion //Buttons


        #region Buttons
        /// <summary>
        /// Aktionen beim SAM_Create
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void pbOk_OnSAM_Create(object sender,
                                       WindowActionsEventArgs e)
        {

            e.Handled = true;



            // The button always starts disabled. If CiFenster.Recht(10) also returns false, it is
            // hidden as well.
            pbOk.DisableWindow();

            //Berechtigung
            if (!General.Var.Statics.CiFenster.Recht((SalNumber)10))
            {
                //keine Berechtigung
                pbOk.HideWindow();
            }

#pragma warning disable 0253

        }


        /// <summary>
        /// Aktionen beim SAM_Click
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void pbOk_OnSAM_Click(object sender,
                                      WindowActionsEventArgs e)
        {

            e.Handled = true;




            //Berechtigung
            if (!General.Var.Statics.CiFenster.Recht((SalNumber)10))
            {
                // Without right 10 the click returns false and sends nothing. A hidden button
                // could still receive a sent click, so the check is repeated here.
                e.Return = (SalNumber)false;
                return;

            }

            // SendMessage is synchronous, so the wait cursor shows for as long as the table takes
            // to process PM.Enter.
            Sal.WaitCursor(true);
            base.SendMessage(PM.Enter, (SalNumber)0, (SalNumber)0);
            Sal.WaitCursor(false);

#pragma warning disable 0253

        }
        /// <summary>
        /// Aktionen beim SAM_Create
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void pbDrucken_OnSAM_Create(object sender,
                                            WindowActionsEventArgs e)
        {

            e.Handled = true;

            pbDrucken.DisableWindow();
#pragma warning disable 0253

        }


        /// <summary>
        /// Aktionen beim SAM_Click
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void pbDrucken_OnSAM_Click(object sender,
                                           WindowActionsEventArgs e)
        {

            e.Handled = true;
            Sal.WaitCursor(true);
            // The wParam of the current message selects the lParam of message 17886: true sends 1
            // and false sends 2. pbArchiv sends the same message number with 8.
            if ((bool)Sys.wParam)
            {
                base.SendMessage((SalNumber)17886, (SalNumber)0, (SalNumber)1);
            }
            else
            {
                base.SendMessage((SalNumber)17886, (SalNumber)0, (SalNumber)2);
            }
            Sal.WaitCursor(false);
#pragma warning disable 0253

        }

        /// <summary>
        /// Aktionen beim SAM_Create
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void pbArchiv_OnSAM_Create(object sender,
                                           WindowActionsEventArgs e)
        {

            e.Handled = true;




            //Parent
            Sal.SendClassMessage((SalNumber)Sys.SAM_Create, Sys.wParam, Sys.lParam);




            //Basis-Dialog
            if ((bool)bPar_Planzahlen)
            {
                pbArchiv.DMS_Init(Basis.Var.Statics.ghSqlFind, (SalNumber)272039937);
            }
            else
            {
                pbArchiv.DMS_Init(Basis.Var.Statics.ghSqlFind, (SalNumber)272039938);
            }
            pbArchiv.DisableWindow();
#pragma warning disable 0253

        }
        /// <summary>
        /// Aktionen beim SAM_Click
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void pbArchiv_OnSAM_Click(object sender,
                                          WindowActionsEventArgs e)
        {

            e.Handled = true;

            Sal.WaitCursor(true);
            // This is the same message 17886 that pbDrucken sends, but with lParam 8 instead of 1
            // or 2.
            base.SendMessage((SalNumber)17886, (SalNumber)0, (SalNumber)8);
            Sal.WaitCursor(false);
#pragma warning disable 0253

        }
        /// <summary>
        /// Aktionen beim SAM_Click
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void pbEsc_OnSAM_Click(object sender,
                                       WindowActionsEventArgs e)
        {

            e.Handled = true;


            // Both sides pass through StrPrepareButtonTextToCompare, and the close text passes
            // through NLSTranslate first. As a result the comparison follows the current
            // translation and applies the same normalising to both texts.
            if (Basis.Int.StrPrepareButtonTextToCompare(Basis.Int.GlobalWindowTextX(pbEsc)) == Basis.Int.StrPrepareButtonTextToCompare(Basis.Int.NLSTranslate((SalString)"schli&eßen")))
            {
                //'Abbruch oder Ok mit keine Änderung' -->Beenden
                Sal.SendClassMessage((SalNumber)Sys.SAM_Click, Sys.wParam, Sys.lParam);
            }
            else
            {
                //'Abbruch mit Änderung' --> 1. setzt Flag auf keine Änderung
                //                           2. löst erneut Esc aus, dann aber 'Abbruch oder Ok mit keine Änderung'
                pbEinlesen.PostMessage((SalNumber)Sys.SAM_Click, (SalNumber)0, (SalNumber)0);
            }
#pragma warning disable 0253
        }





        /// <summary>
        /// Aktionen beim PM_Hallo
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void pbEsc_OnPM_Hallo(object sender,
                                      WindowActionsEventArgs e)
        {

            e.Handled = true;

            //Abfrage auf Button-Text --> notwendig bei Umschaltung in Parent (tblBasis_Edit)
            if (Basis.Int.StrPrepareButtonTextToCompare(Basis.Int.GlobalWindowTextX(pbEsc)) == Basis.Int.StrPrepareButtonTextToCompare(Basis.Int.NLSTranslate((SalString)"schli&eßen")))
            {
                // This runs only while the caption still reads the close text. After it is
                // switched, a later PM_Hallo finds the cancel text and changes nothing. Print and
                // archive stay disabled until something else enables them.
                pbEsc.SetText(Basis.Int.NLSTranslate((SalString)"abbr&echen"));
                pbDrucken.DisableWindow();
                pbArchiv.DisableWindow();
            }

#pragma warning disable 0253

        }

        /// <summary>
        /// Aktionen beim SAM_Click
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void cbCalcSum_OnSAM_Click(object sender,
                                           WindowActionsEventArgs e)
        {

            e.Handled = true;
            // Checked sends SAM_Click, which builds the sum row; unchecked sends SAM_DoubleClick,
            // which removes it. Both are sent synchronously, so the row exists or is gone when
            // this returns.
            if (this.cbCalcSum.Checked)
            {

                this.pbSumme.SendMessage((SalNumber)Sys.SAM_Click, (SalNumber)0, (SalNumber)0);
            }
            else
            {


                this.pbSumme.SendMessage((SalNumber)Sys.SAM_DoubleClick, (SalNumber)0, (SalNumber)0);
            }
#pragma warning disable 0253

        }

        /// <summary>
        /// Aktionen beim SAM_Click
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void pbSumme_OnSAM_Click(object sender,
                                         WindowActionsEventArgs e)
        {

            e.Handled = true;

            // If the check box is off, a click returns true without inserting anything. Once
            // cbCalcSum has been switched off, any further SAM_Click to pbSumme therefore adds no
            // row.
            if (!this.cbCalcSum.Checked)
            {
                e.Return = (SalNumber)true;
                return;
            }



            //Aktuelle Zeile und Spalte abfragen
            base.QueryFocusCell(ref this.nSaveRow, ref this.hWndCol);



            //Zeile Unten beim Umsteigen && User-Row einfügen
            this.nRowSum = base.InsertRow((SalNumber)(-2147423630));
            base.SetContextRow(this.nRowSum);
            // Flag 128 is set on the new row before any sums are taken. Every ColumnSum below
            // passes 0 and 128 as its flag arguments, so the totals depend on this flag already
            // being on the sum row.
            base.SetRowFlags(this.nRowSum, (SalNumber)128, (SalNumber)true);



            //Texte
            this.csText.Text = Basis.Int.NLSTranslate((SalString)"Summen") + ":";
            // Each of the 12 cnEig and 12 cnEur columns gets its column total in the sum row. For
            // example, data rows holding 100, 250 and 50 in cnEig1 would give 400, provided those
            // rows do not carry flag 128.
            this.cnEig1.Number = base.ColumnSum(this.cnEig1.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEig2.Number = base.ColumnSum(this.cnEig2.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEig3.Number = base.ColumnSum(this.cnEig3.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEig4.Number = base.ColumnSum(this.cnEig4.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEig5.Number = base.ColumnSum(this.cnEig5.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEig6.Number = base.ColumnSum(this.cnEig6.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEig7.Number = base.ColumnSum(this.cnEig7.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEig8.Number = base.ColumnSum(this.cnEig8.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEig9.Number = base.ColumnSum(this.cnEig9.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEig10.Number = base.ColumnSum(this.cnEig10.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEig11.Number = base.ColumnSum(this.cnEig11.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEig12.Number = base.ColumnSum(this.cnEig12.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEur1.Number = base.ColumnSum(this.cnEur1.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEur2.Number = base.ColumnSum(this.cnEur2.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEur3.Number = base.ColumnSum(this.cnEur3.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEur4.Number = base.ColumnSum(this.cnEur4.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEur5.Number = base.ColumnSum(this.cnEur5.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEur6.Number = base.ColumnSum(this.cnEur6.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEur7.Number = base.ColumnSum(this.cnEur7.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEur8.Number = base.ColumnSum(this.cnEur8.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEur9.Number = base.ColumnSum(this.cnEur9.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEur10.Number = base.ColumnSum(this.cnEur10.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEur11.Number = base.ColumnSum(this.cnEur11.GetColumnID(), (SalNumber)0, (SalNumber)128);
            this.cnEur12.Number = base.ColumnSum(this.cnEur12.GetColumnID(), (SalNumber)0, (SalNumber)128);

            // PM_Validate goes to cnSumme and cnEurSumme only after all 24 columns have been
            // filled, so their handling sees the final totals in the sum row.
            this.cnSumme.SendMessage(PM_Validate, (SalNumber)0, (SalNumber)0);
            this.cnEurSumme.SendMessage(PM_Validate, (SalNumber)0, (SalNumber)0);



            //Zeilenmerkmal 'User'ausschalten
            base.SetRowFlags(this.nRowSum, (SalNumber)8302, false);


            //zurück auf Datenzeile
            base.SetFocusCell((SalNumber)(nSaveRow), this.hWndCol, (SalNumber)0, (SalNumber)0);
            base.SetContextRow((SalNumber)(nSaveRow));


#pragma warning disable 0253

        }


        /// <summary>
        /// Aktionen beim SAM_DoubleClick
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void pbSumme_OnSAM_DoubleClick(object sender,
                                               WindowActionsEventArgs e)
        {

            e.Handled = true;

            // QuerySplitWindow takes a ref SalBoolean, so nHilfe is converted into a temporary and
            // written back after the call. nRow receives the other result.
            SalBoolean temporaryFailure = (SalBoolean) this.nHilfe;
            base.QuerySplitWindow(ref nRow, ref temporaryFailure);
            this.nHilfe = (SalNumber) temporaryFailure;

            //Zeile löschen
            if (nRow > 0)
                base.DeleteRow((SalNumber)nRowSum, (SalNumber)0);

            //Cursorgröße
            base.DefineSplitWindow((SalNumber)1, (SalBoolean)false);
#pragma warning disable 0253

        }
        

        /// <summary>
        /// Aktionen beim SAM_Click
        /// Übergabe-Parameter : sender (Senderwindow), e (WindowActionEventArgs)
        /// Rückgabe-Parameter : keine
        /// globale Variablen :  keine
        /// </summary>
        private void pbF12_OnSAM_Click(object sender, WindowActionsEventArgs e)
        {

            e.Handled = true;
            // The class's click handling runs first and SetzeMonatsspalten runs after it, so the
            // month columns are set once the class has reacted.
            Sal.SendClassMessage((SalNumber)Sys.SAM_Click, (SalNumber)0, (SalNumber)0);
            this.SetzeMonatsspalten();
#pragma warning disable 0253

        }
        #endregion //Buttons





        #endregion
    }
}

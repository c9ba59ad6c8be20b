/*
 * A selection table window that fills its base class's selection settings, then picks and restores
 * the current choice per firm. On create it sets the table, ID column and firm filter, runs the
 * class handler and registers under number 7 with CiFenster. On create complete the choice comes
 * from the constructor value, else from the profile, else the F12 button is clicked. On destroy
 * the shown choice is written back under the same profile key and the window unregisters. The new,
 * delete and OK buttons are hidden when CiFenster.Recht(7) is false.
 */
using System.Diagnostics;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;

namespace Pelsaria.PelsaLin.Chefinfo
{
    public class tblFNullSpalte : clsCif_tblNullSpalte
    {
        /// <summary>
        /// Choice passed by the opener; any nonzero value takes precedence over the value saved in
        /// the profile.
        /// </summary>
        public SalNumber nPar_Auswahl;
        /// <summary>
        /// nHilfe1 to nHilfe3 receive the three profile numbers; only nHilfe1 is used as the
        /// choice, and the other two are written back as 0.
        /// </summary>
        public SalNumber nHilfe1 = 0;
        public SalNumber nHilfe2 = 0;
        public SalNumber nHilfe3 = 0;
        public SalWindowHandle hWndCol = SalWindowHandle.Null;

        public tblFNullSpalte(SalNumber nPar_Auswahl)
        {
            // Dispose clears this static only while it still refers to this instance, so a later
            // window registered there is left alone.
            App.Statics.tblFNullSpalte = this;
            this.nPar_Auswahl = nPar_Auswahl;

            this.InitializeComponent();
        }
        public static tblFNullSpalte CreateWindow(System.Windows.Forms.Control owner, SalNumber nPar_Auswahl)
        {
            tblFNullSpalte wnd = new tblFNullSpalte(nPar_Auswahl);
            wnd.Show(owner);
            return wnd;
        }
        [DebuggerStepThrough()]
        public static new tblFNullSpalte FromHandle(SalWindowHandle handle)
        {
            return (tblFNullSpalte)SalWindow.FromHandle(handle, typeof(tblFNullSpalte));
        }
        private void tblFNullSpalte_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case UMSG.Create:
                    tblFNullSpalte_OnUMSG_Create(sender, e);
                    break;
                case Sys.SAM_CreateComplete:
                    tblFNullSpalte_OnSAM_CreateComplete(sender, e);
                    break;
                case UMSG.Destroy:
                    tblFNullSpalte_OnUMSG_Destroy(sender, e);
                    break;
            }
        }
        private void tblFNullSpalte_OnUMSG_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            this.inAuswahl = this.nPar_Auswahl;
            this.isAuswahlTabelle = "cif_darstellung";
            this.isAuswahlID = "i_darstell_refid";
            // With gsFirmRefID "5" the filter is "(i_firm_refid = 0 OR i_firm_refid = 5)", which
            // admits rows of firm 0 as well as the current firm.
            this.isAuswahlFirma = "(i_firm_refid = 0 OR i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + ")";
            this.isAuswahlFirmID = "i_firm_refid";
            //Basis
            this.isIniSection = "Chefinfo";
            this.isHilfedatei = fcGlobal_NetHelp.GetHilfePfad(1037);
            this.inHilfeNr = (SalNumber)930;

            // The selection fields above are set before the class handler runs, so the handler
            // already sees them.
            Sal.SendClassMessage(UMSG.Create, Sys.wParam, Sys.lParam);
            General.Var.Statics.CiFenster.Create(7, this, Sys.hWndMDI);

            // The macro values are filled only after the class handler and CiFenster.Create have
            // run.
            this.isNullSpalteWertMakro[0] = Basis.Var.Statics.gsFirmRefID;
            this.isNullSpalteWertMakro[3] = "1";
            this.isNullSpalteWertMakro[2] = "1997";
            this.isNullSpalteWertMakro[4] = "1";

        }
        private void tblFNullSpalte_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // A SalNumber counts as true when nonzero, so 0 means no choice was passed.
            if (this.nPar_Auswahl)
            {
                this.dfnAuswahl.Number = this.nPar_Auswahl;
                this.dfnAuswahl.SendMessage(Sys.SAM_Click, 0, 0);
            }
            else if (Basis.Int.ProfileRead3Numbers("Chefinfo", General.Var.Statics.CiFenster.Name(7, 0) + "1_" + Basis.Var.Statics.gsFirmRefID, ref this.nHilfe1, ref this.nHilfe2, ref this.nHilfe3))
            {
                this.dfnAuswahl.Number = this.nHilfe1;
                this.dfnAuswahl.SendMessage(Sys.SAM_Click, 0, 0);
            }
            else
            {
                // With no passed choice and nothing readable in the profile, the F12 button is
                // clicked instead.
                this.pbF12.SendMessage(Sys.SAM_Click, 0, 0);
            }





            // The class handler runs after the choice has been applied, and the focus is set only
            // after that.
            Sal.SendClassMessage(Sys.SAM_CreateComplete, Sys.wParam, Sys.lParam);

            this.cmbsAuswahl.SetFocus();


        }
        private void tblFNullSpalte_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // The class handler runs first, and only then is the number still shown in dfnAuswahl
            // taken as the choice to save.
            Sal.SendClassMessage(UMSG.Destroy, Sys.wParam, Sys.lParam);

            //Basis
            this.nHilfe1 = this.dfnAuswahl.Number;
            this.nHilfe2 = 0;
            this.nHilfe3 = 0;

            // This uses the same section and key as the read in create complete, so the next
            // window for the same firm restores this choice.
            Basis.Int.ProfileWrite3Numbers("Chefinfo", General.Var.Statics.CiFenster.Name(7, 0) + "1_" + Basis.Var.Statics.gsFirmRefID, this.nHilfe1, this.nHilfe2, this.nHilfe3);

            // Unregisters number 7, which was registered with CiFenster.Create during UMSG.Create.
            General.Var.Statics.CiFenster.Destroy(7);


        }
        private void pbNeu_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Create:
                    pbNeu_OnSAM_Create(sender, e);
                    break;
            }
        }
        private void pbNeu_OnSAM_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // The same rights check on 7 hides pbNeu, pbLöschen and pbOk; the class handler still
            // runs for each button afterwards.
            if (!General.Var.Statics.CiFenster.Recht(7))
            {


                this.pbNeu.HideWindow();
            }


            Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);

        }
        private void pbLöschen_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Create:
                    pbLöschen_OnSAM_Create(sender, e);
                    break;
            }
        }
        private void pbLöschen_OnSAM_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            if (!General.Var.Statics.CiFenster.Recht(7))
            {


                this.pbLöschen.HideWindow();
            }


            Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);

        }
        private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case Sys.SAM_Create:
                    pbOk_OnSAM_Create(sender, e);
                    break;
            }
        }
        private void pbOk_OnSAM_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            if (!General.Var.Statics.CiFenster.Recht(7))
            {


                this.pbOk.HideWindow();
            }


            Sal.SendClassMessage(Sys.SAM_Create, Sys.wParam, Sys.lParam);

        }
        private void InitializeComponent()
        {
            base.ToolBar.SuspendLayout();
            base.picPelsaria.BeginInit();
            base.picSage.BeginInit();
            this.SuspendLayout();
            //BEGIN NATIVE CODE
            // Beginn wo Modul mit komponenten variablen definiert sind
            this.cmbsAuswahl.Size = new System.Drawing.Size(230, 22);
            this.dfnAuswahl.Location = new System.Drawing.Point(0, 0);
            this.dfsBeschreibung.Location = new System.Drawing.Point(0, 0);
            this.lblMaskenName.Location = new System.Drawing.Point(775, 14);
            // ENDE NATIVE CODE
            this.pbLöschen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbLöschen_WindowActions);
            this.pbNeu.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbNeu_WindowActions);
            this.pbOk.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
            // abweichungen von Basis:
            this.pbDrucken.TabIndex = 15;
            base.ToolBar.Size = new System.Drawing.Size(784, 45);
            base.StatusBar.Size = new System.Drawing.Size(784, 22);
            base.dfnRowCount.TabIndex = 11;
            base.dfnSortierung.TabIndex = 9;
            base.dfsSortierung.BackColor = System.Drawing.SystemColors.Control;
            base.dfsSortierung.Location = new System.Drawing.Point(0, 0);
            base.dfsSortierung.TabIndex = 10;
            base.pbÜbernahme.TabIndex = 12;
            base.pbEsc.TabIndex = 13;
            base.pbF12.TabIndex = 14;
            base.picPelsaria.Location = new System.Drawing.Point(634, 0);
            base.picSage.Location = new System.Drawing.Point(634, 0);
            // Form des einzelnen Moduls
            this.ClientSize = new System.Drawing.Size(784, 382);
            this.Name = "tblFNullSpalte";
            this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.tblFNullSpalte_WindowActions);
            base.ToolBar.ResumeLayout(false);
            base.ToolBar.PerformLayout();
            base.picPelsaria.EndInit();
            base.picSage.EndInit();
            this.ResumeLayout(false);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }
            // The static is cleared only when it refers to this instance.
            if ((App.Statics.tblFNullSpalte == this))
            {
                App.Statics.tblFNullSpalte = null;
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
    }
}

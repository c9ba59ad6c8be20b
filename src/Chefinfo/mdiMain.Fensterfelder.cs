/*
 * Wires the click-through fields of the main MDI window to the windows they open. Each field's
 * dispatcher routes create and click actions to its own handlers. On create, a field registers its
 * window handle with the shared CiFenster registry under a fixed slot number. On click, it asks
 * the registry whether that slot's window is already open: if so, it calls Show on it, otherwise
 * it creates a new window or dialog. The later handlers open the account-sheet and GuV/balance
 * displays from prepared time-selection objects and read the Sys wParam/lParam values that arrive
 * with the message.
 */
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;

namespace Pelsaria.PelsaLin.Chefinfo
{
    public partial class mdiMain : clsMDIHera
    {
        /// <summary>
        /// Works like the other click handlers, using slot 7. Unlike most of them, it passes this
        /// window's handle as a number to Show and forwards the message parameters to the window
        /// that is already open.
        /// </summary>
        private void dfCiNullSpalte_OnSAM_Click(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Open(7) decides whether to reuse the existing window or create a new one, so only
            // one instance per slot is opened through this path.
            if (Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open(7).ToBoolean())
            {
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show(7, 0, this.WindowHandleToNumber());
                // A zero lParam only brings the window forward; a nonzero lParam also sends
                // message 16687 to the open table with the same wParam and lParam, so it can act
                // on the new request.
                if (Sys.lParam.ToBoolean())
                {
                    App.Statics.tblFNullSpalte.SendMessage(16687, Sys.wParam, Sys.lParam);
                }
            }
            else
            {
                // No window is open in slot 7, so a new one is created and receives the lParam
                // directly, with no follow-up message.
                tblFNullSpalte.CreateWindow(this, Sys.lParam);
            }
        }

        #region Control dfCiKennzahl
        /// <summary>
        /// Dispatcher for the field: create and click actions go to separate handlers, and any
        /// other action code falls through untouched.
        /// </summary>
        private void dfCiKennzahl_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                dfCiKennzahl_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                dfCiKennzahl_OnSAM_Click(sender, e);
                break;
            }
        }
        /// <summary>
        /// Registers the field's handle under slot 16. Open, SetzeAufrufer and Show in the click
        /// handler all use this slot, so the numbers must stay the same.
        /// </summary>
        private void dfCiKennzahl_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Init(16, dfCiKennzahl.ToWindowHandle());
        }

        /// <summary>
        /// Reuses the window in slot 16 if it is open, otherwise creates the key-figure table with
        /// a null handle.
        /// </summary>
        private void dfCiKennzahl_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open(16).ToBoolean())
            {
                // Calls SetzeAufrufer with a null handle before Show, so the reused window does
                // not keep a caller that was set earlier.
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.SetzeAufrufer(16, SalWindowHandle.Null);
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show(16, 0, 0);
            }
            else
            {
                tblVKennzahlen.CreateWindow(this, SalWindowHandle.Null);
            }
        }
        #endregion
        #region Control dfCiSchablone
        private void dfCiSchablone_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                dfCiSchablone_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                dfCiSchablone_OnSAM_Click(sender, e);
                break;
            }
        }
        private void dfCiSchablone_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Registers slot 8, which the click handler below checks.
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Init(8, dfCiSchablone.ToWindowHandle());
        }

        /// <summary>
        /// Brings the slot 8 window up with this window's handle as the third Show argument, or
        /// creates the template table with a null handle.
        /// </summary>
        private void dfCiSchablone_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open(8).ToBoolean())
            {
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show(8, 0, this.WindowHandleToNumber());
            }
            else
            {
                tblVPlanSchablone.CreateWindow(this, SalWindowHandle.Null);
            }
        }
        #endregion
        #region Control dfCiPlanzahl
        private void dfCiPlanzahl_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                dfCiPlanzahl_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                dfCiPlanzahl_OnSAM_Click(sender, e);
                break;
            }
        }
        private void dfCiPlanzahl_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Registers slot 10, which dfCiPlanzahl_OnSAM_Click below checks through Open(10).
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Init(10, dfCiPlanzahl.ToWindowHandle());
        }

        /// <summary>
        /// When slot 10 is not open, the user first picks a structure in a modal dialog, and the
        /// table is created only if the dialog returns true.
        /// </summary>
        private void dfCiPlanzahl_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open(10).ToBoolean())
            {
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show(10, 0, 0);
            }
            else
            {
                // The dialog is given the slot number 10 and receives the global gnSqlFetch and
                // the field nHilfe by reference; nHilfe holds the choice that is passed to the
                // table.
                if (dlgAufbauAuswahl.ModalDialog(this, 10, ref Pelsaria.PelsaLin.Basis.Var.Statics.gnSqlFetch, ref nHilfe))
                {
                    // Opens only after a confirmed selection; if the dialog is cancelled, the
                    // click does nothing more.
                    tblPlanzahl.CreateWindow(this, nHilfe);
                }
            }
        }
        #endregion
        #region Control dfCiPerSalden
        private void dfCiPerSalden_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                dfCiPerSalden_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                dfCiPerSalden_OnSAM_Click(sender, e);
                break;
            }
        }
        private void dfCiPerSalden_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Init(11, dfCiPerSalden.ToWindowHandle());
        }

        /// <summary>
        /// Uses slot 11 but opens the same table class as slot 10, passing 0 instead of a structure
        /// selection and showing no dialog first.
        /// </summary>
        private void dfCiPerSalden_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open(11).ToBoolean())
            {
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show(11, 0, 0);
            }
            else
            {
                tblPlanzahl.CreateWindow(this, (SalNumber)0);
            }
        }
        #endregion
        #region Control dfCiPlanImport
        private void dfCiPlanImport_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                dfCiPlanImport_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                dfCiPlanImport_OnSAM_Click(sender, e);
                break;
            }
        }
        private void dfCiPlanImport_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Init(12, dfCiPlanImport.ToWindowHandle());
        }

        /// <summary>
        /// Same flow as dfCiPlanzahl_OnSAM_Click, using slot 12 and the import table. The dialog
        /// also gets the slot number, here 12.
        /// </summary>
        private void dfCiPlanImport_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open(12).ToBoolean())
            {
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show(12, 0, 0);
            }
            else
            {
                // nHilfe is a shared field, so the value picked here overwrites any value left by
                // the slot 10 path before it is passed on.
                if (dlgAufbauAuswahl.ModalDialog(this, 12, ref Pelsaria.PelsaLin.Basis.Var.Statics.gnSqlFetch, ref nHilfe))
                {
                    tblImportPlan.CreateWindow(this, nHilfe);
                }
            }
        }
        #endregion
        #region Control dfCiLiquiElement
        private void dfCiLiquiElement_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                dfCiLiquiElement_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                dfCiLiquiElement_OnSAM_Click(sender, e);
                break;
            }
        }
        private void dfCiLiquiElement_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Init(18, dfCiLiquiElement.ToWindowHandle());
        }

        /// <summary>
        /// Clears the caller for slot 18 before showing it. If the slot is not open, it creates the
        /// element table with a null handle.
        /// </summary>
        private void dfCiLiquiElement_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open(18).ToBoolean())
            {
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.SetzeAufrufer(18, SalWindowHandle.Null);
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show(18, 0, 0);
            }
            else
            {
                tblVCiLiquiElement.CreateWindow(this, SalWindowHandle.Null);
            }
        }
        #endregion
        #region Control dfCiLiquiZahlungen
        private void dfCiLiquiZahlungen_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                dfCiLiquiZahlungen_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                dfCiLiquiZahlungen_OnSAM_Click(sender, e);
                break;
            }
        }
        private void dfCiLiquiZahlungen_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Init(20, dfCiLiquiZahlungen.ToWindowHandle());
        }

        /// <summary>
        /// Slot 20 passes the lParam on in both branches: as the third Show argument when the
        /// window is reused, and as the creation argument of the payments form otherwise.
        /// </summary>
        private void dfCiLiquiZahlungen_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open(20).ToBoolean())
            {
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.SetzeAufrufer(20, SalWindowHandle.Null);
                // The caller is reset with SetzeAufrufer before Show, so the reused window does
                // not keep a caller from an earlier call.
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show(20, 0, Sys.lParam);
            }
            else
            {
                frmCif_FZahlungen.CreateWindow(this, Sys.lParam);
            }
        }
        #endregion
        #region Control dfCiLiquiZeilenAufbau
        private void dfCiLiquiZeilenAufbau_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                dfCiLiquiZeilenAufbau_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                dfCiLiquiZeilenAufbau_OnSAM_Click(sender, e);
                break;
            }
        }
        private void dfCiLiquiZeilenAufbau_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Init(22, dfCiLiquiZeilenAufbau.ToWindowHandle());
        }

        /// <summary>
        /// Same reuse-or-create pattern for slot 22: the caller is cleared, then the window is
        /// shown, or the row-structure table is created with a null handle.
        /// </summary>
        private void dfCiLiquiZeilenAufbau_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open(22).ToBoolean())
            {
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.SetzeAufrufer(22, SalWindowHandle.Null);
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show(22, 0, 0);
            }
            else
            {
                tblVCiLiquiZeilenAufbau.CreateWindow(this, SalWindowHandle.Null);
            }
        }
        #endregion
        #region Control dfBcpitKennzahl
        private void dfBcpitKennzahl_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                dfBcpitKennzahl_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                dfBcpitKennzahl_OnSAM_Click(sender, e);
                break;
            }
        }
        private void dfBcpitKennzahl_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Init(25, dfBcpitKennzahl.ToWindowHandle());
        }

        /// <summary>
        /// Slot 25 opens a modal dialog instead of a window when it is not open, so this handler
        /// blocks until the dialog closes.
        /// </summary>
        private void dfBcpitKennzahl_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open(25).ToBoolean())
            {
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.SetzeAufrufer(25, SalWindowHandle.Null);
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show(25, 0, 0);
            }
            else
            {
                dlgBcpitKennzahlen.ModalDialog(this);
            }
        }
        #endregion
        #region Control dfCiMandBereich
        private void dfCiMandBereich_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                dfCiMandBereich_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                dfCiMandBereich_OnSAM_Click(sender, e);
                break;
            }
        }
        private void dfCiMandBereich_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Init(13, dfCiMandBereich.ToWindowHandle());
        }

        /// <summary>
        /// Same flow as the slot 7 handler, using slot 13 and the area table.
        /// </summary>
        private void dfCiMandBereich_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open(13).ToBoolean())
            {
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show(13, 0, this.WindowHandleToNumber());
                // Only a nonzero lParam forwards message 16687 to the open instance through
                // App.Statics.
                if (Sys.lParam.ToBoolean())
                {
                    App.Statics.tblVMandBereich.SendMessage(16687, Sys.wParam, Sys.lParam);
                }
            }
            else
            {
                // On creation, the lParam is converted to a window handle, while slot 7 and slot
                // 14 pass it on as a number.
                tblVMandBereich.CreateWindow(this, Sys.lParam.ToWindowHandle());
            }
        }
        #endregion
        #region Control dfCiMBZuordnung
        private void dfCiMBZuordnung_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                dfCiMBZuordnung_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                dfCiMBZuordnung_OnSAM_Click(sender, e);
                break;
            }
        }
        private void dfCiMBZuordnung_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Init(14, dfCiMBZuordnung.ToWindowHandle());
        }

        /// <summary>
        /// Slot 14 follows the same pattern: Show with this window's handle, message 16687
        /// forwarded if lParam is nonzero, otherwise a new form created with the lParam.
        /// </summary>
        private void dfCiMBZuordnung_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open(14).ToBoolean())
            {
                Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show(14, 0, this.WindowHandleToNumber());
                if (Sys.lParam.ToBoolean())
                {
                    App.Statics.frmFMBZuordnung.SendMessage(16687, Sys.wParam, Sys.lParam);
                }
            }
            else
            {
                frmFMBZuordnung.CreateWindow(this, Sys.lParam);
            }
        }
        #endregion
        #region Control dfCiBWA
        private void dfCiBWA_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case Sys.SAM_Create:
                dfCiBWA_OnSAM_Create(sender, e);
                break;
            case Sys.SAM_Click:
                dfCiBWA_OnSAM_Click(sender, e);
                break;
            }
        }
        private void dfCiBWA_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Registers slot 15. The click handler below does not check this slot and always
            // creates a new window.
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Init(15, dfCiBWA.ToWindowHandle());
        }

        /// <summary>
        /// Creates a new frmFChefInfo on every click, so repeated clicks can open several
        /// instances.
        /// </summary>
        private void dfCiBWA_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The wait cursor is switched on here; this handler does not switch it off.
            Sal.WaitCursor(true);
            frmFChefInfo.CreateWindow(this, 0, Sys.lParam);
        }
        #endregion
        #region Control dfAnzKtoblatt
        /// <summary>
        /// Handles PM.Edit and the action code 16791; every other action code is ignored.
        /// </summary>
        private void dfAnzKtoblatt_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
            case PM.Edit:
                dfAnzKtoblatt_OnPM_Edit(sender, e);
                break;
            case 16791:
                dfAnzKtoblatt_OnPMFi_SetValue(sender, e);
                break;
            }
        }

        /// <summary>
        /// Builds the time selection for the account sheet and opens it for the account passed in
        /// lParam.
        /// </summary>
        private void dfAnzKtoblatt_OnPM_Edit(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // Fills ZeitAus from the lParam and the four global period bounds: year and period,
            // from and to.
            Kontoblatt.InitZeitraumAuswahlCif(ZeitAus, Sys.lParam, Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerJahrVon, Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeVon, Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerJahrBis, Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeBis);
            // If a drill-down has left a nonzero evaluation area in the global selection, it
            // replaces the one in ZeitAus.
            if (Pelsaria.PelsaLin.General.Var.Statics.gFiDrillDownZeitAus.i_nAuswertungskreis.ToBoolean())
            {
                ZeitAus.i_nAuswertungskreis = Pelsaria.PelsaLin.General.Var.Statics.gFiDrillDownZeitAus.i_nAuswertungskreis;
                // Clears the global drill-down selection after copying it, so it is applied to one
                // account sheet only and not to later ones.
                Pelsaria.PelsaLin.General.Var.Statics.gFiDrillDownZeitAus.Clear();
            }
            // Passes the account from lParam, the number 424, this field's own handle, the
            // prepared ZeitAus and 1.
            frmFKtoBlatt.CreateWindow(this, Sys.lParam, (SalNumber)424, dfAnzKtoblatt.ToWindowHandle(), ZeitAus, 1);
            // Ends the wait cursor after the sheet has been created.
            Sal.WaitCursor(false);
        }

        /// <summary>
        /// A zero lParam does nothing. A nonzero lParam first loads the drill-down object's own
        /// period from the globals, then restores the global period.
        /// </summary>
        private void dfAnzKtoblatt_OnPMFi_SetValue(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (Sys.lParam.ToBoolean())
            {
                Pelsaria.PelsaLin.General.Var.Statics.DrilldownPeriode.GetMyPeriodeFromGlobal();
                Pelsaria.PelsaLin.General.Var.Statics.DrilldownPeriode.RestoreGlobalPeriode();
            }
        }
        #endregion


        #region Control dfZeitAnzKontoblatt
        /// <summary>
        /// Routes only action code 16 to the close handler named below; all other actions are
        /// ignored.
        /// </summary>
        private void dfZeitAnzKontoblatt_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            if (e.ActionType == 16)
            {
                dfZeitAnzKontoblatt_OnSAM_Close(sender, e);
            }
        }
        #endregion

        #region Control GuVAkt
        /// <summary>
        /// Only action code 16786 triggers the display; every other action code is ignored.
        /// </summary>
        private void GuVAkt_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            if (e.ActionType == 16786)
            {
                GuVAkt_OnPMFi_Anzeige(sender, e);
            }
        }
        /// <summary>
        /// Opens the GuV/balance display for the GuVAkt object after the user confirms the dialog
        /// and the check succeeds, setting e.Return to false on either failure.
        /// </summary>
        private void GuVAkt_OnPMFi_Anzeige(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            // The dialog edits GuVAkt.ZeitAus in place and is given the wParam and whether the
            // global client is a head or normal client. A cancel ends the handler.
            if (!dlgFiAGuVBilanz.ModalDialog(this, GuVAkt.ZeitAus, Sys.wParam, Pelsaria.PelsaLin.Basis.Var.Statics.GlobalMandant.IsKopforNorm(), 0))
            {
                Sal.WaitCursor(false);
                // Reports false as the result of the message, so the sender can tell the display
                // was not opened.
                e.Return = ((SalNumber)(false));
                return;
            }
            // Checks the wParam against the evaluation area and structure ID chosen in the dialog;
            // if the check fails, nothing is opened.
            if (!GuVBilanz.Check(Sys.wParam, GuVAkt.ZeitAus.i_nAuswertungskreis, GuVAkt.ZeitAus.nAufbauID))
            {
                e.Return = ((SalNumber)(false));
                return;
            }
            Sal.WaitCursor(false);
            // The output type chosen in the dialog selects the window: 1 opens the form, 4 opens
            // the table. Any other value opens nothing and leaves hWndAnzeige as it was.
            if (GuVAkt.ZeitAus.nAusgabeArt == 1)
            {
                // Stores the handle of the new display in GuVAkt.hWndAnzeige, and the object
                // itself is passed to the window.
                GuVAkt.hWndAnzeige = frmFiFGuVBilanz.CreateWindow(this, GuVAkt.ZeitAus, GuVAkt).ToWindowHandle();
            }
            else
            {
                if (GuVAkt.ZeitAus.nAusgabeArt == 4)
                {
                    GuVAkt.hWndAnzeige = tblFiTGuVBilanz.CreateWindow(this, GuVAkt.ZeitAus, GuVAkt).ToWindowHandle();
                }
            }
        }
        #endregion

        #region Control GuVPer
        private void GuVPer_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            if (e.ActionType == 16786)
            {
                GuVPer_OnPMFi_Anzeige(sender, e);
            }
        }
        /// <summary>
        /// Same logic as GuVAkt_OnPMFi_Anzeige, applied to the GuVPer object and its own ZeitAus
        /// and hWndAnzeige.
        /// </summary>
        private void GuVPer_OnPMFi_Anzeige(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            e.Handled = true;
            if (!dlgFiAGuVBilanz.ModalDialog(this, GuVPer.ZeitAus, Sys.wParam, Pelsaria.PelsaLin.Basis.Var.Statics.GlobalMandant.IsKopforNorm(), 0))
            {
                Sal.WaitCursor(false);
                e.Return = ((SalNumber)(false));
                return;
            }
            if (!GuVBilanz.Check(Sys.wParam, GuVPer.ZeitAus.i_nAuswertungskreis, GuVPer.ZeitAus.nAufbauID))
            {
                e.Return = ((SalNumber)(false));
                return;
            }
            Sal.WaitCursor(false);
            // Output type 1 opens the form and 4 opens the table; other values create no window
            // for GuVPer.
            if (GuVPer.ZeitAus.nAusgabeArt == 1)
            {
                GuVPer.hWndAnzeige = frmFiFGuVBilanz.CreateWindow(this, GuVPer.ZeitAus, GuVPer).ToWindowHandle();
            }
            else
            {
                if (GuVPer.ZeitAus.nAusgabeArt == 4)
                {
                    GuVPer.hWndAnzeige = tblFiTGuVBilanz.CreateWindow(this, GuVPer.ZeitAus, GuVPer).ToWindowHandle();
                }
            }
        }
        #endregion
        #region Control BilanzAkt
        /// <summary>
        /// Like the GuV dispatchers, this forwards only action code 16786 to the display handler
        /// for BilanzAkt.
        /// </summary>
        private void BilanzAkt_WindowActions(System.Object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
        {
            if (e.ActionType == 16786)
            {
                BilanzAkt_OnPMFi_Anzeige(sender, e);
            }
        }
        #endregion
    }
}

/*
 * Opens a borderless, zero-size modal dialog that hosts one child table window, chosen by
 * `nPar_Aufbauart`, and returns the choice made in that child. After creation completes, the child
 * window is created and focused by a posted PM_SetFocus. The child answers with PM_Hallo, carrying
 * the company in `wParam` and the selection in `lParam`. When `lParam` is non-zero, both are
 * stored and the dialog ends with `lParam`, and `ModalDialog` then copies the stored values back
 * to the caller's ref parameters.
 */
namespace Pelsaria.PelsaLin.Chefinfo
{
    using Pelsaria.PPJ.Runtime;
    using Pelsaria.PPJ.Runtime.Windows;
    using Pelsaria.PelsaLin.Basis;


    public class dlgAufbauAuswahl : clsDlgSpr
    {
        private const int SAM_CreateComplete = 8248;
        private const int uMsg_Create = 16393;
        private const int PM_Hallo = 16686;
        private const int PM_SetFocus = 16729;


        public SalNumber nPar_Aufbauart = (SalNumber)0;
        public SalNumber nRPar_Firma = (SalNumber)0;
        public SalNumber nRPar_Auswahl = (SalNumber)0;


        private System.ComponentModel.IContainer components;
        private SalWindowHandle childwindow = SalWindowHandle.Null;




        public dlgAufbauAuswahl(SalNumber nPar_Aufbauart, SalNumber nRPar_Firma, SalNumber nRPar_Auswahl)
        {
            // The static slot lets other windows reach the open dialog, and `Dispose` clears it
            // again.
            App.Statics.dlgAufbauAuswahl = this;

            this.nPar_Aufbauart = nPar_Aufbauart;
            this.nRPar_Firma = nRPar_Firma;
            this.nRPar_Auswahl = nRPar_Auswahl;


            InitializeComponent();
        }

        public static SalNumber ModalDialog(System.Windows.Forms.Control owner, SalNumber nPar_Aufbauart, ref SalNumber nRPar_Firma, ref SalNumber nRPar_Auswahl)
        {
            dlgAufbauAuswahl f = new dlgAufbauAuswahl(nPar_Aufbauart, nRPar_Firma, nRPar_Auswahl);
            // The stored values are read back only after `ShowDialog` returns, so the caller gets
            // the values as PM_Hallo left them, or its own inputs when nothing was chosen.
            SalNumber ret = f.ShowDialog(owner);

            nRPar_Firma = f.nRPar_Firma;
            nRPar_Auswahl = f.nRPar_Auswahl;

            return ret;
        }


        public new static dlgAufbauAuswahl FromHandle(SalWindowHandle handle)
        {
            return (dlgAufbauAuswahl)SalWindow.FromHandle(handle, typeof(dlgAufbauAuswahl));
        }


        private void InitializeComponent()
        {
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.TabStop = true;
            this.ToolBar.Create = false;

            this.ClientArea.Name = "ClientArea";
            this.ClientArea.AutoScroll = false;
            this.ClientArea.BorderStyle = System.Windows.Forms.BorderStyle.None;

            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Create = false;

            this.Name = "dlgAufbauAuswahl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;

            this.WindowActions += new WindowActionsEventHandler(dlgAufbauAuswahl_WindowActions);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The static slot is cleared only while it still points to this instance, so a newer
            // dialog stays registered.
            if (ReferenceEquals(App.Statics.dlgAufbauAuswahl, this))
            {
                App.Statics.dlgAufbauAuswahl = null;
            }

            base.Dispose(disposing);
        }


        #region Window Events

        private void dlgAufbauAuswahl_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case uMsg_Create:
                    dlgAufbauAuswahl_OnUMSG_Create(sender, e);
                    break;

                case SAM_CreateComplete:
                    dlgAufbauAuswahl_OnSAM_CreateComplete(sender, e);
                    break;


                case PM_Hallo:
                    dlgAufbauAuswahl_OnPM_Hallo(sender, e);
                    break;

                case PM_SetFocus:
                    dlgAufbauAuswahl_OnPM_SetFocus(sender, e);
                    break;
            }
        }

        private void dlgAufbauAuswahl_OnUMSG_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // The dialog itself stays invisible and only serves as a frame for the child window.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Size = new System.Drawing.Size(0, 0);
        }

        private void dlgAufbauAuswahl_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // Values 2, 5, 10 and 12 each pick a child table, and any other value ends the dialog
            // with 0.
            if (nPar_Aufbauart == 2) // Vorlage f. Auswertungen
            {
                childwindow = tblVAuswertung.CreateWindow(this, this);
            }
            else if (nPar_Aufbauart == 5) // Vorlage Organisation
            {
                childwindow = tblVDarstellung.CreateWindow(this, this);
            }
            else if (nPar_Aufbauart == 10 || nPar_Aufbauart == 12)
            {
                childwindow = tblVSzenario.CreateWindow(this, this);
            }
            else
            {
                EndDialog(0);
            }


            // Posting rather than sending delays the focus change until the current message has
            // been handled.
            PostMessage(PM_SetFocus, 0, 0);
        }
        
        private void dlgAufbauAuswahl_OnPM_Hallo(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // A zero `lParam` leaves the stored company and selection unchanged but still ends the
            // dialog, with 0 as the result.
            if ((bool)Sys.lParam)
            {
                nRPar_Firma = Sys.wParam;
                nRPar_Auswahl = Sys.lParam;
            }

            EndDialog(Sys.lParam);
        }

        private void dlgAufbauAuswahl_OnPM_SetFocus(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            childwindow.SetFocus();
        }

        #endregion

    }
}

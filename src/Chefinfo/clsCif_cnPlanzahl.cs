/*
 * Amount field for plan figures, driven by three window messages sent to its handler. On create it
 * applies the global decimal format and a fixed currency setting. On focus it stores the current
 * number in a static field, which every instance shares, so only the last focused field's value
 * survives. On validate it runs the inherited validation first and, only if that succeeds, asks
 * the form's plan figure table to process the edited column.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using System.Diagnostics;

namespace Pelsaria.PelsaLin.Chefinfo
{
    /// <summary>
    /// Class for Wertobjekt cnPlanzahl on window clsCif for table tblPlanzahl
    /// </summary>
    public class clsCif_cnPlanzahl : General.clsCif_ContextBetrag
    {
		#region Constructor

		/// <summary>
		/// Class constructor
		/// </summary>
		public clsCif_cnPlanzahl () {
			InitializeComponent();
            }

		private void InitializeComponent() {
			Name = "clsCif_cnPlanzahl";
			WindowActions += new WindowActionsEventHandler(clsCif_cnPlanzahl_WindowActions);
            }

        #endregion Constructor 
		#region Methods

        /// <summary>
        /// Any other message is left unhandled so that default processing still applies.
        /// </summary>
        private void clsCif_cnPlanzahl_WindowActions(object sender, WindowActionsEventArgs e) {
            switch (e.ActionType) {
                case Sys.SAM_Create:
                    this.clsCif_cnPlanzahl_OnSAM_Create(sender, e);
                    return;
                case Sys.SAM_SetFocus:
                    this.clsCif_cnPlanzahl_OnSAM_SetFocus(sender, e);
                    return;
                case Sys.SAM_Validate:
                    this.clsCif_cnPlanzahl_OnSAM_Validate(sender, e);
                    return;
                default:
                    return;
            }
        }

        private void clsCif_cnPlanzahl_OnSAM_Create(object sender, WindowActionsEventArgs e) {
            e.Handled = true;
            base.SetFormat(Basis.Var.Statics.gsDecimalFormat);
            base.SetWährungFix(1);
        }

        private void clsCif_cnPlanzahl_OnSAM_SetFocus(object sender, WindowActionsEventArgs e) {
            e.Handled = true;
            // The value is kept before any edit, so a later step can compare it with the new
            // input.
            clsCif_cnPlanzahl.knOldValue = this.Number;
        }

        private void clsCif_cnPlanzahl_OnSAM_Validate(object sender, WindowActionsEventArgs e) {
            e.Handled = true;
            // Returning 0 when the inherited validation fails rejects the input and skips the
            // column processing below.
            if (!Sal.SendClassMessage(Sys.SAM_Validate, Sys.wParam, Sys.lParam)) {
                e.Return = 0;
                return;
            }
            // Sys.hWndForm resolves to the form that contains this field, which must be a
            // tblPlanzahl.
            tblPlanzahl.FromHandle(Sys.hWndForm).SpalteEdit();
            e.Return = 1;
        }
        
		[DebuggerStepThrough]
		public static implicit operator clsCif_cnPlanzahl(clsGlobalGeldbetrag super) {
			// Throws InvalidCastException if the wrapped derived object is not this class.
			return (clsCif_cnPlanzahl)super._derived;
		}
		[DebuggerStepThrough]
		public static new clsCif_cnPlanzahl FromHandle(SalWindowHandle handle) {
			return (clsCif_cnPlanzahl)SalWindow.FromHandle(handle, typeof(clsCif_cnPlanzahl));
		}
		#endregion Methods 
		#region Fields

		public static SalNumber knOldValue = 0;
		#endregion Fields 
	}
}

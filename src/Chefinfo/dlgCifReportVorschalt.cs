/*
 * A borderless, zero-size modal dialog that acts as a launcher: when creation completes it opens
 * frmFChefInfo for the given report ID, then stays modal until window message 16686 arrives and
 * ends it. The constructor stores the instance in a global static slot, and Dispose clears that
 * slot.
 */
namespace Pelsaria.PelsaLin.Chefinfo
{
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;

	using Pelsaria.PPJ.Runtime;
	using Pelsaria.PPJ.Runtime.Visual;
	using Pelsaria.PPJ.Runtime.Windows;
	using Pelsaria.PPJ.Runtime.Api;
	using Pelsaria.PPJ.Runtime.XSal;
	using Sal = Pelsaria.PPJ.Runtime.Sal;
	/// <summary>Summary description for dlgCifReportVorschalt.</summary>
	/// <remarks>Code for window 'dlgCifReportVorschalt'.</remarks>
	public class dlgCifReportVorschalt : Pelsaria.PelsaLin.Basis.clsGlobalDialog
	{
		public SalNumber lp_nReportID;

		public dlgCifReportVorschalt(SalNumber lp_nReportID) 
		{
			App.Statics.dlgCifReportVorschalt = this;
			this.lp_nReportID = lp_nReportID;
			InitializeComponent();
		}

		public static SalNumber ModalDialog(Control owner, SalNumber lp_nReportID)
		{
			// The integer from ShowDialog is the value passed to EndDialog in the message 16686
			// handler, cast to SalNumber.
			return (SalNumber) new dlgCifReportVorschalt(lp_nReportID).ShowDialog(owner);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static dlgCifReportVorschalt FromHandle(SalWindowHandle handle)
		{
			return (dlgCifReportVorschalt) SalWindow.FromHandle(handle, typeof(dlgCifReportVorschalt));
		}

    #region Generated Windows Designer code
    #region SalPropertyAndFieldDeclarations
    #endregion

    // NOTE: The following procedure is required by the SAL Windows Designer
		private void dlgCifReportVorschalt_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create :
					dlgCifReportVorschalt_OnSAM_Create(sender, e);
					break;
				case Sys.SAM_CreateComplete :
					dlgCifReportVorschalt_OnSAM_CreateComplete(sender, e);
					break;
				case 16686 :
					dlgCifReportVorschalt_OnPM_Hallo(sender, e);
					break;
			}
		}

		private void dlgCifReportVorschalt_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			this.FormBorderStyle = FormBorderStyle.None;
			// With no border and zero size, the dialog takes no visible space on screen.
			this.Size = new Size(0, 0);
		}

		private void dlgCifReportVorschalt_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			// This dialog is passed as the owner window, together with the report ID and the
			// mandant's IsKopforNorm result converted to SalNumber.
			frmFChefInfo.CreateWindow(this, lp_nReportID, (SalNumber) Pelsaria.PelsaLin.Basis.Var.Statics.GlobalMandant.IsKopforNorm());
		}

		private void dlgCifReportVorschalt_OnPM_Hallo(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// A nonzero wParam ends the dialog with 1 and zero ends it with 0, so ModalDialog
			// returns 1 or 0.
			if ((bool) Sys.wParam)
			{
				EndDialog(1);
			}
			else
			{
				EndDialog(0);
			}
		}

		private IContainer components;

		private void InitializeComponent()
		{
			((System.Windows.Forms.Control) this.ClientArea).SuspendLayout();
			((System.Windows.Forms.Control) this).SuspendLayout();
			((System.Windows.Forms.Control) this.ToolBar).Name = "ToolBar";
			((System.Windows.Forms.Panel) this.ToolBar).TabStop = true;
			((System.Windows.Forms.Control) this.ClientArea).Name = "ClientArea";
			((System.Windows.Forms.ScrollableControl) this.ClientArea).AutoScroll = false;
			((System.Windows.Forms.Panel) this.ClientArea).BorderStyle = System.Windows.Forms.BorderStyle.None;
			((System.Windows.Forms.Control) this.ClientArea).Controls.Add((System.Windows.Forms.Control) this.pbEsc);
			((System.Windows.Forms.Control) this.ClientArea).Controls.Add((System.Windows.Forms.Control) this.pbOk);
			((System.Windows.Forms.Control) this.ClientArea).Controls.Add((System.Windows.Forms.Control) this.frame1);
			((System.Windows.Forms.Control) this.StatusBar).Name = "StatusBar";
			((System.Windows.Forms.Control) this.frame1).Name = "frame1";
			((System.Windows.Forms.Control) this.frame1).Controls.Add((System.Windows.Forms.Control) this.dfsAktion);
			((System.Windows.Forms.Control) this.frame1).TabIndex = 0;
			((System.Windows.Forms.Control) this.dfsAktion).Name = "dfsAktion";
			((System.Windows.Forms.Control) this.dfsAktion).TabIndex = 0;
			((System.Windows.Forms.Control) this.pbOk).Name = "pbOk";
			((System.Windows.Forms.Control) this.pbOk).TabIndex = 1;
			((System.Windows.Forms.Control) this.pbEsc).Name = "pbEsc";
			((System.Windows.Forms.Control) this.pbEsc).TabIndex = 2;
			((System.Windows.Forms.Control) this).Name = "dlgCifReportVorschalt";
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dlgCifReportVorschalt_WindowActions);
			((System.Windows.Forms.Control) this.ClientArea).ResumeLayout(false);
			((System.Windows.Forms.Control) this).ResumeLayout(false);
		}
    #endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			// The slot is cleared only if it still refers to this instance, so a registration by a
			// newer instance is left in place.
			if (App.Statics.dlgCifReportVorschalt == this) App.Statics.dlgCifReportVorschalt = null;
			base.Dispose(disposing);
		}
	}
}

// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL window class SalForm, written from its callers.
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalForm : Form, ISalWindow {
		// SAL top-level window (form window, dialog box, MDI window): sends SAM_Create to its items and itself
		// when it is created, SAM_CreateComplete when shown, SAM_Close when the user closes it, SAM_Destroy at the end.
		private bool destroying;
		private SalNumber dialogReturn = 0;
		private bool created;

		public SalForm() {
			KeyPreview = true;
			StartPosition = FormStartPosition.Manual;
			AutoScaleMode = AutoScaleMode.None;
		}

		/// <summary>Shows the window; owned by an MDI window it becomes its MDI child (SalCreateWindow).</summary>
		public void Show(Control owner) {
			Form ownerForm = SalWindowTree.FormOf(owner) as Form;
			if (ownerForm != null && ownerForm.IsMdiContainer && !IsMdiContainer) {
				MdiParent = ownerForm;
				base.Show();
			} else if (ownerForm != null && ownerForm.MdiParent != null && !IsMdiContainer) {
				MdiParent = ownerForm.MdiParent;
				base.Show();
			} else {
				// a top-level window the designer gave no place comes up in the middle of the screen
				if (Location == System.Drawing.Point.Empty) {
					StartPosition = FormStartPosition.CenterScreen;
				}
				if (ownerForm != null) {
					base.Show(ownerForm);
				} else {
					base.Show();
				}
			}
		}

		/// <summary>SalModalDialog: shows the window modal and returns what SalEndDialog gave.</summary>
		public SalNumber ShowDialog(Control owner) {
			Form ownerForm = SalWindowTree.FormOf(owner) as Form;
			if (ownerForm != null) {
				StartPosition = FormStartPosition.CenterParent;
				base.ShowDialog(ownerForm);
			} else {
				StartPosition = FormStartPosition.CenterScreen;
				base.ShowDialog();
			}
			return dialogReturn;
		}

		/// <summary>SalEndDialog: closes a modal window with a return value.</summary>
		public SalBoolean EndDialog(SalNumber result) {
			dialogReturn = result;
			destroying = true;
			if (Modal) {
				DialogResult = DialogResult.OK;
			} else {
				Close();
			}
			return true;
		}

		/// <summary>Runs SAM_Create once: to the window itself, then to every item (SAM_CreateComplete follows when all are created).</summary>
		protected void SendCreateMessages() {
			if (created) {
				return;
			}
			created = true;
			SalMessaging.Send(this, Sys.SAM_Create, 0, 0);
			foreach (Control c in SalWindowTree.Children(this)) {
				SalMessaging.Send(c, Sys.SAM_Create, 0, 0);
			}
		}

		/// <summary>A push button's accelerator key (e.g. F8) clicks it wherever the focus is in the window; a hidden
		/// button's accelerator works too (SAL), disabling the button turns it off.</summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			if (keyData != Keys.None) {
				foreach (Control c in SalWindowTree.Children(this)) {
					if (c is SalPushbutton pb && pb.AcceleratorKey == keyData && pb.Enabled) {
						SalMessaging.Send(pb, Sys.SAM_Click, 0, 0);
						return true;
					}
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			SendCreateMessages();
		}

		protected override void OnShown(EventArgs e) {
			base.OnShown(e);
			// a modal window is shown before Windows Forms disables the other windows for its loop: windows it opens in
			// SAM_CreateComplete (a chooser's list) must come after that, or they stay disabled
			if (Modal) {
				BeginInvoke((Action)(() => SalMessaging.Send(this, Sys.SAM_CreateComplete, 0, 0)));
			} else {
				SalMessaging.Send(this, Sys.SAM_CreateComplete, 0, 0);
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e) {
			base.OnFormClosing(e);
			if (!destroying && !e.Cancel && (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None)) {
				SalNumber r = SalMessaging.SendRaw(this, Sys.SAM_Close, 0, 0);
				if (!r.IsNull && r == 0) {
					e.Cancel = true;
				}
			}
			destroying = false;
		}

		private bool destroyed;

		/// <summary>SAM_Destroy to the window and its items, once, before Windows Forms disposes the window (mono disposes
		/// an MDI child inside OnClosed).</summary>
		protected override void OnClosed(EventArgs e) {
			if (!destroyed) {
				destroyed = true;
				SalMessaging.Send(this, Sys.SAM_Destroy, 0, 0);
				foreach (Control c in SalWindowTree.Children(this)) {
					SalMessaging.Send(c, Sys.SAM_Destroy, 0, 0);
				}
			}
			base.OnClosed(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e) {
			base.OnFormClosed(e);
		}

		/// <summary>Closes the window without SAM_Close (SalDestroyWindow).</summary>
		internal void DestroyForm() {
			destroying = true;
			Close();
		}

		public string IconName { get; set; }

		/// <summary>Shows a text in the window's status bar (the item named StatusBar).</summary>
		public virtual SalBoolean SetStatusBarText(SalString text) {
			Control bar = Controls.Find("StatusBar", true).Length > 0 ? Controls.Find("StatusBar", true)[0] : null;
			if (bar == null) {
				return false;
			}
			bar.Text = text;
			return true;
		}

		#region SAL window (common to every SAL window class)
		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Send(this, (int)msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Post(this, (int)msg, wParam, lParam);
		public void SendMessageToChildren(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.SendToChildren(this, (int)msg, wParam, lParam);
		public SalBoolean HideWindow() { Visible = false; return true; }
		public SalBoolean ShowWindow() { Visible = true; return true; }
		public SalBoolean SetWindowText(SalString text) { Text = text; return true; }
		public SalBoolean DestroyWindow() => SalWindowDefaults.Destroy(this);
		public SalNumber ToNumber() => Sal.WindowHandleToNumber(this);
		#endregion
	}
}

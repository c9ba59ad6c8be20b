// Ersatz für Pelsaria.PPJ.Runtime: die SAL-Fensterklasse SalForm (Formfenster, Dialog, MDI-Fenster: SAM_Create,
// SAM_CreateComplete, SAM_Close, SAM_Destroy).
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalForm : Form, ISalWindow {
		private bool destroying;
		private SalNumber dialogReturn = 0;
		private bool created;

		public SalForm() {
			KeyPreview = true;
			StartPosition = FormStartPosition.Manual;
			AutoScaleMode = AutoScaleMode.None;
		}

		public void Show(Control owner) {
			Form ownerForm = SalWindowTree.FormOf(owner) as Form;
			if (ownerForm != null && ownerForm.IsMdiContainer && !IsMdiContainer) {
				MdiParent = ownerForm;
				base.Show();
			} else if (ownerForm != null && ownerForm.MdiParent != null && !IsMdiContainer) {
				MdiParent = ownerForm.MdiParent;
				base.Show();
			} else {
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

		// das Tastenkürzel eines Knopfs klickt ihn, wo immer der Fokus im Fenster ist; auch das eines verborgenen (SAL), eines gesperrten nicht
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
			// ein modales Fenster erscheint, bevor Windows Forms die anderen sperrt: was es in SAM_CreateComplete öffnet
			// (die Liste einer Auswahl), muss danach kommen, sonst bliebe es gesperrt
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

		// SAM_Destroy vor dem Freigeben des Fensters, einmal: mono gibt ein MDI-Kind schon in OnClosed frei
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

		internal void DestroyForm() {
			destroying = true;
			Close();
		}

		public string IconName { get; set; }

		public virtual SalBoolean SetStatusBarText(SalString text) {
			Control bar = Controls.Find("StatusBar", true).Length > 0 ? Controls.Find("StatusBar", true)[0] : null;
			if (bar == null) {
				return false;
			}
			bar.Text = text;
			return true;
		}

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
	}
}

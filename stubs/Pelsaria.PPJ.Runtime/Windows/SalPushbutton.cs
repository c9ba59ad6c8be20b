// Ersatz für Pelsaria.PPJ.Runtime: die SAL-Fensterklasse SalPushbutton (Klick und Tastenkürzel schicken SAM_Click).
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalPushbutton : Button, ISalWindow {
		public Keys AcceleratorKey { get; set; } = Keys.None;

		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			SalMessaging.Send(this, Sys.SAM_Click, 0, 0);
		}

		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Send(this, (int)msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Post(this, (int)msg, wParam, lParam);
		public SalBoolean HideWindow() { Visible = false; return true; }
		public SalBoolean EnableWindow() { Enabled = true; return true; }
		public SalBoolean DisableWindow() { Enabled = false; return true; }
		public SalBoolean EnableWindow(SalBoolean enable) { Enabled = enable; return true; }
		public SalBoolean SetFocus() => SalWindowDefaults.SetFocus(this);
		public SalBoolean SetWindowText(SalString text) { Text = text; return true; }
		public SalWindowHandle GetParent() => SalWindowDefaults.ParentOf(this);
		public SalNumber ToNumber() => Sal.WindowHandleToNumber(this);
	}
}

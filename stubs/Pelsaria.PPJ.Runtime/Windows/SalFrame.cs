// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL window class SalFrame, written from its callers.
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalFrame : Panel, ISalWindow {
		// SAL frame (a plain container), also used as tool bar and status bar.

		#region SAL window (common to every SAL window class)
		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		public SalBoolean DisableWindow() { Enabled = false; return true; }
		#endregion
	}
}

// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL window class SalGroupBox, written from its callers.
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalGroupBox : GroupBox, ISalWindow {
		// SAL group box (a frame with a caption).

		#region SAL window (common to every SAL window class)
		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		#endregion
	}
}

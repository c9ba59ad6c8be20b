// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL window class SalBackgroundText, written from its callers.
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalBackgroundText : Label, ISalWindow {
		// SAL background text (a label).

		#region SAL window (common to every SAL window class)
		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		#endregion
	}
}

// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: the Vis progress meter control.
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime.Vis {
	public class VisMeter : ProgressBar, ISalWindow {
		// Vis progress meter: shows a percentage (0..100).
		public SalBoolean SetProgress(SalNumber percent) {
			Value = Math.Max(Minimum, Math.Min(Maximum, percent.IsNull ? 0 : (int)percent));
			return true;
		}

		#region SAL window (common to every SAL window class)
		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		#endregion
	}
}

// Ersatz für Pelsaria.PPJ.Runtime: die SAL-Fensterklasse SalBackgroundText (Hintergrundtext).
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalBackgroundText : Label, ISalWindow {
		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
	}
}

// Ersatz für Pelsaria.PPJ.Runtime: die SAL-Fensterklasse SalFrame (Rahmen, auch Werkzeug- und Statusleiste).
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalFrame : Panel, ISalWindow {
		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		public SalBoolean DisableWindow() { Enabled = false; return true; }
	}
}

// Ersatz für Pelsaria.PPJ.Runtime: die Fortschrittsanzeige VisMeter der Vis-Bibliothek (Prozent 0..100).
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime.Vis {
	public class VisMeter : ProgressBar, ISalWindow {
		public SalBoolean SetProgress(SalNumber percent) {
			Value = Math.Max(Minimum, Math.Min(Maximum, percent.IsNull ? 0 : (int)percent));
			return true;
		}

		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
	}
}

// Ersatz für Pelsaria.PPJ.Runtime: die SAL-Fensterklasse SalPicture (ein Klick schickt SAM_Click).
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalPicture : PictureBox, ISalWindow {
		public void BeginInit() => ((System.ComponentModel.ISupportInitialize)this).BeginInit();
		public void EndInit() => ((System.ComponentModel.ISupportInitialize)this).EndInit();

		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			SalMessaging.Send(this, Sys.SAM_Click, 0, 0);
		}

		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
	}
}

// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL window class SalPicture, written from its callers.
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalPicture : PictureBox, ISalWindow {
		// SAL picture: a click sends SAM_Click.
		public void BeginInit() => ((System.ComponentModel.ISupportInitialize)this).BeginInit();
		public void EndInit() => ((System.ComponentModel.ISupportInitialize)this).EndInit();

		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			SalMessaging.Send(this, Sys.SAM_Click, 0, 0);
		}

		#region SAL window (common to every SAL window class)
		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		#endregion
	}
}

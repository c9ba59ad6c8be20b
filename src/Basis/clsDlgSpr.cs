using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// Plain dialog box of the Basis module (tool bar, client area, status bar and nothing else). It sends itself
	/// UMSG_Create after SAM_Create and UMSG_Destroy at SAM_Destroy.
	/// </summary>
	public class clsDlgSpr : SalForm
	{
		private const int UMSG_Create = 16393;
		private const int UMSG_Destroy = 16394;

		public clsGlobalToolBar ToolBar;
		public clsGlobalClientArea ClientArea;
		public clsGlobalStatusBar StatusBar;

		public clsDlgSpr()
		{
			SuspendLayout();
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientArea = new clsGlobalClientArea();
			ClientArea.Name = "ClientArea";
			ToolBar = new clsGlobalToolBar();
			ToolBar.Name = "ToolBar";
			StatusBar = new clsGlobalStatusBar();
			StatusBar.Name = "StatusBar";
			Controls.Add(ClientArea);
			Controls.Add(ToolBar);
			Controls.Add(StatusBar);
			ResumeLayout(false);
			WindowActions += clsDlgSpr_WindowActions;
		}

		protected override void OnLoad(EventArgs e)
		{
			ClientArea.Dock = DockStyle.Fill;
			base.OnLoad(e);
		}

		private void clsDlgSpr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					e.Handled = true;
					SendMessage(UMSG_Create, Sys.wParam, Sys.lParam);
					break;
				case Sys.SAM_Destroy:
					e.Handled = true;
					SendMessage(UMSG_Destroy, Sys.wParam, Sys.lParam);
					break;
				case UMSG_Create:
				case UMSG_Destroy:
					e.Handled = true;
					break;
			}
		}
	}
}

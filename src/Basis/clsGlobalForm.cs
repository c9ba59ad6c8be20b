/*
 * A base form that creates the toolbar, client area and status bar. It turns SAM_Create and
 * SAM_Destroy into UMSG_Create and UMSG_Destroy for subclasses, and its own handler marks both of
 * those handled. After UMSG_Create it sends PM_Mußfeld with 0 to all children. On load it calls
 * Int.FitClientArea and keeps an MDI child inside the MDI client.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	// Formularfenster mit Werkzeugleiste, Arbeitsbereich und Statuszeile; die Unterklassen richten sich bei UMSG_Create ein
	public class clsGlobalForm : SalForm
	{
		protected const int UMSG_Create = 16393;
		protected const int UMSG_Destroy = 16394;

		public clsGlobalToolBar ToolBar;
		public clsGlobalClientArea ClientArea;
		public clsGlobalStatusBar StatusBar;

		public clsGlobalForm()
		{
			SuspendLayout();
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
			WindowActions += clsGlobalForm_WindowActions;
		}

		/// <summary>
		/// tableType needs a public parameterless constructor. The new control is returned without
		/// being added to the form.
		/// </summary>
		public Control CreateTableWindow(Type tableType)
		{
			return (Control)Activator.CreateInstance(tableType);
		}

		protected override void OnLoad(EventArgs e)
		{
			Int.FitClientArea(this, ToolBar, ClientArea, StatusBar);
			// als MDI-Kind ganz im sichtbaren Bereich
			MdiClient mdi = MdiParent?.Controls.OfType<MdiClient>().FirstOrDefault();
			if (mdi != null)
			{
				// Example: MDI client 800x600 and form 900x500 at (50,200) give size 800x500 and
				// location (0,100).
				Size = new Size(Math.Min(Width, mdi.ClientSize.Width), Math.Min(Height, mdi.ClientSize.Height));
				Location = new Point(Math.Max(0, Math.Min(Left, mdi.ClientSize.Width - Width)), Math.Max(0, Math.Min(Top, mdi.ClientSize.Height - Height)));
			}
			base.OnLoad(e);
		}

		private void clsGlobalForm_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					e.Handled = true;
					SendMessage(UMSG_Create, Sys.wParam, Sys.lParam);
					SendMessageToChildren(Int.PM_Mußfeld, 0, 0);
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

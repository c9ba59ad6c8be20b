/*
 * Builds a fixed dialog on clsGlobalForm. The toolbar, status bar and client-area scrolling are
 * switched off, and a frame with the action line sits above OK and cancel buttons. AcceptButton
 * and CancelButton tie Enter and Esc to those buttons. A click on OK ends the dialog with 1.
 * CenterWindow centres the dialog over its owner, or over the screen's working area if it has no
 * owner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalDialog : clsGlobalForm
	{
		public clsGlobalFrame frame1;
		public clsGlobalAktion dfsAktion;
		public clsGlobalPushbutton pbOk;
		public clsGlobalPbFrmEsc pbEsc;

		public clsGlobalDialog()
		{
			SuspendLayout();
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientArea.AutoScroll = false;
			ToolBar.Create = false;
			StatusBar.Create = false;
			frame1 = new clsGlobalFrame();
			frame1.Name = "frame1";
			frame1.Location = new Point(10, 10);
			frame1.Size = new Size(400, 200);
			dfsAktion = new clsGlobalAktion();
			dfsAktion.Name = "dfsAktion";
			dfsAktion.Location = new Point(10, 8);
			dfsAktion.Size = new Size(380, 33);
			// The action line sits inside frame1, so its location is relative to the frame.
			frame1.Controls.Add(dfsAktion);
			pbOk = new clsGlobalPushbutton();
			pbOk.Name = "pbOk";
			pbOk.Text = Int.NLSTranslate("&OK");
			pbOk.Size = new Size(80, 25);
			pbOk.Location = new Point(240, 220);
			pbEsc = new clsGlobalPbFrmEsc();
			pbEsc.Name = "pbEsc";
			pbEsc.Text = Int.NLSTranslate("&abbrechen");
			pbEsc.Size = new Size(80, 25);
			pbEsc.Location = new Point(330, 220);
			ClientArea.Controls.Add(frame1);
			ClientArea.Controls.Add(pbOk);
			ClientArea.Controls.Add(pbEsc);
			// A height of 255 leaves room for the buttons at y 220, which are 25 high.
			ClientArea.Size = new Size(420, 255);
			AcceptButton = pbOk;
			CancelButton = pbEsc;
			ResumeLayout(false);
			pbOk.WindowActions += clsGlobalDialog_pbOk_WindowActions;
		}

		public SalBoolean CenterWindow()
		{
			Rectangle über = Owner != null ? Owner.Bounds : Screen.FromControl(this).WorkingArea;
			// Example: an owner 800 wide and a dialog 440 wide give left = owner left + 180. A
			// dialog wider than its owner is clamped to the owner's left edge.
			Location = new Point(über.Left + Math.Max(0, (über.Width - Width) / 2), über.Top + Math.Max(0, (über.Height - Height) / 2));
			return true;
		}

		public SalBoolean IsVisible()
		{
			return Visible;
		}

		// OK beendet den Dialog mit 1, wenn die Unterklasse den Klick nicht selbst behandelt
		private void clsGlobalDialog_pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					EndDialog(1);
					break;
			}
		}
	}
}

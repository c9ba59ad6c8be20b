using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Tab strip of the MDI frame: one tab per open child window (its title, at most MaxWidth pixels wide);
	/// clicking a tab brings the window to the front.
	/// </summary>
	public class clsTabbedMdi : ToolStrip
	{
		private readonly Form mdi;

		public clsTabbedMdi(Form mdi)
		{
			this.mdi = mdi;
			Dock = DockStyle.Top;
			GripStyle = ToolStripGripStyle.Hidden;
			Font = mdi.Font;
			CanOverflow = true;
			mdi.MdiChildActivate += (s, e) => Refill();
		}

		/// <summary>Widest a tab may be, in pixels.</summary>
		public int MaxWidth { get; set; } = 200;

		/// <summary>Maximizes the active child window (the tabs stay to switch between the windows).</summary>
		public void MaximizeActive()
		{
			if (mdi.ActiveMdiChild != null)
			{
				mdi.ActiveMdiChild.WindowState = FormWindowState.Maximized;
			}
		}

		private void Refill()
		{
			if (IsDisposed)
			{
				return;
			}
			SuspendLayout();
			Items.Clear();
			foreach (Form child in mdi.MdiChildren)
			{
				if (child.IsDisposed || !child.Visible)
				{
					continue;
				}
				Form target = child;
				ToolStripButton tab = new ToolStripButton(child.Text)
				{
					AutoSize = true,
					Checked = child == mdi.ActiveMdiChild,
					AutoToolTip = false,
					ToolTipText = child.Text,
				};
				tab.Click += (s, e) => target.Activate();
				Items.Add(tab);
				if (tab.Width > MaxWidth)
				{
					tab.AutoSize = false;
					tab.Width = MaxWidth;
				}
				child.TextChanged -= Child_Changed;
				child.TextChanged += Child_Changed;
				child.FormClosed -= Child_Changed;
				child.FormClosed += Child_Changed;
			}
			ResumeLayout(true);
		}

		private void Child_Changed(object sender, EventArgs e)
		{
			if (!IsDisposed)
			{
				BeginInvoke((MethodInvoker)Refill);
			}
		}
	}
}

/*
 * Tab strip of the MDI frame, with one button per visible child window. The button of the active
 * child is checked. It is rebuilt each time a child is activated, and whenever a child changes its
 * text or closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelsaria.PelsaLin.General
{
	// Reiterleiste des MDI-Rahmens: ein Reiter je offenem Kindfenster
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
			// Each activation rebuilds every tab.
			mdi.MdiChildActivate += (s, e) => Refill();
		}

		/// <summary>
		/// Tabs wider than this, in pixels, are cut to this width; the full title stays in the
		/// tooltip.
		/// </summary>
		public int MaxWidth { get; set; } = 200;

		public void MaximizeActive()
		{
			if (mdi.ActiveMdiChild != null)
			{
				mdi.ActiveMdiChild.WindowState = FormWindowState.Maximized;
			}
		}

		/// <summary>
		/// Clears the strip and adds a tab for every visible child that is not disposed. Clicking a
		/// tab activates its window.
		/// </summary>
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
				// Width is only known once the tab is added; a tab wider than MaxWidth stops
				// auto-sizing and is set to MaxWidth.
				if (tab.Width > MaxWidth)
				{
					tab.AutoSize = false;
					tab.Width = MaxWidth;
				}
				// The handlers are removed before being added again, so repeated rebuilds attach
				// each one only once per child.
				child.TextChanged -= Child_Changed;
				child.TextChanged += Child_Changed;
				child.FormClosed -= Child_Changed;
				child.FormClosed += Child_Changed;
			}
			ResumeLayout(true);
		}

		/// <summary>
		/// Refill is posted instead of called at once, so a closing child is already out of
		/// MdiChildren when the tabs are rebuilt.
		/// </summary>
		private void Child_Changed(object sender, EventArgs e)
		{
			if (!IsDisposed)
			{
				BeginInvoke((MethodInvoker)Refill);
			}
		}
	}
}

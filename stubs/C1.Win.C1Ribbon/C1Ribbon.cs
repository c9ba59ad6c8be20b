// Stellvertreter für das ComponentOne-Ribbon (C1Ribbon): eine Registerleiste über Gruppen einfacher Schaltflächen
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
	public class C1Ribbon : Control, ISupportInitialize
	{
		private const int StripHeight = 26;
		private const int RowHeight = 24;
		private const int RowGap = 2;
		private const int Rows = 3;
		private const int GroupTop = 18;
		private const int GroupPad = 6;
		private const int ArrowWidth = 16;

		private RibbonTab selectedTab;
		private RibbonApplicationMenu applicationMenu;
		private int initCount;
		private bool dirty = true;
		private bool rebuildPosted;
		private readonly ToolTip toolTip = new ToolTip();
		private ContextMenuStrip dropDown;

		public C1Ribbon()
		{
			Tabs = new RibbonCollection<RibbonTab>(null, this);
			ApplicationMenu = new RibbonApplicationMenu();
			Dock = DockStyle.Top;
			Height = StripHeight + GroupTop + Rows * (RowHeight + RowGap) + GroupPad + 6 + SystemInformation.HorizontalScrollBarHeight;
		}

		public RibbonCollection<RibbonTab> Tabs { get; }

		public RibbonApplicationMenu ApplicationMenu
		{
			get => applicationMenu;
			set
			{
				if (applicationMenu != null)
					applicationMenu.OwnerRibbon = null;
				applicationMenu = value;
				if (applicationMenu != null)
					applicationMenu.OwnerRibbon = this;
				RequestRebuild();
			}
		}

		public RibbonTab SelectedTab
		{
			get
			{
				if (selectedTab != null && selectedTab.Visible && Tabs.Contains(selectedTab))
					return selectedTab;
				foreach (RibbonTab tab in Tabs)
					if (tab.Visible)
						return tab;
				return null;
			}
			set
			{
				if (value != null && !Tabs.Contains(value))
					throw new ArgumentException("The tab is not on this ribbon.", nameof(value));
				selectedTab = value;
				RequestRebuild();
			}
		}

		public IEnumerable<RibbonItem> GetAllItems()
		{
			var result = new List<RibbonItem>();
			if (applicationMenu != null)
				Collect(applicationMenu.Items, result);
			foreach (RibbonTab tab in Tabs)
				foreach (RibbonGroup group in tab.Groups)
					Collect(group.Items, result);
			return result;
		}

		private static void Collect(IEnumerable<RibbonItem> items, List<RibbonItem> result)
		{
			foreach (RibbonItem item in items)
			{
				result.Add(item);
				if (item is RibbonSplitButton split)
					Collect(split.Items, result);
			}
		}

		public void BeginInit()
		{
			initCount++;
		}

		public void EndInit()
		{
			if (initCount > 0)
				initCount--;
			RequestRebuild();
		}

		// Änderungen werden gesammelt und nach der laufenden Nachricht einmal neu aufgebaut
		internal void RequestRebuild()
		{
			dirty = true;
			if (initCount > 0 || rebuildPosted || !IsHandleCreated || IsDisposed)
				return;
			rebuildPosted = true;
			BeginInvoke((MethodInvoker)delegate
			{
				rebuildPosted = false;
				if (!IsDisposed && dirty)
					Rebuild();
			});
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (dirty && initCount == 0)
				Rebuild();
		}

		/// <summary>
		/// The ComponentOne ribbon paints its tabs, groups and items itself. This stub instead
		/// disposes and recreates plain WinForms panels, buttons and group boxes on each rebuild,
		/// and shows every item as a small button in columns of three.
		/// </summary>
		private void Rebuild()
		{
			dirty = false;
			SuspendLayout();
			try
			{
				toolTip.RemoveAll();
				while (Controls.Count > 0)
				{
					Control old = Controls[0];
					Controls.RemoveAt(0);
					old.Dispose();
				}

				RibbonTab current = SelectedTab;
				var page = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
				if (current != null)
					FillPage(page, current);
				Controls.Add(page);
				Controls.Add(BuildStrip(current));
			}
			finally
			{
				ResumeLayout(true);
			}
		}

		private Panel BuildStrip(RibbonTab current)
		{
			var strip = new Panel { Dock = DockStyle.Top, Height = StripHeight };
			int x = 2;
			if (applicationMenu != null && applicationMenu.Visible)
			{
				var menuButton = new Button
				{
					Text = applicationMenu.Text,
					UseMnemonic = false,
					Location = new Point(x, 1),
					Size = new Size(TextWidth(applicationMenu.Text) + 16, StripHeight - 2),
				};
				menuButton.Click += (s, e) => ShowDropDown(menuButton, applicationMenu.Items);
				strip.Controls.Add(menuButton);
				x = menuButton.Right + 4;
			}
			foreach (RibbonTab tab in Tabs)
			{
				if (!tab.Visible)
					continue;
				RibbonTab target = tab;
				var tabButton = new RadioButton
				{
					Appearance = Appearance.Button,
					AutoCheck = false,
					Checked = tab == current,
					Text = tab.Text,
					UseMnemonic = false,
					TextAlign = ContentAlignment.MiddleCenter,
					Location = new Point(x, 1),
					Size = new Size(TextWidth(tab.Text) + 16, StripHeight - 2),
				};
				tabButton.Click += (s, e) => SelectedTab = target;
				strip.Controls.Add(tabButton);
				x = tabButton.Right + 2;
			}
			return strip;
		}

		private void FillPage(Panel page, RibbonTab tab)
		{
			int x = 2;
			foreach (RibbonGroup group in tab.Groups)
			{
				if (!group.Visible)
					continue;
				var box = new GroupBox { Text = group.Text, Location = new Point(x, 2) };
				var shown = new List<RibbonItem>();
				foreach (RibbonItem item in group.Items)
					if (item.Visible)
						shown.Add(item);
				int columnX = GroupPad, columnWidth = 0;
				for (int first = 0; first < shown.Count; first += Rows)
				{
					if (first > 0)
						columnX += columnWidth + 4;
					int count = Math.Min(Rows, shown.Count - first);
					columnWidth = 0;
					for (int i = 0; i < count; i++)
						columnWidth = Math.Max(columnWidth, ItemWidth(shown[first + i]));
					for (int i = 0; i < count; i++)
						AddItemButtons(box, shown[first + i], new Point(columnX, GroupTop + i * (RowHeight + RowGap)), columnWidth);
				}
				int innerWidth = columnX + columnWidth + GroupPad;
				box.Size = new Size(Math.Max(innerWidth, TextWidth(group.Text) + 2 * GroupPad + 8), GroupTop + Rows * (RowHeight + RowGap) + GroupPad);
				page.Controls.Add(box);
				x = box.Right + 4;
			}
		}

		private static string Caption(RibbonItem item) => item.Text.Length > 0 ? item.Text : item.Name;

		private int ItemWidth(RibbonItem item)
		{
			int width = TextWidth(Caption(item)) + 14 + (item.SmallImage != null ? item.SmallImage.Width + 4 : 0);
			return item is RibbonSplitButton ? width + ArrowWidth : width;
		}

		private void AddItemButtons(Control box, RibbonItem item, Point location, int width)
		{
			if (item is RibbonSplitButton)
				width -= ArrowWidth;
			var button = new Button
			{
				Text = Caption(item),
				UseMnemonic = false,
				Image = item.SmallImage,
				ImageAlign = ContentAlignment.MiddleLeft,
				TextAlign = ContentAlignment.MiddleLeft,
				TextImageRelation = TextImageRelation.ImageBeforeText,
				Enabled = item.Enabled,
				Location = location,
				Size = new Size(width, RowHeight),
			};
			button.Click += (s, e) => item.PerformClick();
			box.Controls.Add(button);
			if (item.ToolTip.Length > 0)
				toolTip.SetToolTip(button, item.ToolTip);
			if (item is RibbonSplitButton split)
			{
				var arrow = new Button
				{
					Text = "\u25BE",
					Enabled = item.Enabled,
					Location = new Point(location.X + width, location.Y),
					Size = new Size(ArrowWidth, RowHeight),
				};
				arrow.Click += (s, e) => ShowDropDown(arrow, split.Items);
				box.Controls.Add(arrow);
			}
		}

		private void ShowDropDown(Control below, IList<RibbonItem> items)
		{
			if (dropDown != null)
			{
				dropDown.Dispose();
				dropDown = null;
			}
			dropDown = new ContextMenuStrip();
			AddMenuItems(dropDown.Items, items);
			if (dropDown.Items.Count > 0)
				dropDown.Show(below, new Point(0, below.Height));
		}

		private static void AddMenuItems(ToolStripItemCollection target, IList<RibbonItem> items)
		{
			foreach (RibbonItem item in items)
			{
				if (!item.Visible)
					continue;
				RibbonItem source = item;
				var menuItem = new ToolStripMenuItem(item.Text.Length > 0 ? item.Text : item.Name, item.SmallImage)
				{
					Enabled = item.Enabled,
					ToolTipText = item.ToolTip,
				};
				if (item is RibbonSplitButton split && split.Items.Count > 0)
					AddMenuItems(menuItem.DropDownItems, split.Items);
				else
					menuItem.Click += (s, e) => source.PerformClick();
				target.Add(menuItem);
			}
		}

		private int TextWidth(string text)
		{
			return TextRenderer.MeasureText(text.Length > 0 ? text : " ", Font).Width;
		}

		/// <summary>
		/// Here Alt plus a KeyTip letter selects a tab or clicks an item at once. The ComponentOne
		/// ribbon instead first shows its key tips when Alt is pressed.
		/// </summary>
		protected override bool ProcessMnemonic(char charCode)
		{
			if ((ModifierKeys & Keys.Alt) == 0 || !Visible || !Enabled)
				return false;
			string key = charCode.ToString();
			foreach (RibbonTab tab in Tabs)
			{
				if (tab.Visible && string.Equals(tab.KeyTip, key, StringComparison.OrdinalIgnoreCase))
				{
					SelectedTab = tab;
					return true;
				}
			}
			RibbonTab current = SelectedTab;
			if (current == null)
				return false;
			foreach (RibbonGroup group in current.Groups)
			{
				if (!group.Visible)
					continue;
				foreach (RibbonItem item in group.Items)
				{
					if (item.Visible && item.Enabled && string.Equals(item.KeyTip, key, StringComparison.OrdinalIgnoreCase))
					{
						item.PerformClick();
						return true;
					}
				}
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				toolTip.Dispose();
				dropDown?.Dispose();
				dropDown = null;
			}
			base.Dispose(disposing);
		}
	}
}

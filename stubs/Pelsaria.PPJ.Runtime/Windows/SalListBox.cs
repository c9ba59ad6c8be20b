// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL window class SalListBox, written from its callers.
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalListBox : ListBox, ISalWindow {
		// SAL list box: choosing an entry sends SAM_Click, a double click SAM_DoubleClick.
		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			SalMessaging.Send(this, Sys.SAM_Click, 0, 0);
		}

		protected override void OnDoubleClick(EventArgs e) {
			base.OnDoubleClick(e);
			SalMessaging.Send(this, Sys.SAM_DoubleClick, 0, 0);
		}

		public SalNumber AddListItem(SalNumber index, SalString text) => SalList.Insert(Items, index, text);
		public SalNumber GetListItemsCount() => Items.Count;
		public SalNumber GetListSelectedIndex() => SelectedIndex;
		public SalBoolean SetListSelectedIndex(SalNumber index) => SalList.Select(this, Items, index);
		public SalString GetListItemText(SalNumber index) => SalList.Text(Items, index);
		public SalBoolean ClearList() { Items.Clear(); return true; }

		#region SAL window (common to every SAL window class)
		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		public Vis.VisualResolution DesignResolution { get; set; }
		public Vis.VisualAppearance VisualAppearance { get; set; }
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Send(this, (int)msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Post(this, (int)msg, wParam, lParam);
		public void SendMessageToChildren(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.SendToChildren(this, (int)msg, wParam, lParam);
		public SalBoolean HideWindow() { Visible = false; return true; }
		public SalBoolean ShowWindow() { Visible = true; return true; }
		public SalBoolean EnableWindow() { Enabled = true; return true; }
		public SalBoolean DisableWindow() { Enabled = false; return true; }
		public SalBoolean EnableWindow(SalBoolean enable) { Enabled = enable; return true; }
		public SalBoolean IsWindowVisible() => Visible;
		public SalBoolean IsWindowEnabled() => Enabled;
		public SalBoolean SetFocus() => SalWindowDefaults.SetFocus(this);
		public SalBoolean SetWindowText(SalString text) { Text = text; return true; }
		public SalBoolean DestroyWindow() => SalWindowDefaults.Destroy(this);
		public SalWindowHandle GetParent() => SalWindowDefaults.ParentOf(this);
		public SalNumber ToNumber() => Sal.WindowHandleToNumber(this);
		#endregion
	}
}

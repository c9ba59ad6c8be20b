// Ersatz für Pelsaria.PPJ.Runtime: die SAL-Fensterklasse SalListBox (Auswahl schickt SAM_Click, Doppelklick SAM_DoubleClick).
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalListBox : ListBox, ISalWindow {
		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			SalMessaging.Send(this, Sys.SAM_Click, 0, 0);
		}

		protected override void OnDoubleClick(EventArgs e) {
			base.OnDoubleClick(e);
			SalMessaging.Send(this, Sys.SAM_DoubleClick, 0, 0);
		}

		public SalNumber AddListItem(SalNumber index, SalString text) => SalList.Insert(Items, index, text);
		public SalNumber GetListSelectedIndex() => SelectedIndex;
		public SalBoolean SetListSelectedIndex(SalNumber index) => SalList.Select(this, Items, index);
		public SalBoolean ClearList() { Items.Clear(); return true; }

		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Send(this, (int)msg, wParam, lParam);
		public SalNumber ToNumber() => Sal.WindowHandleToNumber(this);
	}
}

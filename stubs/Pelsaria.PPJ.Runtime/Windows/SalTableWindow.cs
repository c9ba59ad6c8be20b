// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL window class SalTableWindow (a child table window),
// written from its callers.
using System;

namespace Pelsaria.PPJ.Runtime.Windows {
	/// <summary>
	/// A SAL child table window: a control on a form whose columns are added with Columns.Add. It receives the table's
	/// messages itself. Inside a form table window the form owns one as its grid; its WindowActions then are the form's.
	/// </summary>
	public class SalTableWindow : SalTableWindowBase, ISalWindow {
		private WindowActionsEventHandler windowActions;

		public SalTableWindow() {
		}

		internal SalTableWindow(SalFormTableWindow form) {
			Owner = form;
		}

		/// <summary>Unhandled: SAM_RowValidate accepts the row; the rest as any window.</summary>
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => e.ActionType == Sys.SAM_RowValidate ? (SalNumber)1 : SalWindowDefaults.Action(this, e);

		#region SAL window (common to every SAL window class; the event goes to the form of a form table window)
		public event WindowActionsEventHandler WindowActions {
			add {
				if (Owner is SalFormTableWindow f) {
					f.WindowActions += value;
				} else {
					windowActions += value;
				}
			}
			remove {
				if (Owner is SalFormTableWindow f) {
					f.WindowActions -= value;
				} else {
					windowActions -= value;
				}
			}
		}
		/// <summary>The grid of a form table window has no handlers of its own: its messages go to the form.</summary>
		public Delegate[] GetWindowActionHandlers() => Owner == null ? windowActions?.GetInvocationList() ?? new Delegate[0] : new Delegate[0];
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Send(TableWindow, (int)msg, wParam, lParam);
		#endregion
	}
}

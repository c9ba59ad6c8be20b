// Ersatz für Pelsaria.PPJ.Runtime: die SAL-Fensterklasse SalTableWindow (Tabellenfenster als Element einer Form).
using System;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalTableWindow : SalTableWindowBase, ISalWindow {
		private WindowActionsEventHandler windowActions;

		public SalTableWindow() {
		}

		internal SalTableWindow(SalFormTableWindow form) {
			Owner = form;
		}

		// unbehandelt nimmt SAM_RowValidate die Zeile an
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => e.ActionType == Sys.SAM_RowValidate ? (SalNumber)1 : SalWindowDefaults.Action(this, e);

		// in einem Formular-Tabellenfenster ist es das Gitter der Form: seine Nachrichten gehen an die Form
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
		public Delegate[] GetWindowActionHandlers() => Owner == null ? windowActions?.GetInvocationList() ?? new Delegate[0] : new Delegate[0];
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Send(TableWindow, (int)msg, wParam, lParam);
	}
}

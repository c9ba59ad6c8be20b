// Ersatz für Pelsaria.PPJ.Runtime: SAL-Nachrichten (SalSendMsg, SalPostMsg, SalSendClassMessage, wParam/lParam).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public delegate void WindowActionsEventHandler(object sender, WindowActionsEventArgs e);

	public class WindowActionsEventArgs : EventArgs {
		public WindowActionsEventArgs(int actionType, SalNumber wParam, SalNumber lParam) {
			ActionType = actionType;
			WParam = wParam;
			LParam = lParam;
			Return = SalNumber.Null;
		}
		public int ActionType { get; }
		public SalNumber WParam { get; }
		public SalNumber LParam { get; }
		public bool Handled { get; set; }
		public SalNumber Return { get; set; }
	}

	public interface ISalWindow {
		Delegate[] GetWindowActionHandlers();
		SalNumber DefaultWindowAction(WindowActionsEventArgs e);
	}

	// die Handler eines Fensters laufen von der abgeleitetsten Klasse an, bis einer Handled setzt;
	// Sal.SendClassMessage gibt die Nachricht an den nächsten Handler darüber
	public static class SalMessaging {
		private sealed class Frame {
			public Control Target;
			public Delegate[] Handlers;
			public int Index;
			public int Message;
			public SalNumber WParam, LParam;
		}

		[ThreadStatic] private static Stack<Frame> frames;
		private static Stack<Frame> Frames => frames ?? (frames = new Stack<Frame>());

		public static SalNumber CurrentWParam => Frames.Count > 0 ? Frames.Peek().WParam : (SalNumber)0;
		public static SalNumber CurrentLParam => Frames.Count > 0 ? Frames.Peek().LParam : (SalNumber)0;
		public static Control CurrentTarget => Frames.Count > 0 ? Frames.Peek().Target : null;

		public static SalNumber Send(Control target, int msg, SalNumber wParam, SalNumber lParam) {
			SalNumber r = SendRaw(target, msg, wParam, lParam);
			return r.IsNull ? (SalNumber)0 : r;
		}

		public static SalNumber SendRaw(Control target, int msg, SalNumber wParam, SalNumber lParam) {
			if (target == null || target.IsDisposed) {
				return 0;
			}
			Delegate[] handlers = target is ISalWindow w ? w.GetWindowActionHandlers() : new Delegate[0];
			return Dispatch(target, handlers, handlers.Length - 1, msg, wParam, lParam);
		}

		private static SalNumber Dispatch(Control target, Delegate[] handlers, int start, int msg, SalNumber wParam, SalNumber lParam) {
			WindowActionsEventArgs e = new WindowActionsEventArgs(msg, wParam, lParam);
			for (int i = start; i >= 0; i--) {
				Frames.Push(new Frame { Target = target, Handlers = handlers, Index = i, Message = msg, WParam = wParam, LParam = lParam });
				try {
					((WindowActionsEventHandler)handlers[i])(target, e);
				} finally {
					Frames.Pop();
				}
				if (e.Handled) {
					return e.Return;
				}
			}
			if (target is ISalWindow w) {
				Frames.Push(new Frame { Target = target, Handlers = handlers, Index = -1, Message = msg, WParam = wParam, LParam = lParam });
				try {
					return w.DefaultWindowAction(e);
				} finally {
					Frames.Pop();
				}
			}
			return 0;
		}

		public static void RunInFrame(Control target, int msg, SalNumber wParam, SalNumber lParam, Action action) {
			Frames.Push(new Frame { Target = target, Handlers = new Delegate[0], Index = -1, Message = msg, WParam = wParam, LParam = lParam });
			try {
				action();
			} finally {
				Frames.Pop();
			}
		}

		public static SalNumber SendClassMessage(int msg, SalNumber wParam, SalNumber lParam) {
			if (Frames.Count == 0) {
				return 0;
			}
			Frame f = Frames.Peek();
			if (f.Index < 0) {
				return 0;
			}
			SalNumber r = Dispatch(f.Target, f.Handlers, f.Index - 1, msg, wParam, lParam);
			return r.IsNull ? (SalNumber)0 : r;
		}

		public static bool Post(Control target, int msg, SalNumber wParam, SalNumber lParam) {
			if (target == null || target.IsDisposed) {
				return false;
			}
			Action send = () => {
				if (!target.IsDisposed) {
					Send(target, msg, wParam, lParam);
				}
			};
			if (target.IsHandleCreated) {
				target.BeginInvoke(send);
			} else {
				// ein Fenster ohne Handle: über die Nachrichtenschleife seines Threads
				System.Threading.SynchronizationContext.Current.Post(_ => send(), null);
			}
			return true;
		}

		public static void SendToChildren(Control parent, int msg, SalNumber wParam, SalNumber lParam) {
			foreach (Control c in SalWindowTree.Children(parent)) {
				if (c is ISalWindow) {
					Send(c, msg, wParam, lParam);
				}
			}
		}
	}
}

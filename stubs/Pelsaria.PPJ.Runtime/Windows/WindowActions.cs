// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL message actions (SalSendMsg, SalPostMsg,
// SalSendClassMessage, wParam/lParam), written from the callers in src/.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public delegate void WindowActionsEventHandler(object sender, WindowActionsEventArgs e);

	/// <summary>One SAL message as a window's message actions see it.</summary>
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

	/// <summary>A window that has SAL message actions.</summary>
	public interface ISalWindow {
		/// <summary>The message-action handlers, base classes first (in the order they subscribed).</summary>
		Delegate[] GetWindowActionHandlers();
		/// <summary>Default processing of a message no handler took (SAL's own behaviour).</summary>
		SalNumber DefaultWindowAction(WindowActionsEventArgs e);
	}

	/// <summary>
	/// Dispatches SAL messages: the handlers of a window run most-derived first until one sets Handled;
	/// Sal.SendClassMessage hands the message on to the next handler up.
	/// </summary>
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

		/// <summary>Sends a message and gives what the handler returned, NULL when it returned nothing.</summary>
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

		/// <summary>Runs code as if it handled a message (Sys.wParam/lParam give the values).</summary>
		public static void RunInFrame(Control target, int msg, SalNumber wParam, SalNumber lParam, Action action) {
			Frames.Push(new Frame { Target = target, Handlers = new Delegate[0], Index = -1, Message = msg, WParam = wParam, LParam = lParam });
			try {
				action();
			} finally {
				Frames.Pop();
			}
		}

		/// <summary>Sends a message to the next class up of the window whose handler is running.</summary>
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

		/// <summary>Queues a message; it is sent after the current message has been processed.</summary>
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
				System.Threading.SynchronizationContext.Current.Post(_ => send(), null);
			}
			return true;
		}

		/// <summary>Sends a message to every child window (SalSendMsgToChildren), items and columns included.</summary>
		public static void SendToChildren(Control parent, int msg, SalNumber wParam, SalNumber lParam) {
			foreach (Control c in SalWindowTree.Children(parent)) {
				if (c is ISalWindow) {
					Send(c, msg, wParam, lParam);
				}
			}
		}
	}
}

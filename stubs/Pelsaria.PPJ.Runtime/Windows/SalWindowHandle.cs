// Ersatz für Pelsaria.PPJ.Runtime: das SAL-Fensterhandle.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime {
	public struct SalWindowHandle : IEquatable<SalWindowHandle> {
		private readonly Control window;
		private readonly object other;

		public SalWindowHandle(Control window) {
			this.window = window;
			other = null;
		}

		// SAL reicht auch andere Handles (SQL-Handles) als Nummer in wParam
		internal SalWindowHandle(object o) {
			window = o as Control;
			other = o is Control ? null : o;
		}

		public static explicit operator Sql.SalSqlHandle(SalWindowHandle h) => h.other as Sql.SalSqlHandle ?? Sql.SalSqlHandle.Null;

		public static readonly SalWindowHandle Null = new SalWindowHandle(null);

		public Control Window => window != null && !window.IsDisposed ? window : null;
		public bool IsNull => Window == null;

		public static implicit operator SalWindowHandle(Control c) => new SalWindowHandle(c);
		public static implicit operator Control(SalWindowHandle h) => h.Window;
		public static implicit operator bool(SalWindowHandle h) => !h.IsNull;
		public static bool operator !(SalWindowHandle h) => h.IsNull;
		public static bool operator ==(SalWindowHandle a, SalWindowHandle b) => a.Window == b.Window;
		public static bool operator !=(SalWindowHandle a, SalWindowHandle b) => a.Window != b.Window;
		public bool Equals(SalWindowHandle other) => Window == other.Window;
		public override bool Equals(object obj) => obj is SalWindowHandle h && Equals(h);
		public override int GetHashCode() => Window?.GetHashCode() ?? 0;

		public SalNumber SendMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Send(Window, (int)msg, wParam, lParam);
		public SalBoolean PostMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Post(Window, (int)msg, wParam, lParam);

		public SalNumber ToNumber() => HandleNumbers.ToNumber((object)Window ?? other);
		public static SalWindowHandle FromNumber(SalNumber n) => new SalWindowHandle(HandleNumbers.FromNumber(n));
		public override string ToString() => Window?.Name ?? "";

		// Fensterfunktionen auf einem Handle gehen an das Fenster, auf das es zeigt (Feld, Liste, Spalte, Tabelle oder Form)
		private object Call(string name, params object[] args) {
			Control w = Window;
			if (w == null) {
				return null;
			}
			foreach (System.Reflection.MethodInfo m in w.GetType().GetMethods()) {
				if (m.Name != name || m.GetParameters().Length != args.Length) {
					continue;
				}
				System.Reflection.ParameterInfo[] ps = m.GetParameters();
				object[] a = new object[args.Length];
				bool fits = true;
				for (int i = 0; i < args.Length && fits; i++) {
					a[i] = SalValueConvert.To(args[i], ps[i].ParameterType, out fits);
				}
				if (fits) {
					return m.Invoke(w, a);
				}
			}
			throw new MissingMethodException(w.GetType().Name, name);
		}

		private SalNumber CallNumber(string name, params object[] args) {
			object r = Call(name, args);
			return r == null ? (SalNumber)0 : (SalNumber)SalValueConvert.To(r, typeof(SalNumber), out bool _);
		}

		private SalBoolean CallBool(string name, params object[] args) => CallNumber(name, args) != 0;

		public SalBoolean BringWindowToTop() {
			Control w = Window;
			w?.BringToFront();
			(w as Form)?.Activate();
			return w != null;
		}
		public SalBoolean ShowWindow() => Window != null && Sal.ShowWindow(this);
		public SalBoolean HideWindow() => Window != null && Sal.HideWindow(this);
		public SalBoolean SetFocus() => Window != null && SalWindowDefaults.SetFocus(Window);
		public SalString GetName() => Window?.Name ?? "";
		public SalString GetText(SalNumber maxLength) {
			string t = Window?.Text ?? "";
			return maxLength > 0 && t.Length > (int)maxLength ? t.Substring(0, (int)maxLength) : t;
		}
		public SalBoolean SetText(SalString text) => Sal.SetWindowText(this, text);
		public SalBoolean SetStatusBarText(SalString text) {
			SalForm f = SalWindowTree.FormOf(Window) as SalForm;
			return f != null && f.SetStatusBarText(text);
		}
		public Control FindControl(SalString name) => Window == null ? null : SalWindowTree.FindChild(Window, name);
		public SalNumber AddListItem(SalString text) => CallNumber("AddListItem", -1, text);
		public SalBoolean ClearList() => CallBool("ClearList");
		public SalNumber GetListSelectedIndex() => CallNumber("GetListSelectedIndex");
		public SalBoolean SetListSelectedIndex(SalNumber index) => CallBool("SetListSelectedIndex", index);
		public SalBoolean IsModified() => CallBool("IsModified");
		public SalWindowHandle GetNextChild(SalNumber type) => (SalWindowHandle)Call("GetNextChild", type);
		public SalNumber GetColumnID() => CallNumber("GetColumnID");
		public SalNumber GetColumnPosition() => CallNumber("GetColumnPosition");
		public SalBoolean SetColumnTitle(SalString title) => CallBool("SetColumnTitle", title);
		public SalBoolean SetColumnFlags(SalNumber flags, SalBoolean on) => CallBool("SetColumnFlags", flags, on);
		public SalBoolean GetColumnFlags(SalNumber flags) => CallBool("QueryColumnFlags", flags);
		public SalNumber InsertRow(SalNumber row) => CallNumber("InsertRow", row);
		public SalBoolean SetColumnText(SalNumber columnId, SalString text) => CallBool("SetColumnText", columnId, text);
		public SalNumber CreateColumn(SalNumber columnId, SalNumber width, SalNumber maxChars, SalString title) => CallNumber("CreateColumn", columnId, width, maxChars, title);
		public SalWindowHandle GetColumnWindow(SalNumber column, SalNumber flags) => (SalWindowHandle)Call("GetColumnWindow", column, flags);
	}

	internal static class SalValueConvert {
		public static object To(object v, Type t, out bool fits) {
			fits = true;
			if (v == null || t.IsInstanceOfType(v)) {
				return v;
			}
			if (t == typeof(SalNumber)) {
				if (v is SalBoolean b) return (SalNumber)(bool)b;
				if (v is int i) return (SalNumber)i;
				if (v is bool bo) return (SalNumber)bo;
				if (v is decimal d) return (SalNumber)d;
			} else if (t == typeof(SalBoolean)) {
				if (v is SalNumber n) return (SalBoolean)(bool)n;
				if (v is bool bo) return (SalBoolean)bo;
			} else if (t == typeof(SalString)) {
				if (v is string s) return (SalString)s;
			} else if (t == typeof(string)) {
				if (v is SalString s) return (string)s;
			} else if (t == typeof(int)) {
				if (v is SalNumber n) return (int)n;
			} else if (t == typeof(bool)) {
				if (v is SalBoolean b) return (bool)b;
				if (v is SalNumber n) return (bool)n;
			}
			fits = false;
			return null;
		}
	}

	public static class SalWindowHandleConversions {
		public static SalWindowHandle ToWindowHandle(this SalNumber n) => SalWindowHandle.FromNumber(n);
	}

	internal static class HandleNumbers {
		private static readonly ConditionalWeakTable<object, object> ids = new ConditionalWeakTable<object, object>();
		private static readonly Dictionary<int, WeakReference> windows = new Dictionary<int, WeakReference>();
		private static int next = 1;

		public static SalNumber ToNumber(object c) {
			if (c == null) {
				return 0;
			}
			lock (windows) {
				object id = ids.GetValue(c, k => {
					int n = next++;
					windows[n] = new WeakReference(k);
					return n;
				});
				return (int)id;
			}
		}

		public static object FromNumber(SalNumber n) {
			lock (windows) {
				return !n.IsNull && windows.TryGetValue((int)n, out WeakReference w) ? w.Target : null;
			}
		}
	}
}

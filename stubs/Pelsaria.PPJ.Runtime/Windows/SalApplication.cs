// Ersatz für Pelsaria.PPJ.Runtime: das SAL-Anwendungsobjekt (Start, Nachrichtenschleife, Ende, SQL-Fehler, Ausnahmen).
using System;
using System.Threading;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PPJ.Runtime.Windows {
	public abstract class SalApplication {
		public static bool VisualStyles { get; set; }
		public static bool UseCompatibleTextRendering { get; set; }
		public static bool QuitRequested { get; internal set; }
		public static SalApplication Current { get; private set; }

		protected virtual void OnAppStartup() {
		}

		protected virtual int OnAppExit() => 0;

		protected virtual void OnAppCreateAutomaticForms() {
		}

		protected virtual void OnSqlError(SalSqlError sqlError) {
		}

		protected virtual void OnUnhandledException(Thread thread, ThreadExceptionEventArgs args) {
		}

		public void Start(string[] args) {
			Current = this;
			QuitRequested = false;
			Sys.strArgArray = new SalArray<SalString>();
			Sys.strArgArray[0] = System.Reflection.Assembly.GetEntryAssembly()?.Location ?? AppDomain.CurrentDomain.FriendlyName;
			for (int i = 0; i < args.Length; i++) {
				Sys.strArgArray[i + 1] = args[i];
			}
			SalSqlHandle.DefaultErrorHandler = ReportSqlError;
			OnAppStartup();
			OnAppCreateAutomaticForms();
		}

		public int Run(string[] args) {
			if (VisualStyles) {
				Application.EnableVisualStyles();
			}
			Application.SetCompatibleTextRenderingDefault(UseCompatibleTextRendering);
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			Application.ThreadException += (s, e) => OnUnhandledException(Thread.CurrentThread, e);
			Start(args);
			Form main = Sys.hWndMDI.Window as Form;
			if (main == null && Application.OpenForms.Count > 0) {
				main = Application.OpenForms[0];
			}
			if (main != null && !main.IsDisposed && !QuitRequested) {
				Application.Run(main);
			}
			return OnAppExit();
		}

		private bool ReportSqlError(SalSqlHandle h) {
			SalSqlError error = new SalSqlError();
			SalNumber lParam = (h.ErrorNumber & 0xFFFF) | ((long)(h.ErrorPosition & 0xFFFF) << 16);
			SalMessaging.RunInFrame(null, 0, new SalWindowHandle((object)h).ToNumber(), lParam, () => OnSqlError(error));
			return error.Return;
		}
	}
}

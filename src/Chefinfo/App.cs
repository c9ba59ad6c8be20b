using System;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Vis.Dialogs;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Chefinfo {
	/// <summary>
	/// class hosts application code at runtime
	/// </summary>
	public partial class App : SalApplication {
		#region Constructor
		/// <summary>
		/// function initializes class 
		/// </summary>
		protected override void OnAppStartup() {
			Sal.WaitCursor(true);
			Basis.Var.Statics.PRODUKT_Name = Basis.Int.NLSTranslate("CIF");
			Basis.Var.Statics.PRODUKT_Modul = 1037;
			// An already running instance only produces a message; startup carries on afterwards.
			if (Sal.AppFind(Sys.strArgArray[0], true)) {
				Basis.Int.MessageInfo(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die ##1 wurde bereits gestartet."), Basis.Var.Statics.PRODUKT_Name));
			}
			// Everything below, including the main window, runs only when GlobalStartup succeeds;
			// otherwise the method returns with no window created.
			if (Basis.Int.GlobalStartup(Basis.Var.Statics.PRODUKT_Modul, 14000, 204, 3)) {
				Basis.Int.Customizer_Init();
				Basis.Var.Statics.GlobalFarbe.Init();
				Basis.Int.NLSInit();
				new ApplicationEvents().OnAppStart();
				// Module 21 must pass the version check; companies with gbFirmaMitKore
				// additionally need module 1035.
				if (Basis.Int.GlobalCheckModulversion(21, 8010200)) {
					if (Basis.Var.Statics.gbFirmaMitKore && !Basis.Int.GlobalCheckModulversion(1035, 8010200)) {
						Sal.Quit();
					}
					mdiMain.CreateWindow(Sys.hWndNULL);
				} else {
					Sal.Quit();
				}
			}
		}
		#endregion

		#region Destructor
		/// <summary>
		/// function closes class
		/// </summary>
		/// <returns>result value</returns>
		protected override int OnAppExit() {
			Sal.WaitCursor(true);
			Basis.Int.GlobalSchließeApplikation();
			Sal.WaitCursor(false);
			return 0;
		}
		#endregion

		#region MessageHandling
		/// <summary>
		/// function displays a sql error
		/// </summary>
		/// <param name="sqlError">sql error object</param>
		protected override void OnSqlError(Pelsaria.PPJ.Runtime.Sql.SalSqlError sqlError) {
			// The SQL handle comes from wParam; the low and high words of lParam are passed on
			// unchanged.
			dlgSqlError.ModalDialog(Sys.hWndNULL, (Pelsaria.PPJ.Runtime.Sql.SalSqlHandle)Sys.wParam.ToWindowHandle(), Sys.lParam.LowWord(), Sys.lParam.HighWord());
			sqlError.Return = false;
		}
		#endregion

		/// <summary>
		/// function creates main and not-visible automatic windows
		/// </summary>
		protected override void OnAppCreateAutomaticForms() {
		}
		/// <summary>
		/// function handles unhandled global exception
		/// </summary>
		/// <param name="thread">The thread.</param>
		/// <param name="args">The <see cref="ThreadExceptionEventArgs"/> instance containing the event data.</param>
		protected override void OnUnhandledException(System.Threading.Thread thread, System.Threading.ThreadExceptionEventArgs args) {
			// Without an interactive user no dialog is shown and the method simply returns.
			if (Environment.UserInteractive) {
				try {
					// Abort ends the process with exit code 1 and any other answer keeps it
					// running; if the dialog itself throws, the process also exits with 1.
					if (__dlgGlobalException.ModalDialog(null, args.Exception) == System.Windows.Forms.DialogResult.Abort) {
						Environment.Exit(1);
					}
					return;
				} catch {
				}
				Environment.Exit(1);
			}
		}
		[STAThread]
		public static int Main(string[] args) {
			// A handled jump list action returns 0 before any application setup; otherwise its
			// arguments are removed and normal startup follows.
			if (Basis.Int.IsJumpListAction(args)) {
				if (General.Int.ExecuteJumpListAction(Basis.Enums.Module.CIF, args)) {
					return 0;
				}
				args = Basis.Int.RemoveJumpListActionArgs(args);
			}
			// Set before Run so they apply to every window it creates.
			SalApplication.VisualStyles = true;
			SalApplication.UseCompatibleTextRendering = false;
			return new App().Run(args);
		}
	}
}

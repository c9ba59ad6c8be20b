// Ersatz für Pelsaria.PPJ.Runtime: SALs Fensterfunktionen der Klasse Sal.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime {
	public static partial class Sal {
		public static SalNumber SendClassMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.SendClassMessage((int)msg, wParam, lParam);

		public static SalBoolean WaitCursor(SalBoolean on) {
			Cursor.Current = on ? Cursors.WaitCursor : Cursors.Default;
			Application.UseWaitCursor = false;
			return true;
		}

		public static SalBoolean Quit() {
			SalApplication.QuitRequested = true;
			foreach (Form f in Application.OpenForms) {
				if (f.IsMdiContainer || f.Owner == null) {
					f.BeginInvoke((Action)f.Close);
					break;
				}
			}
			return true;
		}

		/// <summary>
		/// The activate argument is ignored here; SalAppFind brings the application it finds to the
		/// front when activate is set.
		/// </summary>
		public static SalBoolean AppFind(SalString appName, SalBoolean activate) {
			string name = Path.GetFileNameWithoutExtension((string)appName);
			if (string.IsNullOrEmpty(name)) {
				return false;
			}
			Process me = Process.GetCurrentProcess();
			foreach (Process p in Process.GetProcesses()) {
				try {
					if (p.Id != me.Id && p.MainModule != null && Programm(p).Equals(name, StringComparison.OrdinalIgnoreCase)) {
						return true;
					}
				} catch (Exception) {
					// Prozesse anderer Benutzer lassen sich nicht ansehen
				}
			}
			return false;
		}

		// unter mono ist das Hauptmodul mono selbst: das Programm ist sein erstes Argument, das keine Option ist
		private static string Programm(Process p) {
			string name = Path.GetFileNameWithoutExtension(p.MainModule.FileName);
			string aufruf = "/proc/" + p.Id + "/cmdline";
			if (name.StartsWith("mono", StringComparison.Ordinal) && File.Exists(aufruf)) {
				string[] args = File.ReadAllText(aufruf).Split('\0');
				for (int i = 1; i < args.Length; i++) {
					if (!args[i].StartsWith("-", StringComparison.Ordinal)) {
						return Path.GetFileNameWithoutExtension(args[i]);
					}
				}
			}
			return name;
		}

		public static SalNumber WindowHandleToNumber(SalWindowHandle h) => h.ToNumber();
		public static SalWindowHandle NumberToWindowHandle(SalNumber n) => SalWindowHandle.FromNumber(n);

		public static SalBoolean SetWindowText(SalWindowHandle h, SalString text) {
			if (h.IsNull) {
				return false;
			}
			h.Window.Text = text;
			return true;
		}

		public static SalBoolean HideWindow(SalWindowHandle h) {
			if (h.IsNull) {
				return false;
			}
			h.Window.Visible = false;
			return true;
		}

		public static SalBoolean ShowWindow(SalWindowHandle h) {
			if (h.IsNull) {
				return false;
			}
			h.Window.Visible = true;
			return true;
		}

		public static SalBoolean EnableWindow(SalWindowHandle h) {
			if (h.IsNull) {
				return false;
			}
			h.Window.Enabled = true;
			return true;
		}

		public static SalBoolean ColorSet(SalWindowHandle h, SalNumber index, SalNumber color) => !h.IsNull && SalWindowDefaults.SetColor(h.Window, index, color);

		public static SalBoolean MessageBeep(SalNumber type) {
			System.Media.SystemSounds.Beep.Play();
			return true;
		}

		public static Func<SalString, SalString, SalNumber, SalNumber> MessageBoxAnswer;

		public static SalNumber MessageBox(SalString text, SalString caption, SalNumber style) {
			if (MessageBoxAnswer != null) {
				return MessageBoxAnswer(text, caption, style);
			}
			int s = (int)style;
			// Only the Yes/No, Yes/No/Cancel and OK/Cancel sets are mapped here. Any other button
			// set, such as Abort/Retry/Ignore, shows just OK, which SalMessageBox does not do.
			MessageBoxButtons buttons = (s & 7) == Sys.MB_YesNo ? MessageBoxButtons.YesNo : (s & 7) == Sys.MB_YesNoCancel ? MessageBoxButtons.YesNoCancel : (s & 7) == Sys.MB_OkCancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK;
			MessageBoxIcon icon = (s & 0x70) == Sys.MB_IconStop ? MessageBoxIcon.Stop : (s & 0x70) == Sys.MB_IconQuestion ? MessageBoxIcon.Question : (s & 0x70) == Sys.MB_IconExclamation ? MessageBoxIcon.Exclamation : (s & 0x70) == Sys.MB_IconAsterisk ? MessageBoxIcon.Information : MessageBoxIcon.None;
			Form owner = Form.ActiveForm;
			DialogResult r = owner != null ? System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon) : System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon);
			switch (r) {
				case DialogResult.Yes: return Sys.IDYES;
				case DialogResult.No: return Sys.IDNO;
				case DialogResult.Cancel: return Sys.IDCANCEL;
				default: return Sys.IDOK;
			}
		}

		public static SalBoolean FileGetCurrentDirectory(ref SalString dir) {
			dir = Directory.GetCurrentDirectory();
			return true;
		}
	}
}

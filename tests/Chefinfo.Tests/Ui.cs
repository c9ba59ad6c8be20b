using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Chefinfo.Tests {
	// führt den Testcode auf einem UI-Thread mit Nachrichtenschleife aus, einmal gestartet wie das Programm (gegen
	// chefinfo_test); Meldungsfenster beantwortet Answer (Ja/OK), ihre Texte sammelt Messages
	public static class Ui {
		private static readonly Form host;
		public static readonly List<string> Messages = new List<string>();
		public static Func<string, int> Answer = text => Sys.IDYES;

		static Ui() {
			string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Chefinfo.ini");
			File.WriteAllText(ini, File.ReadAllText(ini).Replace("Name=chefinfo\n", "Name=chefinfo_test\n").Replace("Name=chefinfo\r\n", "Name=chefinfo_test\r\n"));
			ManualResetEvent ready = new ManualResetEvent(false);
			Form h = null;
			Exception fehler = null;
			Thread t = new Thread(() => {
				try {
					h = new Form { ShowInTaskbar = false };
					IntPtr unused = h.Handle;
				} catch (Exception e) {
					// der Testhost beendet bei einer unbehandelten Ausnahme nur diesen Thread: ohne dies warteten alle Tests
					fehler = e;
				}
				ready.Set();
				if (fehler == null)
					Application.Run();
			});
			t.IsBackground = true;
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			ready.WaitOne();
			if (fehler != null)
				throw new Exception("UI thread: " + fehler.Message, fehler);
			host = h;
		}

		// startet erst nach dem statischen Konstruktor: eine Meldung beim Start (etwa "bereits gestartet", wenn ein
		// anderes Chefinfo läuft) braucht Messages und Answer und wartete sonst auf ihn
		private static bool gestartet;

		private static void Start() {
			Sal.MessageBoxAnswer = (text, caption, style) => {
				Messages.Add(text);
				int a = Answer(text);
				int buttons = (int)style & 7;
				return buttons == Sys.MB_Ok ? Sys.IDOK : a;
			};
			new Pelsaria.PelsaLin.Chefinfo.App().Start(new string[0]);
			Messages.Clear();
		}

		public static void Run(Action action) {
			Run<object>(() => {
				action();
				return null;
			});
		}

		public static T Run<T>(Func<T> func) {
			Exception error = null;
			T result = default(T);
			if (!gestartet) {
				gestartet = true;
				Run(Start);
			}
			host.Invoke((Action)(() => {
				try {
					result = func();
					Application.DoEvents();
				} catch (Exception e) {
					error = e;
				}
			}));
			if (error != null) {
				throw new Exception("on the UI thread: " + error.Message, error);
			}
			return result;
		}
	}
}

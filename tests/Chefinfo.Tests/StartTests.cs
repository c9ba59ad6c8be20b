/*
 * Smoke tests for startup. The first checks that the main MDI window opens with its four ribbon
 * tabs and that a ribbon item opens its window. The second writes Port=1 into the ini file,
 * expects GlobalStartup to fail and leave a collected message, then restores the file in finally
 * and requires a successful startup again.
 */
using System.IO;
using System.Linq;
using C1.Win.C1Ribbon;
using Pelsaria.PelsaLin.Chefinfo;
using Pelsaria.PPJ.Runtime;
using Xunit;

namespace Chefinfo.Tests {
	public class StartTests {
		[Fact]
		public void Start_OpensTheMdiWithItsRibbonAndARibbonActionOpensItsWindow() {
			Ui.Run(() => {
				mdiMain mdi = App.Statics.mdiMain;
				Assert.NotNull(mdi);
				Assert.Equal(new[] { "Zentralverwaltung", "Stammdaten", "Auswertungen", "Liquidität" },
					mdi.RibbonBar.Tabs.Cast<RibbonTab>().Select(t => t.Text).ToArray());
				Assert.Contains("Muster GmbH", mdi.Text);
				RibbonItem kennzahlen = mdi.RibbonBar.GetAllItems().First(i => i.Name == "rbKennzahlFormel");
				Assert.False(string.IsNullOrEmpty(kennzahlen.Text));
				kennzahlen.PerformClick();
			});
			// A second Ui.Run checks the window that PerformClick opened, after the first invoke
			// has returned and pumped its pending messages.
			Ui.Run(() => {
				Assert.NotNull(App.Statics.tblVKennzahlen);
				App.Statics.tblVKennzahlen.Close();
			});
		}

		[Fact]
		public void GlobalStartup_WithAWrongDatabaseSetting_EndsInAMessage() {
			string ini = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Chefinfo.ini");
			string settings = File.ReadAllText(ini);
			try {
				File.WriteAllText(ini, System.Text.RegularExpressions.Regex.Replace(settings, @"Port=\d+", "Port=1"));
				Ui.Messages.Clear();
				Assert.False(Ui.Run(() => (bool)Pelsaria.PelsaLin.Basis.Int.GlobalStartup(1037, 14000, 204, 3)));
				Assert.NotEmpty(Ui.Messages);
			} finally {
				// Restoring the settings and starting up again lets later tests connect to the
				// usual database.
				File.WriteAllText(ini, settings);
				Ui.Messages.Clear();
				Assert.True(Ui.Run(() => (bool)Pelsaria.PelsaLin.Basis.Int.GlobalStartup(1037, 14000, 204, 3)), string.Join("|", Ui.Messages));
			}
		}
	}
}

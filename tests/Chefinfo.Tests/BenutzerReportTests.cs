/*
 * Tests the user-defined reports of the Chefinfo main window: two reports seeded in fibu_report
 * for firm 1 must show in the report menu, open in frmFChefInfo from the ribbon, be deleted
 * through dlgReportLöschen and answer PM_ReportAutomatik. Each test first calls Daten inside
 * Ui.Run.
 */
using System.Linq;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PelsaLin.Chefinfo;
using Xunit;
using App = Pelsaria.PelsaLin.Chefinfo.App;
using static Chefinfo.Tests.ReportsHelfer;

namespace Chefinfo.Tests {
	public class BenutzerReportTests {
		private static string[] MenüTexte() {
			App.Statics.mdiMain.RefreshEigeneReports();
			// Reads gsaMenuText from index 1 up to the upper bound of gnaMenuReport's second
			// dimension. Math.Max turns a negative bound into 0, so an empty menu gives an empty
			// array.
			int n = (int)Pelsaria.PelsaLin.Basis.Var.Statics.gnaMenuReport.GetUpperBound(1);
			return Enumerable.Range(1, System.Math.Max(0, n)).Select(i => (string)Pelsaria.PelsaLin.Basis.Var.Statics.gsaMenuText[i]).ToArray();
		}

		private static void Daten() {
			string modul = Pelsaria.PelsaLin.Basis.Var.Statics.PRODUKT_Modul.ToString(0);
			// Deleting 901 and 902 before inserting lets repeated runs start from the same two
			// rows. Report 902 has no description.
			Exec("DELETE FROM fibu_report WHERE i_firm_refid = 1 AND si_report_refid IN (901, 902)",
				"INSERT INTO fibu_report (i_firm_refid, si_modulid, si_report_refid, c_name, c_beschreibung) VALUES "
					+ "(1, " + modul + ", 901, 'UR Bilanzübersicht', 'Bilanz je Quartal'), (1, " + modul + ", 902, 'UR Kostenblick', NULL)");
		}

		[Fact]
		public void Report_AusDerListeÖffnen_UndLöschen() {
			Ui.Run(() => {
				Daten();
				Assert.Contains("UR Kostenblick", MenüTexte());

				Klick("rbBenDefReport901");
				frmFChefInfo f = Fenster<frmFChefInfo>();
				Assert.NotNull(f);
				Assert.Equal("UR Bilanzübersicht", f.dfsName.Text);
				Assert.Equal("Bilanz je Quartal", f.dfsBeschreibung.Text);
				f.DestroyWindow();

				Ui.Messages.Clear();
				// The handler first presses OK with nothing marked, which gives the first expected
				// message. It then marks "UR Kostenblick" and presses OK again, which asks the
				// confirmation for one report.
				WennOffen<dlgReportLöschen>(d => {
					d.pbOk.PerformClick();
					d.lbReports.SetSelected(d.lbReports.FindStringExact("UR Kostenblick"), true);
					d.pbOk.PerformClick();
				});
				Klick("rbEigLöschen");
				Assert.Equal(new[] { "Bitte markieren Sie die Reports, die gelöscht werden sollen.", "Sollen die 1 markierten Reports gelöscht werden?" }, Ui.Messages);
				Assert.Equal(0m, Zahl("SELECT COUNT(*) FROM fibu_report WHERE i_firm_refid = 1 AND si_report_refid = 902"));
				string[] liste = MenüTexte();
				Assert.DoesNotContain("UR Kostenblick", liste);
				Assert.Contains("UR Bilanzübersicht", liste);
			});
		}

		[Fact]
		public void Reportautomatik_EndetMitDerAntwortDesFensters() {
			Ui.Run(() => {
				Daten();
				// The window answers 1 for the existing report 901, and 0 plus a message for 999.
				Assert.Equal(1m, App.Statics.mdiMain.SendMessage(mdiMain.PM_ReportAutomatik, 901, 0).Value);
				Ui.Messages.Clear();
				Assert.Equal(0m, App.Statics.mdiMain.SendMessage(mdiMain.PM_ReportAutomatik, 999, 0).Value);
				Assert.Contains("Der Report 999 ist nicht vorhanden.", Ui.Messages);
			});
		}
	}
}

/*
 * Tests the plan figures window tblPlanzahl, working directly on the database. Szenarien resets
 * the scenarios, Planzahlen opens the window for a scenario and year, and Zeile finds a table row
 * by account number. Each test covers one area: entering and saving figures with row and column
 * sums, typed input, refilling, prompts, filling from other sources, distribution through the
 * context menu, the print preview, CSV import of plan values, old period balances and line
 * structures. Data is set up with Exec, and results are read back with Zahl from cif_planzahl or
 * fibu_periodensaldo. Each window is closed in finally with Schließen.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.Chefinfo;
using Pelsaria.PelsaLin.General;
using Xunit;
using App = Pelsaria.PelsaLin.Chefinfo.App;
using static Chefinfo.Tests.Benutzer;
using static Chefinfo.Tests.ReportsHelfer;

namespace Chefinfo.Tests {
	public class PlanzahlTests {
		/// <summary>
		/// SQL expression adding the twelve monthly plan columns. The import test swaps the prefix
		/// to add the eur_ columns instead.
		/// </summary>
		private const string Summe12 = "dec_plan_1+dec_plan_2+dec_plan_3+dec_plan_4+dec_plan_5+dec_plan_6+dec_plan_7+dec_plan_8+dec_plan_9+dec_plan_10+dec_plan_11+dec_plan_12";

		// die Zeile des Kontos, mit -1 die Summenzeile
		internal static SalNumber Zeile(tblPlanzahl t, int konto) {
			// Walks the rows from TBL_MinRow with FindNextRow until one matches.
			SalNumber row = Sys.TBL_MinRow;
			while (t.FindNextRow(ref row, 0, 0)) {
				// Makes the row the context row, so cnKontoNr.Number reads this row's account
				// number.
				t.SetContextRow(row);
				// A negative konto matches the first row with flag 128 set; any other value
				// matches the row with that account number.
				if (konto < 0 ? t.GetRowFlags(row, 128) : t.cnKontoNr.Number == konto)
					return row;
			}
			// Throws instead of returning -1 like ReportsHelfer.Zeile, so a missing account fails
			// the test at once.
			throw new Exception("no row " + konto);
		}

		internal static void Szenarien(params string[] namen) {
			// Deletes the plan figures of firm 1 together with the scenarios, so each test starts
			// without leftover figures.
			Exec("DELETE FROM cif_planzahl WHERE i_firm_refid = 1", "DELETE FROM cif_szenario WHERE i_firm_refid = 1");
			// Scenario ids count from 1 in argument order. For example, Szenarien("Basis",
			// "Zweit") gives 1 = Basis and 2 = Zweit, and the tests rely on these ids in their
			// SQL.
			for (int i = 0; i < namen.Length; i++)
				Exec($"INSERT INTO cif_szenario VALUES (1, {i + 1}, '{namen[i]}', NULL)");
		}

		// der Ribbon-Eintrag, dann im Auswahlfenster das Szenario (Doppelklick auf den Zeilenkopf)
		private static void MitSzenario(string ribbon, string name) {
			// Registered before the click, because the modal selection window keeps Klick from
			// returning until a scenario has been double-clicked.
			WennOffen<tblVSzenario>(s => Doppelklick(s, ReportsHelfer.Zeile(s, s.csName, name)));
			Klick(ribbon);
		}

		internal static tblPlanzahl Planzahlen(string szenario, int jahr) {
			MitSzenario("rbPlanszenarien", szenario);
			// The window is read from App.Statics once the ribbon call returns; the assertion
			// fails if it did not open.
			tblPlanzahl t = App.Statics.tblPlanzahl;
			Assert.NotNull(t);
			t.dfnJahr.Number = jahr;
			// The year must be set before Einlesen, because loading uses dfnJahr.
			t.pbEinlesen.PerformClick();
			return t;
		}

		[Fact]
		public void Szenario_AnlegenUndWählen_ÖffnetPlanzahlenDesSzenarios() {
			Ui.Run(() => {
				// With no names the scenario table is emptied, so both scenarios below are created
				// through the window.
				Szenarien();
				WennOffen<tblVSzenario>(s => {
					foreach (string name in new[] { "Basis", "Optimistisch" }) {
						// Neu presses pbNeu and returns the focused new row, into whose name cell
						// the name is typed.
						Tippe(s, Neu(s), s.csName, name);
					}
					s.pbOk.PerformClick();
					// OK saves both scenarios, then a double-click on row 0 picks the first one.
					Doppelklick(s, 0);
				});
				Klick("rbPlanszenarien");
				// Both new scenarios must be stored, with ids 1 and 2.
				Assert.Equal(2m, Zahl("SELECT COUNT(*) FROM cif_szenario WHERE i_firm_refid = 1 AND i_szenario_refid IN (1, 2)"));
				tblPlanzahl t = App.Statics.tblPlanzahl;
				Assert.NotNull(t);
				// The window opened with scenario 1, the row that was double-clicked.
				Assert.Equal(1m, t.cmbsSzenario.inRefID.Value);
				Schließen(t);
			});
		}

		[Fact]
		public void Planzahlen_ErfassenSpeichernWiederLaden_MitZeilenUndSpaltensummen() {
			Ui.Run(() => {
				Szenarien("Basis");
				tblPlanzahl t = Planzahlen("Basis", 2025);
				try {
					int[] konten = { 1000, 1200, 4120 };
					for (int i = 0; i < 3; i++) {
						// Month 1 gets 100, 200 and 300 for the three accounts, and month 12 gets
						// 50 each.
						Tippe(t, Zeile(t, konten[i]), t.cnEig1, (100 * (i + 1)).ToString());
						Tippe(t, Zeile(t, konten[i]), t.cnEig12, "50");
					}
					t.SetContextRow(Zeile(t, -1));
					// Sum row, month 1: 100 + 200 + 300 = 600.
					Assert.Equal(600m, t.cnEig1.Number.Value);
					// Cleared so any messages from saving are not mixed with earlier ones.
					Ui.Messages.Clear();
					t.pbOk.PerformClick();
					// Stored total: 600 from month 1 plus 3 × 50 from month 12 = 750.
					Assert.Equal(750m, Zahl($"SELECT SUM({Summe12}) FROM cif_planzahl WHERE i_firm_refid = 1 AND i_szenario_refid = 1 AND si_jahr = 2025"));
					// Loads again from the database, so the checks below read stored values and
					// not the typed cells.
					t.pbEinlesen.PerformClick();
					t.SetContextRow(Zeile(t, 1200));
					Assert.Equal(200m, t.cnEig1.Number.Value);
					// Row total of account 1200: 200 + 50 = 250.
					Assert.Equal(250m, t.cnSumme.Number.Value);
					t.SetContextRow(Zeile(t, -1));
					Assert.Equal(150m, t.cnEig12.Number.Value);
					// The sum row adds up month 12 (150) and the grand total (750).
					Assert.Equal(750m, t.cnSumme.Number.Value);
				} finally {
					Schließen(t);
				}
			});
		}

		// die Summenzeile liest die formatierten Zellen ("1,000.00") wieder als Zahl; ein Dezimalkomma trennt die Dezimalen
		[Fact]
		public void Planzahlen_GetipptAbTausendUndMitKomma_SummenzeileStimmt() {
			Ui.Run(() => {
				Szenarien("Basis");
				tblPlanzahl t = Planzahlen("Basis", 2025);
				try {
					foreach (var eingabe in new[] { Tuple.Create(1000, "1000"), Tuple.Create(1200, "450,50") }) {
						// Goes through cell click, typing and Enter instead of Tippe, so the
						// keyboard path and cell formatting are used. The sum is 1000 + 450.50 =
						// 1450.5.
						Benutzer.Klick(t.cnEig1, Zeile(t, eingabe.Item1));
						Benutzer.Tippe(t, eingabe.Item2);
						Benutzer.Taste(t, Keys.Enter);
					}
					t.SetContextRow(Zeile(t, -1));
					Assert.Equal(1450.5m, t.cnEig1.Number.Value);
				} finally {
					Schließen(t);
				}
			});
		}

		// F5 im Fenster ist dessen "füllen (F5)", nicht die Kostenarten des MDI-Fensters
		[Fact]
		public void Planzahlen_F5InDerTabelle_FülltNeu() {
			Ui.Run(() => {
				Szenarien("Basis");
				tblPlanzahl t = Planzahlen("Basis", 2025);
				try {
					// Inserted after loading, so the table shows 70 only if F5 reloads it.
					Exec("INSERT INTO cif_planzahl (i_firm_refid, i_szenario_refid, i_buchungskreis, si_jahr, i_konto, dec_plan_1) VALUES (1, 1, 0, 2025, 1000, 70)");
					Benutzer.Klick(t.cnEig1, Zeile(t, 1200));
					// The focus is in a table cell when F5 is pressed.
					Benutzer.Taste(t, Keys.F5);
					// F5 must not reach the MDI window, which would open the cost types.
					Assert.Null(Fenster<tblKArten>());
					t.SetContextRow(Zeile(t, 1000));
					Assert.Equal(70m, t.cnEig1.Number.Value);
				} finally {
					Schließen(t);
				}
			});
		}

		[Fact]
		public void Planzahlen_OhneSzenario_UndSchließenMitUngespeichertenÄnderungen_FragenNach() {
			Ui.Run(() => {
				Szenarien("Basis");
				tblPlanzahl t = Planzahlen("Basis", 2025);
				try {
					Ui.Messages.Clear();
					// Clears both the list selection and inRefID, so Einlesen finds no scenario.
					t.cmbsSzenario.SetListSelectedIndex(-1);
					t.cmbsSzenario.inRefID = 0;
					t.pbEinlesen.PerformClick();
					Assert.Contains("Bitte wählen Sie zuerst ein Szenario aus.", Ui.Messages);
					// Picks the scenario again so the next load and the edit below work.
					Wähle(t.cmbsSzenario, "Basis");
					t.pbEinlesen.PerformClick();
					Tippe(t, Zeile(t, 1000), t.cnEig3, "70");
					Ui.Messages.Clear();
					// Answers no to the discard question, so the window must stay open with its
					// changes.
					Ui.Answer = text => Sys.IDNO;
					t.pbEsc.PerformClick();
					// Lets the close request and its question be processed before the checks.
					Application.DoEvents();
					Assert.Contains("Möchten Sie die bearbeiteten Zeilen verwerfen?", Ui.Messages);
					Assert.False(t.IsDisposed);
				} finally {
					// Restores the default yes, so Schließen can discard the unsaved row and
					// close.
					Ui.Answer = text => Sys.IDYES;
					Schließen(t);
				}
			});
		}

		[Fact]
		public void Auffüllen_AusDenQuellen_MalProzent() {
			Ui.Run(() => {
				Szenarien("Basis", "Zweit");
				// Scenario 1 (Basis) for 2025 has 100 and 50 for account 1000, scenario 2 (Zweit)
				// for 2024 has 40, and the 2024 balance is 300 debit against 100 credit.
				Exec("DELETE FROM fibu_periodensaldo WHERE i_firm_refid = 1 AND si_jahr = 2024 AND i_konto = 1000",
					"INSERT INTO cif_planzahl (i_firm_refid, i_szenario_refid, i_buchungskreis, si_jahr, i_konto, dec_plan_1, dec_plan_2) VALUES (1, 1, 0, 2025, 1000, 100, 50), (1, 2, 0, 2024, 1000, 40, 0)",
					"INSERT INTO fibu_periodensaldo (i_firm_refid, si_jahr, i_konto, i_buchungskreis, dec_soll_1, dec_haben_1) VALUES (1, 2024, 1000, 0, 300, 100)");
				// Opens scenario Zweit, so Basis serves as the source to copy from.
				tblPlanzahl t = Planzahlen("Zweit", 2025);
				try {
					// Picks the fill type, the source scenario and the percentage, fills, then
					// makes account 1000's row the context row so the cells can be read.
					void Fülle(string art, decimal prozent) {
						Wähle(t.cmbsAuffüllArt, art);
						Wähle(t.cmbsKopierSzenario, "Basis");
						t.dfnProzent.Number = prozent;
						t.pbAuffüllen.PerformClick();
						t.SetContextRow(Zeile(t, 1000));
					}
					Fülle(Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_Szenario_Str, 110);
					// Copy from Basis at 110 %: month 1 gives 100 × 1.1 = 110, and the row total
					// gives (100 + 50) × 1.1 = 165.
					Assert.Equal(110m, t.cnEig1.Number.Value);
					Assert.Equal(165m, t.cnSumme.Number.Value);
					// Filling marks the row as edited, which is what OK saves.
					Assert.True(t.GetRowFlags(Zeile(t, 1000), Sys.ROW_Edited));
					Fülle(Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_PlanVJ_Str, 50);
					// Previous year's plan at 50 %: 40 × 0.5 = 20. Basis has no 2024 row here, so
					// the 40 comes from Zweit's own 2024 plan.
					Assert.Equal(20m, t.cnEig1.Number.Value);
					Fülle(Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_Vorjahr_Str, 100);
					// Previous year's balance at 100 %: 300 debit − 100 credit = 200.
					Assert.Equal(200m, t.cnEig1.Number.Value);
					Fülle(Pelsaria.PelsaLin.Basis.Var.Statics.CIF_Plan_Füll_Szenario_Str, 110);
					// Fills from Basis again before saving. The stored 165 shows that only the
					// last fill is written.
					t.pbOk.PerformClick();
					Assert.Equal(165m, Zahl($"SELECT SUM({Summe12}) FROM cif_planzahl WHERE i_firm_refid = 1 AND i_szenario_refid = 2 AND si_jahr = 2025 AND i_konto = 1000"));
				} finally {
					Schließen(t);
				}
			});
		}

		[Fact]
		public void AltePeriodensalden_ErfassenSpeichernWiederLaden() {
			Ui.Run(() => {
				// This ribbon entry opens tblPlanzahl for period balances, starting with the year
				// the window sets itself.
				Klick("rbAltePeriodenSalden");
				tblPlanzahl t = App.Statics.tblPlanzahl;
				try {
					Assert.NotNull(t);
					int jahr = (int)t.dfnJahr.Number;
					// Clears that year's balances for account 4120's firm, so the sum below
					// contains only the typed value.
					Exec($"DELETE FROM fibu_periodensaldo WHERE i_firm_refid = 1 AND si_jahr = {jahr}");
					t.pbEinlesen.PerformClick();
					Tippe(t, Zeile(t, 4120), t.cnEig3, "-70");
					t.pbOk.PerformClick();
					// The balance is checked as debit minus credit for month 3, whichever side the
					// window stored the 70 on.
					Assert.Equal(-70m, Zahl($"SELECT SUM(dec_soll_3 - dec_haben_3) FROM fibu_periodensaldo WHERE i_firm_refid = 1 AND si_jahr = {jahr} AND i_konto = 4120"));
					t.pbEinlesen.PerformClick();
					t.SetContextRow(Zeile(t, 4120));
					Assert.Equal(-70m, t.cnEig3.Number.Value);
				} finally {
					Schließen(t);
				}
			});
		}

		// FiBu-Start der Testfirma: 2024
		[Fact]
		public void AltePeriodensalden_JahrAbFibuStart_ZurückAufVorjahr() {
			Ui.Run(() => {
				Klick("rbAltePeriodenSalden");
				tblPlanzahl t = App.Statics.tblPlanzahl;
				try {
					Ui.Messages.Clear();
					// The year is typed into the focused field, then the focus moves away so the
					// field's check runs.
					t.dfnJahr.Focus();
					((System.Windows.Forms.TextBox)t.dfnJahr).Text = "2024";
					t.pbEinlesen.Focus();
					Assert.Contains("Es kann nur ein Geschäftsjahr vor dem Startdatum der Fibu verwendet werden.", Ui.Messages);
					// 2024 is the FiBu start year, so the field falls back to the year before.
					Assert.Equal(2023m, t.dfnJahr.Number.Value);
					t.pbEinlesen.PerformClick();
					Assert.EndsWith("Geschäftsjahr 2023", t.Text);
				} finally {
					Schließen(t);
				}
			});
		}

		[Fact]
		public void Drucken_ZeigtDieVorschauDerPlanzahlen() {
			Ui.Run(() => {
				Szenarien("Basis");
				// Plan values 10 in month 1 and 1234.5 in month 3 for account 1000, to check
				// formatting in the preview.
				Exec("INSERT INTO cif_planzahl (i_firm_refid, i_szenario_refid, i_buchungskreis, si_jahr, i_konto, dec_plan_1, dec_plan_3) VALUES (1, 1, 0, 2025, 1000, 10, 1234.5)");
				tblPlanzahl t = Planzahlen("Basis", 2025);
				try {
					t.pbDrucken.PerformClick();
					frmMrtVorschau v = Fenster<frmMrtVorschau>();
					DataGridView planzahlen = Gitter(t), liste = Gitter(v);
					// The preview must have as many rows as the table.
					Assert.Equal(planzahlen.Rows.Count, liste.Rows.Count);
					// Maps the columns: m = 0 is csText to Bezeichnung, 1 to 12 are cnEig1 to
					// cnEig12 to Wert01 to Wert12, and 13 is cnSumme to Zeilensumme. The formatted
					// texts are compared.
					for (int i = 0; i < liste.Rows.Count; i++)
						for (int m = 0; m <= 13; m++)
							Assert.Equal(planzahlen[m == 0 ? "csText" : m == 13 ? "cnSumme" : "cnEig" + m, i].FormattedValue,
								liste[m == 0 ? "Bezeichnung" : m == 13 ? "Zeilensumme" : "Wert" + m.ToString("00"), i].FormattedValue);
					// 1234.5 is shown with a thousands separator and two decimals.
					Assert.Equal("1,234.50", liste["Wert03", 0].FormattedValue);
					v.Close();
				} finally {
					Schließen(t);
				}
			});
		}

		// Kontextmenü eines Monats: 64 verteilt nach einer Planschablone (in tblVPlanSchablone gewählt), 32 nimmt den Plan des Vorjahrs
		[Fact]
		public void Kontextmenü_VerteilenNachSchabloneUndPlanVorjahr() {
			Ui.Run(() => {
				Szenarien("Basis");
				// The template 'Quartal' puts 25 % in months 1, 4, 7 and 10. The 2024 plan for
				// account 1000 is 10 in month 1 and 30 in month 2.
				Exec("DELETE FROM cif_planschablone WHERE i_firm_refid = 1",
					"INSERT INTO cif_planzahl (i_firm_refid, i_szenario_refid, i_buchungskreis, si_jahr, i_konto, dec_plan_1, dec_plan_2) VALUES (1, 1, 0, 2024, 1000, 10, 30)",
					"INSERT INTO cif_planschablone (i_firm_refid, si_schab_refid, c_name, dec_proz_1, dec_proz_2, dec_proz_3, dec_proz_4, dec_proz_5, dec_proz_6, dec_proz_7, dec_proz_8, dec_proz_9, dec_proz_10, dec_proz_11, dec_proz_12) VALUES (1, 1, 'Quartal', 0.25, 0, 0, 0.25, 0, 0, 0.25, 0, 0, 0.25, 0, 0)");
				tblPlanzahl t = Planzahlen("Basis", 2025);
				try {
					SalNumber row = Zeile(t, 1000);
					Tippe(t, row, t.cnEig1, "1200");
					Kontextmenü(t.cnEig1, row, "Betrag nach Schablone verteilen...");
					tblVPlanSchablone s = Fenster<tblVPlanSchablone>();
					Assert.NotNull(s);
					// A double-click on row 0 takes the 'Quartal' template and closes the
					// selection.
					Doppelklick(s, 0);
					t.SetContextRow(row);
					// 1200 × 0.25 = 300 in months 1 and 4, 0 in month 2, and the row total stays
					// 1200.
					Assert.Equal(new[] { 300m, 0m, 300m }, new[] { t.cnEig1.Number.Value, t.cnEig2.Number.Value, t.cnEig4.Number.Value });
					Assert.Equal(1200m, t.cnSumme.Number.Value);
					Kontextmenü(t.cnEig1, row, "Betrag wie Planzahlen des Vorjahres verteilen");
					t.SetContextRow(row);
					// 1200 is split in the previous year's ratio 10 : 30, giving 300 and 900, with
					// nothing in month 4.
					Assert.Equal(new[] { 300m, 900m, 0m }, new[] { t.cnEig1.Number.Value, t.cnEig2.Number.Value, t.cnEig4.Number.Value });
				} finally {
					Schließen(t);
				}
			});
		}

		private static tblImportPlan Import(string szenario) {
			// Opens the import window of plan values for the given scenario.
			MitSzenario("rbPlanwerte", szenario);
			tblImportPlan k = Fenster<tblImportPlan>();
			Assert.NotNull(k);
			// Sets the year both as the list selection and as the text.
			k.cmbJahr.SetListSelectedText(-1, "2025");
			k.cmbJahr.Text = "2025";
			return k;
		}

		private static SalNumber Lies(tblImportPlan k, string datei, bool überschrift) {
			k.dfsFileName.Text = datei;
			Ui.Messages.Clear();
			// Only the question about a header line is answered no, and only when the file has
			// none; every other question is answered yes.
			Ui.Answer = text => text.Contains("Überschriftzeile") && !überschrift ? Sys.IDNO : Sys.IDYES;
			try {
				k.pbFüllen.PerformClick();
			} finally {
				// Restored in finally, so later steps answer yes again.
				Ui.Answer = text => Sys.IDYES;
			}
			// The number of rows read, as shown in dfnRowCount.
			return k.dfnRowCount.Number;
		}

		[Fact]
		public void Import_SemikolonDateiMitÜberschriftUndDezimalkomma_SchreibtDreiKonten() {
			string datei = Path.Combine(Path.GetTempPath(), "pz_import_ok.csv");
			// A header, then three 2025 rows and one 2024 row, which is dropped. Account 1000 has
			// 1234.56 + (2 + … + 12 = 77) = 1311.56, with a decimal comma.
			File.WriteAllText(datei, "Konto;Jahr;1;2;3;4;5;6;7;8;9;10;11;12\r\n1000;2025;1234,56;2;3;4;5;6;7;8;9;10;11;12\r\n1200;2025;1;1;1;1;1;1;1;1;1;1;1;1\r\n4120;2024;9;9;9;9;9;9;9;9;9;9;9;9\r\n4120;2025;5;5;5;5;5;5;5;5;5;5;5;5\r\n");
			Ui.Run(() => {
				Szenarien("Basis");
				tblImportPlan k = Import("Basis");
				try {
					Assert.Equal(3m, Lies(k, datei, true).Value);
					k.pbOk.PerformClick();
					// Three rows for 2025; the 2024 row of account 4120 was not imported.
					Assert.Equal(3m, Zahl("SELECT COUNT(*) FROM cif_planzahl WHERE i_firm_refid = 1 AND i_szenario_refid = 1 AND si_jahr = 2025"));
					Assert.Equal(1311.56m, Zahl($"SELECT SUM({Summe12}) FROM cif_planzahl WHERE i_szenario_refid = 1 AND i_konto = 1000"));
					// The eur_ columns receive the same values as the dec_ columns.
					Assert.Equal(1311.56m, Zahl($"SELECT SUM({Summe12.Replace("dec_", "eur_")}) FROM cif_planzahl WHERE i_szenario_refid = 1 AND i_konto = 1000"));
				} finally {
					Schließen(k);
				}
			});
		}

		// Zeilen mit falscher Spaltenzahl oder anderem Jahr fallen weg, ein falscher Wert wird als 0 markiert
		[Fact]
		public void Import_Zeilen_FehlerhafterWertMarkiert_UndEinfügenOderÄndern() {
			string datei = Path.Combine(Path.GetTempPath(), "pz_import_bad.csv");
			// No header. Account 1200 has too few fields and account 1600 has a trailing
			// semicolon, so both are dropped. The "x" in account 4120's month 3 is marked and read
			// as 0.
			File.WriteAllText(datei, "1000;2025;7;7;7;7;7;7;7;7;7;7;7;7\r\n4120;2025;5;5;x;5;5;5;5;5;5;5;5;5\r\n1200;2025;1;1\r\n1600;2025;1;1;1;1;1;1;1;1;1;1;1;1;\r\n");
			Ui.Run(() => {
				Szenarien("Basis");
				// An existing row for account 1000 shows whether importing replaces or adds to it.
				Exec("INSERT INTO cif_planzahl (i_firm_refid, i_szenario_refid, i_buchungskreis, si_jahr, i_konto, dec_plan_1, eur_plan_1) VALUES (1, 1, 0, 2025, 1000, 500, 500)");
				tblImportPlan k = Import("Basis");
				try {
					// Of the four rows, two are read: 1000 and 4120.
					Assert.Equal(2m, Lies(k, datei, false).Value);
					Assert.Contains(Ui.Messages, m => m.StartsWith("Diejenigen Datensätze"));
					SalNumber row = Sys.TBL_MinRow;
					// The first row with flag 4 set must be account 4120, the row with the bad
					// value.
					Assert.True(k.FindNextRow(ref row, 4, 0));
					k.SetContextRow(row);
					Assert.Equal("4120", k.cnKonto.Text.Trim());
					Assert.Equal(0m, k.cn_Plan3.Number.Value);
					k.pbOk.PerformClick();
					// 12 × 7 = 84 replaces the existing 500 instead of adding to it.
					Assert.Equal(84m, Zahl($"SELECT SUM({Summe12}) FROM cif_planzahl WHERE i_szenario_refid = 1 AND si_jahr = 2025 AND i_konto = 1000"));
					// 11 × 5 = 55, with the bad month counted as 0.
					Assert.Equal(55m, Zahl($"SELECT SUM({Summe12}) FROM cif_planzahl WHERE i_szenario_refid = 1 AND si_jahr = 2025 AND i_konto = 4120"));
				} finally {
					Schließen(k);
				}
			});
		}

		[Fact]
		public void Import_LeererName_FehlendeDatei_UnbekanntesTrennzeichen_GebenMeldungen() {
			Ui.Run(() => {
				Szenarien("Basis");
				tblImportPlan k = Import("Basis");
				try {
					// An empty file name gives a message instead of an attempt to read.
					Lies(k, "", true);
					Assert.Contains("Bitte geben Sie die Importdatei an.", Ui.Messages);
					Lies(k, "/tmp/pz_gibt_es_nicht.csv", true);
					Assert.Contains(Ui.Messages, m => m.StartsWith("Die Datei /tmp/pz_gibt_es_nicht.csv existiert nicht."));
					// A delimiter of two characters cannot be used, so the error about the
					// delimiter appears.
					k.cmbDelimiter.Text = "ab";
					Lies(k, "/tmp/pz_gibt_es_nicht.csv", true);
					Assert.Contains("Das Trennzeichen kann nicht ermittelt werden.", Ui.Messages);
				} finally {
					Schließen(k);
				}
			});
		}

		[Fact]
		public void Zeilenaufbau_GewähltBearbeitetGespeichert() {
			Ui.Run(() => {
				// Recreates structure 10001 with a heading row 'Erlöse' and one account row for
				// 8400.
				Exec("DELETE FROM fibu_aufbau WHERE i_firmid = 1 AND si_aufbauid = 10001", "DELETE FROM cif_auswertung WHERE i_firm_refid = 1 AND i_auswert_refid = 10001",
					"INSERT INTO cif_auswertung VALUES (1, 10001, 'P GuV kurz', 'Test', 0, 0)",
					"INSERT INTO fibu_aufbau VALUES (1, 10001, 1, 0, 0, NULL, 'Erlöse', NULL, 0), (1, 10001, 2, 1, 1, '8400', 'Erlöse 19 % USt', NULL, 0)");
				// Registered before the click, because the selection of the structure is modal.
				WennOffen<tblVAuswertung>(a => Doppelklick(a, ReportsHelfer.Zeile(a, a.csName, "P GuV kurz")));
				Klick("rbZeilenaufbauten");
				frmFAufbau f = Fenster<frmFAufbau>();
				Assert.NotNull(f);
				try {
					// Selects the first node, so the new line and the account are inserted
					// relative to it.
					f.lbAufbau.SelectedNode = f.lbAufbau.Nodes[0];
					f.dfsText.Text = "Kosten";
					f.pbNeueZeile.PerformClick();
					Wähle(f.lbKonten, "4120");	// die Wahl in der Liste fügt noch nichts ein
					f.pbKontoEinfügen.PerformClick();
					f.pbOk.PerformClick();
					// The new line 'Kosten' is stored with si_art 0.
					Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM fibu_aufbau WHERE i_firmid = 1 AND si_aufbauid = 10001 AND c_text = 'Kosten' AND si_art = 0"));
					Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM fibu_aufbau WHERE i_firmid = 1 AND si_aufbauid = 10001 AND c_konto = '4120'"));
				} finally {
					Schließen(f);
				}
			});
		}
	}
}

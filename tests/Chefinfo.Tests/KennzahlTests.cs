/*
 * Tests the key-figure feature of Chefinfo: the formula evaluator of fcCif_Kennzahl, the selection
 * form for the key-figure report, its F2 lookup and the report preview. Daten resets a fixed set
 * of accounts, period balances, one account group and three key figures for firm 1 in 2025, so
 * every test starts from known numbers. The UI tests drive the forms through the ReportsHelfer and
 * Benutzer helpers inside Ui.Run. Each test destroys the windows it opens so that later tests find
 * no stale App.Statics entries.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PelsaLin.Chefinfo;
using Pelsaria.PelsaLin.General;
using Xunit;
using App = Pelsaria.PelsaLin.Chefinfo.App;
using static Chefinfo.Tests.ReportsHelfer;

namespace Chefinfo.Tests {
	public class KennzahlTests {
		/// <summary>
		/// Account 94000 gets debits of 300, 400 and 100 in periods 1 to 3. Group 907 covers
		/// 98400-98499 and so collects credits of 1000+2000 from 98400 and 500 from 98410.
		/// </summary>
		internal static void Daten() {
			Exec("DELETE FROM fibu_periodensaldo WHERE i_firm_refid = 1 AND i_konto IN (94000, 98400, 98410)",
				"DELETE FROM fibu_konto WHERE i_firm_refid = 1 AND i_konto IN (94000, 98400, 98410)",
				"DELETE FROM fibu_gruppierung WHERE i_firm_refid = 1 AND i_gruppe_refid = 907",
				"DELETE FROM fibu_kennzahl WHERE i_firm_refid = 1 AND i_kennzahl_refid BETWEEN 901 AND 903",
				"INSERT INTO fibu_konto (i_firm_refid, i_konto, c_name, si_klasse) VALUES (1, 94000, 'Material', 4), (1, 98400, 'Erlöse 19 %', 4), (1, 98410, 'Erlöse 7 %', 4)",
				"INSERT INTO fibu_periodensaldo (i_firm_refid, si_jahr, i_konto, dec_soll_1, dec_soll_2, dec_soll_3) VALUES (1, 2025, 94000, 300, 400, 100)",
				"INSERT INTO fibu_periodensaldo (i_firm_refid, si_jahr, i_konto, dec_haben_1, dec_haben_2, dec_haben_3) VALUES (1, 2025, 98400, 1000, 2000, 0), (1, 2025, 98410, 0, 0, 500)",
				"INSERT INTO fibu_gruppierung (i_firm_refid, i_gruppe_refid, i_gruppe, si_kennung, c_gruppe, c_konten) VALUES (1, 907, 907, 1, 'Umsatz', '98400-98499')",
				"INSERT INTO fibu_kennzahl (i_firm_refid, i_kennzahl_refid, c_name, c_beschreibung, lc_formel) VALUES "
					+ "(1, 901, 'KZ Umsatz', 'Erlöse', '-{907}'), (1, 902, 'KZ Material', 'Materialaufwand', '[94000]'), "
					+ "(1, 903, 'KZ Materialquote', 'Material in % vom Umsatz', '[94000] / -{907} * 100')");
		}

		[Fact]
		public void Formeln_KontenGruppenVorrangUndDivisionDurchNull() {
			Ui.Run(() => {
				Daten();
				// Periods 1 to 3 of 2025 cover all the balances that Daten inserts. Init must run
				// before EvaluateFormel, and DeInit in the finally block releases it even when an
				// assertion fails.
				fcCif_Kennzahl k = new fcCif_Kennzahl { i_nMyJahrVon = 2025, i_nMyPeriodeVon = 1, i_nMyJahrBis = 2025, i_nMyPeriodeBis = 3 };
				k.Init();
				try {
					// 300 + 400 + 100 debit gives 800.
					Assert.Equal(800m, k.EvaluateFormel("[94000]").Value);
					// Credits count negative, so the group sums to -(1000 + 2000 + 500) = -3500,
					// whether it is addressed by number or by its name Umsatz.
					Assert.Equal(-3500m, k.EvaluateFormel("{907}").Value);
					Assert.Equal(-3500m, k.EvaluateFormel("{Umsatz}").Value);
					// These check operator precedence: * binds tighter than + unless parentheses
					// say otherwise, and 8/2/2 groups from the left as (8/2)/2 = 2.
					Assert.Equal(14m, k.EvaluateFormel("2 + 3 * 4").Value);
					Assert.Equal(20m, k.EvaluateFormel("(2 + 3) * 4").Value);
					Assert.Equal(2m, k.EvaluateFormel("8 / 2 / 2").Value);
					// The unary minus turns the group into 3500, and 3500 - 800 = 2700.
					Assert.Equal(2700m, k.EvaluateFormel("-{907} - [94000]").Value);
					Assert.Equal(Math.Round(800m / 3500m * 100m, 10), Math.Round(k.EvaluateFormel("[94000] / -{907} * 100").Value, 10));
					// A zero divisor, an account without balances and an incomplete expression
					// each give a null result instead of throwing.
					Assert.True(k.EvaluateFormel("[94000] / 0").IsNull);
					Assert.True(k.EvaluateFormel("[94000] / [91999]").IsNull);
					Assert.True(k.EvaluateFormel("[94000] +").IsNull);
					// "per" Februar: von der ersten Periode des Geschäftsjahres bis Februar
					k.i_nMyPeriodeVon = 2;
					k.i_nMyJahrBis = 0;
					k.i_nMyPeriodeBis = 0;
					// From period 2 back to the start of the year only periods 1 and 2 count:
					// 300+400 = 700 and -(1000+2000) = -3000.
					Assert.Equal(700m, k.EvaluateFormel("[94000]").Value);
					Assert.Equal(-3000m, k.EvaluateFormel("{907}").Value);
				} finally {
					k.DeInit();
				}
			});
		}

		/// <summary>
		/// Any selection form that is already open is destroyed first, so the menu click creates a
		/// fresh one and App.Statics points to it.
		/// </summary>
		private static frmReportSelektion Auswahl() {
			frmReportSelektion alt = App.Statics.frmReportSelektion;
			if (alt != null)
				alt.DestroyWindow();
			Klick("rbKennzahlenReport");
			frmReportSelektion f = App.Statics.frmReportSelektion;
			Assert.NotNull(f);
			return f;
		}

		/// <summary>
		/// The dates are typed in dd.MM.yyyy because the fields take the text the way a user would
		/// type it.
		/// </summary>
		private static void Periode(frmReportSelektion f, DateTime von, DateTime bis) {
			Benutzer.Wähle(f.cmbZeitArt, "Periode");
			Benutzer.Feld(f.dfdPeriodeVon, von.ToString("dd.MM.yyyy"));
			Benutzer.Feld(f.dfdPeriodeBis, bis.ToString("dd.MM.yyyy"));
		}

		[Fact]
		public void Auswahl_PrüftPeriodeUndBautDieBedingungDerKennzahlen() {
			Ui.Run(() => {
				frmReportSelektion f = Auswahl();
				try {
					Ui.Messages.Clear();
					// From 1 March to 31 January is a reversed range. The form reports it and
					// clears the end field.
					Periode(f, new DateTime(2025, 3, 1), new DateTime(2025, 1, 31));
					Assert.Contains(Ui.Messages, m => m.Contains("Der Zeitraumbeginn kann nicht größer als dessen Ende sein."));
					Assert.True(f.dfdPeriodeBis.IsEmpty());

					Ui.Messages.Clear();
					Benutzer.Feld(f.dfdPeriodeVon, "01.05.2023");
					Assert.Contains(Ui.Messages, m => m.Contains("wird erst seit dem 01.01.2024 eingesetzt"));

					// ohne Zeitraum bleibt die Auswahl offen; die Bedingung der Kennzahlen steht schon
					Benutzer.Feld(f.dfnVon, "901");
					Benutzer.Feld(f.dfnBis, "");
					Benutzer.Feld(f.dfdPeriodeVon, "");
					Ui.Messages.Clear();
					f.pbOk.PerformClick();
					// With only a start number the condition is open-ended (>= 901). The missing
					// period blocks the run, so the form stays open.
					Assert.EndsWith("AND i_kennzahl_refid >= 901", ((string)f.sRPar_WhereClause).Trim());
					Assert.Equal("Kennzahl ab 901", (string)f.sRPar_AuswahlText);
					Assert.Contains(Ui.Messages, m => m.Contains("Bitte geben Sie den Zeitraum ein"));
					Assert.False(f.IsDisposed);
				} finally {
					if (!f.IsDisposed)
						f.DestroyWindow();
				}
			});
		}

		[Fact]
		public void Auswahl_F2SuchtDieKennzahlInDenKennzahlen() {
			Ui.Run(() => {
				Daten();
				frmReportSelektion f = Auswahl();
				try {
					// F2 in the start-number field opens the key-figure list, and a double click
					// on row 902 copies its number and name back into the form.
					Benutzer.Klick(f.dfnVon);
					Benutzer.Taste(f, Keys.F2);
					tblVKennzahlen k = App.Statics.tblVKennzahlen;
					Assert.NotNull(k);
					Benutzer.Doppelklick(k, Zeile(k, k.cnNr, "902"));
					Assert.Equal(902m, f.dfnVon.Number.Value);
					Assert.Equal("KZ Material", f.dfsVon.Text);
					if (!k.IsDisposed)
						k.DestroyWindow();
				} finally {
					f.DestroyWindow();
				}
			});
		}

		/// <summary>
		/// Sorts by name and selects key figures 901 to kennzahlBis. After OK the form must be
		/// closed or hidden, and the helper returns the preview window.
		/// </summary>
		private static frmMrtVorschau Kennzahlenreport(DateTime von, DateTime bis, int kennzahlBis) {
			frmReportSelektion f = Auswahl();
			Periode(f, von, bis);
			f.rbName.Checked = true;
			f.dfnVon.Number = 901;
			f.dfnBis.Number = kennzahlBis;
			f.pbOk.PerformClick();
			Assert.True(f.IsDisposed || !f.Visible);
			return Fenster<frmMrtVorschau>();
		}

		[Fact]
		public void Kennzahlenreport_AusDemMenüInDieVorschauSortiertNachNamen_UndDerNameÖffnetDieKennzahlen() {
			Ui.Run(() => {
				Daten();
				// The report layout ci_kennz.mrt is read from the firm directory.
				string mrt = Path.Combine((string)Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmaVerzeichnis, "ci_kennz.mrt");
				Assert.True(File.Exists(mrt), "the report file is shipped: " + mrt);
				frmMrtVorschau v = Kennzahlenreport(new DateTime(2025, 1, 1), new DateTime(2025, 3, 31), 903);
				Assert.NotNull(v);
				// ein zweiter Lauf (Periode 2-3, Kennzahlen 901-902) lässt der ersten Vorschau ihre Zeilen
				frmMrtVorschau v2 = Kennzahlenreport(new DateTime(2025, 2, 1), new DateTime(2025, 3, 31), 902);
				// The second run must open its own preview, and destroying it must leave the first
				// preview's rows intact.
				Assert.NotSame(v, v2);
				Assert.Equal(2, Liste(v2).Rows.Count);
				v2.DestroyWindow();
				DataTable t = Liste(v);
				// Sorted by name, the material quote comes between material and sales. The sales
				// value is positive because its formula negates group 907.
				Assert.Equal(new[] { "KZ Material", "KZ Materialquote", "KZ Umsatz" }, t.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray());
				Assert.Equal(800m, (decimal)t.Rows[0]["Wert"]);
				Assert.Equal(3500m, (decimal)t.Rows[2]["Wert"]);

				// Clicking the name in row 2 (KZ Umsatz) opens the key-figure list.
				Benutzer.Klick(Gitter(v), "Name", 2);
				Assert.NotNull(App.Statics.tblVKennzahlen);
				App.Statics.tblVKennzahlen.DestroyWindow();
				v.DestroyWindow();
			});
		}
	}
}

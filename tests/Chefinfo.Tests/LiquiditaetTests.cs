/*
 * Tests the liquidity planning of Chefinfo end to end: loading payments from the accounting data
 * and the plan figures, correcting single payments, the weekly report as a preview and as a table,
 * the drill-down from report cells into the payments, and the input rules of the element and
 * row-layout tables. Daten and the open-item test rebuild the cif_li tables of firm 1 around
 * today's date. Laden has to run before the reports, because the reports read the loaded
 * cif_li_zahlung rows. The expected report values are computed in the test from Spalten, which
 * rebuilds the report's week columns, and from a running bank balance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PelsaLin.Chefinfo;
using Pelsaria.PelsaLin.General;
using Xunit;
using App = Pelsaria.PelsaLin.Chefinfo.App;
using static Chefinfo.Tests.Benutzer;
using static Chefinfo.Tests.ReportsHelfer;

namespace Chefinfo.Tests {
	public class LiquiditaetTests {
		// Bank (Saldo) auf Konto 91210 mit 5000, manuelle Planung (Szenario 901) mit 1000 im Monat auf 98500, zahlbar zur
		// Monatsmitte; Zeilen: Überschrift, die beiden Datenzeilen, Summe
		internal static void Daten(int gültigkeit) {
			// All data is relative to the current year, so the plan runs 24 months, for this year
			// and the next.
			int jahr = DateTime.Today.Year;
			Exec("DELETE FROM cif_li_zahlung WHERE i_firm_refid = 1",
				"DELETE FROM cif_li_zeilenaufbau WHERE i_firm_refid = 1",
				"DELETE FROM cif_li_element WHERE i_firm_refid = 1",
				"DELETE FROM cif_planzahl WHERE i_firm_refid = 1 AND i_szenario_refid = 901",
				"DELETE FROM cif_szenario WHERE i_firm_refid = 1 AND i_szenario_refid = 901",
				"DELETE FROM fibu_periodensaldo WHERE i_firm_refid = 1 AND i_konto IN (91210, 98500)",
				"DELETE FROM fibu_konto WHERE i_firm_refid = 1 AND i_konto IN (91210, 98500)",
				"INSERT INTO fibu_konto (i_firm_refid, i_konto, c_name, si_klasse) VALUES (1, 91210, 'Bank Liqui', 1), (1, 98500, 'Erlöse Liqui', 4)",
				"INSERT INTO fibu_periodensaldo (i_firm_refid, si_jahr, i_konto, dec_soll_1) VALUES (1, " + jahr + ", 91210, 5000)",
				"INSERT INTO cif_szenario (i_firm_refid, i_szenario_refid, c_name) VALUES (1, 901, 'Liqui-Plan')",
				"INSERT INTO cif_planzahl (i_firm_refid, i_szenario_refid, si_jahr, i_konto, " + string.Join(", ", Enumerable.Range(1, 12).Select(m => "dec_plan_" + m)) + ") VALUES "
					+ "(1, 901, " + jahr + ", 98500, " + string.Join(", ", Enumerable.Repeat("1000", 12)) + "), (1, 901, " + (jahr + 1) + ", 98500, " + string.Join(", ", Enumerable.Repeat("1000", 12)) + ")",
				"INSERT INTO cif_li_element (i_firm_refid, i_element_refid, c_bezeichnung, i_typ, i_szenario) VALUES (1, 901, 'Bank', 512, NULL), (1, 902, 'Umsatzplanung', 32, 901)",
				"INSERT INTO cif_li_zeilenaufbau (i_firm_refid, i_zeilen_refid, i_index, c_text, i_art, i_element_id, si_gueltigkeit, c_datenbereich, si_zahltag, i_optionen) VALUES "
					+ "(1, 901, 10, 'Liquiditätsplan', 1, NULL, NULL, NULL, NULL, 0), (1, 902, 20, 'Bankbestand', 2, 901, NULL, '91210', NULL, 1), "
					+ "(1, 903, 30, 'Umsatz geplant', 2, 902, " + gültigkeit + ", '98500', 2, 1), (1, 904, 40, 'Summe', 3, NULL, NULL, NULL, NULL, 0)");
		}

		// lädt und schließt das Protokoll, das das Laden zeigt; gibt dessen Zeilen zurück
		internal static List<string> Laden(bool alle) {
			// The action registered for dlgCiLiquiLoadData selects either every element or none
			// and confirms. If the dialog is still visible afterwards, it is cancelled so that it
			// does not stay open.
			Ui.Messages.Clear();
			WennOffen<dlgCiLiquiLoadData>(d => {
				d.lbElement.SetListSelectedItems(-1, alle);
				d.pbOk.PerformClick();
				if (!d.IsDisposed && d.Visible)
					d.pbEsc.PerformClick();
			});
			Klick("rbDatenAktualisieren");
			wndOpHinweisliste protokoll = Fenster<wndOpHinweisliste>();
			// If no log window appears, for example when loading is refused, the caller gets an
			// empty list.
			if (protokoll == null)
				return new List<string>();
			List<string> zeilen = protokoll.lbHinweise.Items.Cast<string>().ToList();
			Klick(protokoll.pbSchließen);
			return zeilen;
		}

		[Fact]
		public void Laden_OhneGewähltesElement_MeldetEs() {
			Ui.Run(() => {
				Daten(3);
				// With nothing selected, loading is refused and no payment rows are written.
				Laden(false);
				Assert.Contains("Bitte wählen Sie zuerst die einzulesenden Elemente aus.", Ui.Messages);
				Assert.Equal(0m, Zahl("SELECT COUNT(*) FROM cif_li_zahlung WHERE i_firm_refid = 1"));
			});
		}

		// die Spalten des Reports: die erste bis Sonntag, dann Wochen von Montag bis Sonntag
		private static List<Tuple<DateTime, DateTime>> Spalten(DateTime von, DateTime bis) {
			List<Tuple<DateTime, DateTime>> s = new List<Tuple<DateTime, DateTime>>();
			DateTime a = von, e = von;
			// Example: from Wednesday 2025-06-11 the first column ends on Sunday 06-15 and the
			// next one runs from 06-16 to 06-22. If von is a Sunday, the first column is that day
			// alone.
			while (e.DayOfWeek != DayOfWeek.Sunday)
				e = e.AddDays(1);
			// The loop stops at the first column that starts after bis, or after 30 columns.
			while (a <= bis && s.Count < 30) {
				s.Add(Tuple.Create(a, e));
				a = e.AddDays(1);
				e = e.AddDays(7);
			}
			return s;
		}

		/// <summary>
		/// Single throws unless exactly one row has this label.
		/// </summary>
		private static DataRow Zeile(DataTable t, string text) => t.Rows.Cast<DataRow>().Single(r => (string)r["Bezeichnung"] == text);

		/// <summary>
		/// Presets the report dialog for when it opens. cbExtraSpalte adds the leading column for
		/// items already due. The return value is the preview and is not used for the table output.
		/// </summary>
		internal static frmMrtVorschau Report(DateTime von, DateTime bis, int ausgabe, bool fälligVor = false) {
			WennOffen<dlgCif_LiquiReport>(d => {
				d.dfdVon.DateTime = von;
				d.dfdBis.DateTime = bis;
				d.dfdMonatlich.ClearField();
				d.cbExtraSpalte.Checked = fälligVor;
				d.cmbAusgabe.SetSelectedValue(ausgabe);
				d.pbOk.PerformClick();
			});
			Klick("rbLiquidReport");
			return Fenster<frmMrtVorschau>();
		}

		/// <summary>
		/// Uses the same global decimal format as the windows, so that expected sums can be
		/// compared with the displayed text.
		/// </summary>
		private static string Betrag(decimal n) => n.ToString((string)Pelsaria.PelsaLin.Basis.Var.Statics.gsDecimalFormat);

		// Liquidität → Zahlungen bearbeiten: die an dem Tag fälligen Zahlungen der Umsatzplanung
		private static frmCif_FZahlungen Zahlungen(DateTime fällig) {
			Klick("rbZahlungBearb");
			frmCif_FZahlungen z = Fenster<frmCif_FZahlungen>();
			// The element is chosen by its display text. With the same from and to date, only the
			// payments due on that day are listed.
			z.cmbElement.SelectedIndex = z.cmbElement.FindStringExact("Umsatzplanung");
			z.dfdVon.Text = z.dfdBis.Text = fällig.ToString("dd.MM.yyyy");
			z.pbFüllen.PerformClick();
			return z;
		}

		[Fact]
		public void Laden_Korrigieren_Report_Tabelle_UndDrilldown() {
			Ui.Run(() => {
				Daten(3);
				// ohne "Kein Protokoll" zeigt das Laden seine Aktionen
				Assert.Contains("Zeile 30 'Umsatz geplant': 24 Zahlungen geladen.", Laden(true));
				Assert.Contains("Das Laden von Daten wurde erfolgreich beendet.", Ui.Messages);
				DateTime heute = DateTime.Today;
				// The bank row carries the 5000 opening balance as a single payment due today.
				Assert.Equal(5000m, Zahl("SELECT SUM(dec_eigen_brutto) FROM cif_li_zahlung WHERE i_firm_refid = 1 AND i_aufbauzeile_id = 902 AND d_netto_faellig = CURRENT_DATE"));
				Assert.Equal(24m, Zahl("SELECT COUNT(*) FROM cif_li_zahlung WHERE i_firm_refid = 1 AND i_aufbauzeile_id = 903 AND EXTRACT(DAY FROM d_netto_faellig) = 15"));
				// Rows 902 and 903 were stored with option 1, and after loading the options sum to
				// 0 for firm 1.
				Assert.Equal(0m, Zahl("SELECT SUM(i_optionen) FROM cif_li_zeilenaufbau WHERE i_firm_refid = 1"));

				// die Zahlung des nächsten Monats um 100 korrigieren, wieder geöffnet steht sie da; "abc" ist keine Korrektur
				DateTime nächster15 = new DateTime(heute.Year, heute.Month, 15).AddMonths(1);
				// Example: on 2025-06-20 the next payment is the one due on 2025-07-15.
				string korrektur = "SELECT dec_eigen_korrektur FROM cif_li_zahlung WHERE i_firm_refid = 1 AND d_netto_faellig = DATE '" + nächster15.ToString("yyyy-MM-dd") + "'";
				frmCif_FZahlungen z = Zahlungen(nächster15);
				Assert.Equal(1, Gitter(z).Rows.Count);
				Tippe(z, 0, z.cnKorrektur, "100");
				// The displayed sum updates right away: the 1000 plan amount plus the 100
				// correction.
				Assert.EndsWith(Betrag(1100m), z.dfsSumme.Text);
				z.pbOk.PerformClick();
				z.DestroyWindow();
				Assert.Equal(100m, Zahl(korrektur));
				z = Zahlungen(nächster15);
				Assert.Equal(Betrag(100m), Gitter(z)["cnKorrektur", 0].Value);
				Ui.Messages.Clear();
				// Text that is not a number is refused with a message when saving, and the stored
				// correction stays at 100.
				Tippe(z, 0, z.cnKorrektur, "abc");
				z.pbOk.PerformClick();
				Assert.NotEmpty(Ui.Messages);
				Assert.NotEqual("abc", Gitter(z)["cnKorrektur", 0].Value);
				z.DestroyWindow();
				Assert.Equal(100m, Zahl(korrektur));

				DateTime bis = heute.AddMonths(3);
				frmMrtVorschau v = Report(heute, bis, cbcGlobal_Ausgabe.AUSGABE_Bildschirm);
				Assert.NotNull(v);
				DataTable t = Liste(v);
				List<Tuple<DateTime, DateTime>> spalten = Spalten(heute, bis);
				decimal bank = 5000m;
				// Each column starts with the bank value the previous one ended with. Example:
				// with today Wednesday 2025-06-11, column 1 holds bank 5000 and flow 1000 (06-15),
				// so the sum is 6000, and column 2 opens with 6000. Only the corrected payment
				// adds the extra 100.
				for (int k = 0; k < spalten.Count; k++) {
					decimal fluss = 0m;
					for (DateTime m = new DateTime(heute.Year, heute.Month, 15); m <= spalten[k].Item2; m = m.AddMonths(1))
						if (m >= spalten[k].Item1)
							fluss += 1000m + (m == nächster15 ? 100m : 0m);
					string w = "Wert" + (k + 1).ToString("00");
					Assert.Equal(bank, (decimal)Zeile(t, "Bankbestand")[w]);
					Assert.Equal(fluss, (decimal)Zeile(t, "Umsatz geplant")[w]);
					Assert.Equal(bank + fluss, (decimal)Zeile(t, "Summe")[w]);
					Assert.Equal(bank + fluss, (decimal)Zeile(t, "Liquidität")[w]);
					bank += fluss;
				}

				// ein Betrag der Planzeile öffnet die Zahlungen seiner Spalte, ein zweiter bei offenem Fenster die eigenen
				frmCif_FZahlungen d = null;
				foreach (DateTime fällig in new[] { nächster15, nächster15.AddMonths(1) }) {
					// The column whose range contains the due date. Its 1-based number makes the
					// Wert column name.
					int spalte = spalten.FindIndex(s => s.Item1 <= fällig && fällig <= s.Item2);
					Klick(Gitter(v), "Wert" + (spalte + 1).ToString("00"), t.Rows.IndexOf(Zeile(t, "Umsatz geplant")));
					d = Fenster<frmCif_FZahlungen>();
					Assert.Equal("Umsatzplanung", d.cmbElement.Text);
					Assert.Equal(spalten[spalte].Item1, d.dfdVon.DateTime.Value);
					Assert.Equal(1, Gitter(d).Rows.Count);
					Assert.EndsWith(Betrag(fällig == nächster15 ? 1100m : 1000m), d.dfsSumme.Text);
				}
				d.DestroyWindow();
				v.DestroyWindow();

				// als Tabelle
				Report(heute, bis, cbcGlobal_Ausgabe.AUSGABE_Tabelle);
				tblCif_BWA tab = Fenster<tblCif_BWA>();
				Assert.NotNull(tab);
				// die Zeilen, eine Leerzeile und die Zeile "Liquidität"
				Assert.Equal(6, Gitter(tab).Rows.Count);
				tab.SetContextRow(5);
				Assert.Equal("Liquidität", tab.csText.Text);
				// The expected value is the first report column's closing amount: 5000, plus 1000
				// only if the mid-month payment of the same month falls in that first, at most
				// seven-day column.
				Assert.Equal(5000m + (spalten[0].Item1.Day <= 15 && spalten[0].Item2.Day >= 15 && spalten[0].Item1.Month == spalten[0].Item2.Month ? 1000m : 0m),
					tab.GetColumnText(6).ToNumber().Value);
				tab.DestroyWindow();
			});
		}

		[Fact]
		public void Laden_OffenePosten_ÜberfälligeUnterFälligVor() {
			Ui.Run(() => {
				// One debtor item already 5 days overdue and one creditor item due in 10 days.
				DateTime heute = DateTime.Today, überfällig = heute.AddDays(-5), kreditor = heute.AddDays(10);
				Exec("DELETE FROM cif_li_zahlung WHERE i_firm_refid = 1",
					"DELETE FROM cif_li_zeilenaufbau WHERE i_firm_refid = 1",
					"DELETE FROM cif_li_element WHERE i_firm_refid = 1",
					"DELETE FROM fibu_op WHERE i_firm_refid = 1 AND i_op_refid IN (911, 912)",
					"INSERT INTO fibu_op (i_firm_refid, i_op_refid, c_kontoart, i_konto, c_belegnr, dec_betrag, d_netto_faellig) VALUES "
						+ "(1, 911, 'DE', 91001, 'AR-911', 1190, DATE '" + überfällig.ToString("yyyy-MM-dd") + "'), (1, 912, 'KE', 97001, 'ER-912', 595, DATE '" + kreditor.ToString("yyyy-MM-dd") + "')",
					"INSERT INTO cif_li_element (i_firm_refid, i_element_refid, c_bezeichnung, i_typ) VALUES (1, 911, 'Kunden', 8), (1, 912, 'Lieferanten', 256)",
					"INSERT INTO cif_li_zeilenaufbau (i_firm_refid, i_zeilen_refid, i_index, c_text, i_art, i_element_id, c_datenbereich, i_optionen) VALUES "
						+ "(1, 911, 10, 'Forderungen', 2, 911, '91001', 1), (1, 912, 20, 'Verbindlichkeiten', 2, 912, '97001', 1)");
				Laden(true);
				Assert.Contains("Das Laden von Daten wurde erfolgreich beendet.", Ui.Messages);

				DateTime bis = heute.AddMonths(1);
				frmMrtVorschau v = Report(heute, bis, cbcGlobal_Ausgabe.AUSGABE_Bildschirm, true);
				DataTable t = Liste(v);
				// Wert01 is the extra column for items due earlier, so week column index 0 becomes
				// Wert02. That is why 2 is added.
				int spalte = Spalten(heute, bis).FindIndex(s => s.Item1 <= kreditor && kreditor <= s.Item2) + 2;
				// The overdue receivable lands in the extra column and not in the first week.
				Assert.Equal(1190m, (decimal)Zeile(t, "Forderungen")["Wert01"]);
				Assert.Equal(0m, (decimal)Zeile(t, "Forderungen")["Wert02"]);
				// The payable shows with a negative sign.
				Assert.Equal(-595m, (decimal)Zeile(t, "Verbindlichkeiten")["Wert" + spalte.ToString("00")]);

				Klick(Gitter(v), "Wert01", t.Rows.IndexOf(Zeile(t, "Forderungen")));
				frmCif_FZahlungen d = Fenster<frmCif_FZahlungen>();
				Assert.Equal(1, Gitter(d).Rows.Count);
				Assert.Equal("AR-911", Gitter(d)["csName", 0].Value);
				d.DestroyWindow();
				v.DestroyWindow();
			});
		}

		[Fact]
		public void Gültigkeit_PlanzahlenAbDerPlangrenze_OffenePostenBisDahin() {
			Ui.Run(() => {
				Daten(2);
				// A second row on the same element and account, but with validity 1, is meant to
				// take the months that the plan row with validity 2 leaves out.
				Exec("INSERT INTO cif_li_zeilenaufbau (i_firm_refid, i_zeilen_refid, i_index, c_text, i_art, i_element_id, si_gueltigkeit, c_datenbereich, si_zahltag, i_optionen) "
					+ "VALUES (1, 905, 35, 'Umsatz offen', 2, 902, 1, '98500', 2, 1)");
				Laden(true);
				DateTime heute = DateTime.Today;
				// Example: in June 2025 with a plan limit of 2, the boundary is 2025-08-01. The
				// 15ths of June and July go to 'Umsatz offen', and from August on they go to
				// 'Umsatz geplant'.
				DateTime grenze = new DateTime(heute.Year, heute.Month, 1).AddMonths((int)General_PlanGrenze());
				DateTime bis = heute.AddMonths(5);
				frmMrtVorschau v = Report(heute, bis, cbcGlobal_Ausgabe.AUSGABE_Bildschirm);
				DataTable t = Liste(v);
				List<Tuple<DateTime, DateTime>> spalten = Spalten(heute, bis);
				for (int k = 0; k < spalten.Count; k++) {
					decimal plan = 0m, offen = 0m;
					for (DateTime m = new DateTime(heute.Year, heute.Month, 15); m <= spalten[k].Item2; m = m.AddMonths(1))
						if (m >= spalten[k].Item1) {
							plan += m >= grenze ? 1000m : 0m;
							offen += m < grenze ? 1000m : 0m;
						}
					Assert.Equal(plan, (decimal)Zeile(t, "Umsatz geplant")["Wert" + (k + 1).ToString("00")]);
					Assert.Equal(offen, (decimal)Zeile(t, "Umsatz offen")["Wert" + (k + 1).ToString("00")]);
				}
				v.DestroyWindow();
			});
		}

		[Fact]
		public void Elemente_PrüfenIhreRegeln() {
			Ui.Run(() => {
				Daten(3);
				Klick("rbElemente");
				tblVCiLiquiElement e = App.Statics.tblVCiLiquiElement;
				Assert.NotNull(e);
				try {
					e.pbNeu.PerformClick();
					Tippe(e, e.inRow, e.csName, "Planung ohne Szenario");
					// The type is chosen by the display text that the General function gives for
					// the manual-planning type.
					Wähle(e.csTyp, e.inRow, Pelsaria.PelsaLin.General.Int.CifLiquiGetElementenTypX((int)CI_LIQUI_ElementenTyp.CI_LIQUI_MANUELLE_PLANUNG));
					Ui.Messages.Clear();
					e.pbOk.PerformClick();
					Assert.True(Ui.Messages.Contains("Bei Elementen vom Typ 'Manuelle Planung' muss ein Szenario angegeben werden."), string.Join(" || ", Ui.Messages));
					Wähle(e.csSzenario, e.inRow, "Liqui-Plan");
					Ui.Messages.Clear();
					e.pbOk.PerformClick();
					Assert.Empty(Ui.Messages);
					// The element keeps its typed name. It is stored with type 32 and scenario
					// 901.
					Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_li_element WHERE i_firm_refid = 1 AND c_bezeichnung = 'Planung ohne Szenario' AND i_typ = 32 AND i_szenario = 901"));
				} finally {
					e.DestroyWindow();
				}
			});
		}

		[Fact]
		public void Zeilenaufbau_PrüftSeineRegeln() {
			Ui.Run(() => {
				Daten(3);
				Klick("rbZeilenaufbau");
				tblVCiLiquiZeilenAufbau z = App.Statics.tblVCiLiquiZeilenAufbau;
				Assert.NotNull(z);
				try {
					z.pbNeu.PerformClick();
					Tippe(z, z.inRow, z.cnNr, "50");
					Tippe(z, z.inRow, z.csText, "Zeile ohne Element");
					// A data row needs an element, and sign reversal is refused on heading and sum
					// rows.
					Wähle(z.csArt, z.inRow, "Datenzeile");
					Ui.Messages.Clear();
					z.pbOk.PerformClick();
					Assert.Contains("Bitte wählen Sie ein Element aus.", Ui.Messages);
					Wähle(z.csArt, z.inRow, "Überschrift");
					Klick(z.cbVorzeichenUmkehr, z.inRow);
					Ui.Messages.Clear();
					z.pbOk.PerformClick();
					Assert.Contains("Die Angabe der Vorzeichenumkehr ist bei den Überschrifts- bzw. Summenzeilen nicht zulässig.", Ui.Messages);
				} finally {
					z.DestroyWindow();
				}
			});
		}

		// das unberührte Kontrollkästchen "VZ-Umkehr" einer neuen Zeile gilt als nicht angekreuzt
		[Fact]
		public void Zeilenaufbau_NeueZeileOhneVorzeichenumkehr_WirdGespeichert() {
			Ui.Run(() => {
				Daten(3);
				Klick("rbZeilenaufbau");
				tblVCiLiquiZeilenAufbau z = App.Statics.tblVCiLiquiZeilenAufbau;
				try {
					z.pbNeu.PerformClick();
					// Only keystrokes and clicks are used here: number, Tab, text, then the type
					// list is opened and the entry below the current one is taken. The check of
					// the database shows it is stored as type 1.
					Benutzer.Tippe(z, "50");
					Benutzer.Taste(z, Keys.Tab);
					Benutzer.Tippe(z, "Kopf");
					Benutzer.Klick(z.csArt, z.inRow);
					Benutzer.Klick(z.csArt, z.inRow);
					Benutzer.Taste(z, Keys.Down);
					Benutzer.Taste(z, Keys.Enter);
					// Any question asked while saving is answered with No. The finally block
					// restores Yes for the tests that follow.
					Ui.Answer = text => Sys.IDNO;
					z.pbOk.PerformClick();
					Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_li_zeilenaufbau WHERE i_firm_refid = 1 AND c_text = 'Kopf' AND i_art = 1 AND si_vz_umkehr = 0"));
				} finally {
					Ui.Answer = text => Sys.IDYES;
					z.DestroyWindow();
				}
			});
		}

		/// <summary>
		/// The plan limit in months, read from the global liquidity settings.
		/// </summary>
		private static SalNumber General_PlanGrenze() => Pelsaria.PelsaLin.General.Var.Statics.gLiEinstellung.i_nPlanGrenze;
	}
}

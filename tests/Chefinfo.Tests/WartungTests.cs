/*
 * Drives the Chefinfo maintenance windows for key figures, row layouts, column layouts, single and
 * extra columns and plan templates through their buttons, cells and keys, all inside Ui.Run so
 * they execute on the shared UI thread. Each test first puts the tables it touches into a known
 * state with SQL, then edits rows, saves, and checks both the message boxes recorded in
 * Ui.Messages and the resulting database rows. Speichern and the direct Messages.Clear calls reset
 * the recorded messages before a save, so each assertion sees only that save's output. ImDialog
 * wraps windows reached through the layout selection dialog, so their work can fail without
 * leaving the window open. Windows are closed in finally blocks because all tests share one
 * running application.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.Chefinfo;
using Xunit;
using App = Pelsaria.PelsaLin.Chefinfo.App;
using static Chefinfo.Tests.Benutzer;
using static Chefinfo.Tests.ReportsHelfer;

namespace Chefinfo.Tests {
	public class WartungTests {
		/// <summary>
		/// The action type the caller label in the plan template test listens for; a double-clicked
		/// template row reports its firm and number with it.
		/// </summary>
		private const int PM_Hallo = 16686;

		// tblVKennzahlen gibt die Antwort von pbOk nicht weiter: es zählen Datenbank und Meldungen
		private static void Speichern(clsGlobalTblVerwaltung t) {
			// Clearing first means an assertion right after Speichern sees only the messages
			// raised by this click.
			Ui.Messages.Clear();
			t.pbOk.PerformClick();
		}

		[Fact]
		public void Kennzahlen_AnlegenÄndernLöschen_UndWiederÖffnen() {
			Ui.Run(() => {
				// Emptying firm 1's key figures lets the two new rows get numbers 1 and 2, which
				// the count after the first save checks.
				Exec("DELETE FROM fibu_kennzahl WHERE i_firm_refid = 1");
				Klick("rbKennzahlFormel");
				tblVKennzahlen k = App.Statics.tblVKennzahlen;
				try {
					SalNumber a = Neu(k);
					Tippe(k, a, k.csName, "W Umsatz");
					Tippe(k, a, k.csFormel, "[8400]");
					SalNumber b = Neu(k);
					Tippe(k, b, k.csName, "W Kosten");
					Tippe(k, b, k.csFormel, "[4120] + [4210]");
					Speichern(k);
					Assert.Empty(Ui.Messages);
					Assert.Equal(2m, Zahl("SELECT COUNT(*) FROM fibu_kennzahl WHERE i_firm_refid = 1 AND i_kennzahl_refid IN (1, 2)"));
					// The description change and the deletion are saved together by one pbOk
					// click.
					Tippe(k, Zeile(k, k.csName, "W Umsatz"), k.csBeschreibung, "Erlöse");
					Wähle(k, Zeile(k, k.csName, "W Kosten"));
					k.pbLöschen.PerformClick();
					Speichern(k);
					Assert.Empty(Ui.Messages);
				} finally {
					Schließen(k);
				}
				// Reopening reloads from the database, so one row and the persisted description
				// show that both the edit and the deletion were written.
				Klick("rbKennzahlFormel");
				k = App.Statics.tblVKennzahlen;
				try {
					Assert.Equal(1m, k.dfnRowCount.Number.Value);
					k.SetContextRow(Zeile(k, k.csName, "W Umsatz"));
					Assert.Equal("Erlöse", k.csBeschreibung.Text);
					Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM fibu_kennzahl WHERE i_firm_refid = 1 AND c_beschreibung = 'Erlöse'"));
				} finally {
					Schließen(k);
				}
			});
		}

		[Fact]
		public void Kennzahlen_PrüfenNameEindeutigkeitUndFormel() {
			Ui.Run(() => {
				// The seeded row has number 7, and its name differs from the later typed " w
				// bestand " only in case and blanks, so the uniqueness check must ignore both.
				Exec("DELETE FROM fibu_kennzahl WHERE i_firm_refid = 1",
					"INSERT INTO fibu_kennzahl (i_firm_refid, i_kennzahl_refid, c_name, lc_formel) VALUES (1, 7, 'W Bestand', '1')");
				Klick("rbKennzahlFormel");
				tblVKennzahlen k = App.Statics.tblVKennzahlen;
				try {
					SalNumber a = Neu(k);
					Tippe(k, a, k.csFormel, "1");
					Speichern(k);
					// Each refused save raises exactly one message; the missing name is reported
					// even though the formula is filled.
					Assert.Equal(new[] { "Bitte geben Sie die Bezeichnung ein." }, Ui.Messages);
					Tippe(k, a, k.csName, " w bestand ");
					Speichern(k);
					Assert.Equal(new[] { "Bitte geben Sie eine eindeutige Bezeichnung ein." }, Ui.Messages);
					Tippe(k, a, k.csName, "W Neu");
					Tippe(k, a, k.csFormel, "1+");
					Speichern(k);
					Assert.StartsWith("Die Formel ist fehlerhaft", Assert.Single(Ui.Messages));
					// The count still at 1 shows that none of the three refused saves wrote the
					// new row.
					Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM fibu_kennzahl WHERE i_firm_refid = 1"));
					// die neue Nummer folgt der höchsten; eine ungespeicherte gelöschte Zeile braucht keinen gültigen Inhalt
					Tippe(k, a, k.csFormel, "1 + 2");
					Speichern(k);
					Assert.Empty(Ui.Messages);
					// Worked number: the highest seeded number is 7, so the new row becomes 8.
					Assert.Equal(8m, Zahl("SELECT i_kennzahl_refid FROM fibu_kennzahl WHERE i_firm_refid = 1 AND c_name = 'W Neu'"));
					SalNumber b = Neu(k);
					k.pbLöschen.PerformClick();
					// pbLöschen on an unsaved row marks it ROW_MarkDeleted instead of removing it
					// from the table.
					Assert.True(k.GetRowFlags(b, Sys.ROW_MarkDeleted));
					Speichern(k);
					Assert.Empty(Ui.Messages);
				} finally {
					Schließen(k);
				}
			});
		}

		[Fact]
		public void Kennzahlen_F2FügtDieKontogruppeAnDerSchreibmarkeEin() {
			Ui.Run(() => {
				KennzahlTests.Daten();
				Klick("rbKennzahlFormel");
				tblVKennzahlen k = App.Statics.tblVKennzahlen;
				try {
					SalNumber a = Neu(k);
					Tippe(k, a, k.csName, "W Gruppe");
					Benutzer.Klick(k.csFormel, a);
					// F2 in the formula cell opens the account group list of the General module;
					// taking over group 907 writes "{907}" into the cell.
					Benutzer.Taste(k, Keys.F2);
					Form g = Pelsaria.PelsaLin.General.App.Statics.tblKontogruppen;
					Assert.NotNull(g);
					Übernimm(g, 907);
					Assert.Equal("{907}", k.csFormel.Text);
					// The row is still flagged new, so taking over the group changed only the cell
					// text and saved nothing.
					Assert.True(k.GetRowFlags(a, Sys.ROW_New));
				} finally {
					k.pbEsc.PerformClick();
					Schließen(k);
				}
			});
		}

		// Mandant 1 ist Zentralmandant von 951 und 952
		[Fact]
		public void Kennzahlen_ZentralpflegeSpeichertFürAlleMandanten() {
			Ui.Run(() => {
				// Setup: firm 1 becomes central (si_mandantentyp 1), firms 951 and 952 name it as
				// i_masterid, and each of the three firms gets figures 5 "W Alt" and 6 "W Weg".
				Exec("DELETE FROM fibu_kennzahl WHERE i_firm_refid IN (1, 951, 952)", "DELETE FROM fibu_firmenwerte WHERE i_firm_refid IN (951, 952)",
					"DELETE FROM fibu_firmendaten WHERE i_firm_refid IN (951, 952)", "INSERT INTO fibu_firmendaten (i_firm_refid, c_name1) VALUES (951, 'W Nord'), (952, 'W Süd')",
					"UPDATE fibu_firmenwerte SET si_mandantentyp = 1 WHERE i_firm_refid = 1",
					"INSERT INTO fibu_firmenwerte (i_firm_refid, d_beginn, c_kontenrahmen, i_masterid) VALUES (951, DATE '2024-01-01', 'SKR03', 1), (952, DATE '2024-01-01', 'SKR03', 1)",
					"INSERT INTO fibu_kennzahl (i_firm_refid, i_kennzahl_refid, c_name, lc_formel) SELECT f, n, c, '1' FROM (VALUES (1), (951), (952)) a (f), (VALUES (5, 'W Alt'), (6, 'W Weg')) b (n, c)");
				// GlobalMandant is initialised again so the changed firm type is in effect before
				// the window opens; the finally block restores type 0 and initialises again so
				// later tests see firm 1 as an ordinary firm.
				Assert.True((bool)Pelsaria.PelsaLin.Basis.Var.Statics.GlobalMandant.Init(Pelsaria.PelsaLin.Basis.Var.Statics.ghSqlGlobal, SalNumber.Null, SalString.Null, SalNumber.Null, SalNumber.Null));
				Klick("rbKennzahlFormel");
				tblVKennzahlen k = App.Statics.tblVKennzahlen;
				try {
					Tippe(k, Zeile(k, k.csName, "W Alt"), k.csBeschreibung, "Neu");
					Wähle(k, Zeile(k, k.csName, "W Weg"));
					k.pbLöschen.PerformClick();
					SalNumber a = Neu(k);
					Tippe(k, a, k.csName, "W Neu");
					Tippe(k, a, k.csFormel, "[8400]");
					Speichern(k);
					Assert.Empty(Ui.Messages);
					// Two rows remain in the window: "W Alt" and the new "W Neu".
					Assert.Equal(2m, k.dfnRowCount.Number.Value);
				} finally {
					Schließen(k);
					Exec("DELETE FROM fibu_firmenwerte WHERE i_firm_refid IN (951, 952)", "UPDATE fibu_firmenwerte SET si_mandantentyp = 0 WHERE i_firm_refid = 1");
					Pelsaria.PelsaLin.Basis.Var.Statics.GlobalMandant.Init(Pelsaria.PelsaLin.Basis.Var.Statics.ghSqlGlobal, SalNumber.Null, SalString.Null, SalNumber.Null, SalNumber.Null);
				}
				// Every firm ends with the same rows: 5 keeps its name and gets the new
				// description, 6 is gone in all three, and the new figure got number 7, one above
				// the highest number 6 that existed before the save.
				Assert.Equal("1 5 W Alt Neu|1 7 W Neu |951 5 W Alt Neu|951 7 W Neu |952 5 W Alt Neu|952 7 W Neu ",
					Text("SELECT string_agg(i_firm_refid || ' ' || i_kennzahl_refid || ' ' || c_name || ' ' || COALESCE(c_beschreibung, ''), '|' ORDER BY i_firm_refid, i_kennzahl_refid) FROM fibu_kennzahl WHERE i_firm_refid IN (1, 951, 952)"));
				// Only the extra firms' figures and names are removed here; their firm values
				// already went in the finally block.
				Exec("DELETE FROM fibu_kennzahl WHERE i_firm_refid IN (951, 952)", "DELETE FROM fibu_firmendaten WHERE i_firm_refid IN (951, 952)");
			});
		}

		// arbeit läuft im Fenster T, das dlgAufbauAuswahl nach dem Ribbon-Eintrag zeigt; ihr Fehler wird weitergeworfen
		private static void ImDialog<T>(string ribbon, Action<T> arbeit) where T : clsGlobalTblVerwaltung {
			// fehler carries an exception out of the callback, which catches it so that Schließen
			// in finally still runs and the window is not left open.
			Exception fehler = null;
			WennOffen<T>(t => {
				try {
					arbeit(t);
				} catch (Exception e) {
					fehler = e;
				} finally {
					Schließen(t);
				}
			});
			// WennOffen is called before this click so the callback is in place when the ribbon
			// entry opens the window.
			Klick(ribbon);
			// Thrown again after Klick returns, with the original as inner exception, so the test
			// fails with the callback's message.
			if (fehler != null)
				throw new Exception(fehler.Message, fehler);
		}

		[Fact]
		public void Zeilenaufbauten_AnlegenLöschenKopieren_UndWahlÖffnetDenAufbau() {
			Ui.Run(() => {
				// Removing layouts from 10000 up and all cif_auswertung rows lets the new layouts
				// start at 10001, as the later query expects.
				Exec("DELETE FROM fibu_aufbau WHERE i_firmid = 1 AND si_aufbauid >= 10000", "DELETE FROM cif_auswertung");
				ImDialog<tblVAuswertung>("rbZeilenaufbauten", a => {
					SalNumber r = Neu(a);
					Tippe(a, r, a.csName, "W GuV");
					r = Neu(a);
					Tippe(a, r, a.csName, "W Bilanz");
					Speichern(a);
					Assert.Empty(Ui.Messages);
					Wähle(a, Zeile(a, a.csName, "W Bilanz"));
					a.pbLöschen.PerformClick();
					Speichern(a);
					// A layout line for 10001, the number "W GuV" received, gives the copy
					// something to carry over.
					Exec("INSERT INTO fibu_aufbau (i_firmid, si_aufbauid, si_index, si_art, si_ebene, c_konto, c_text) VALUES (1, 10001, 1, 1, 1, '8400', 'Umsatz')");
					Wähle(a, Zeile(a, a.csName, "W GuV"));
					a.pbKopieren.PerformClick();
					Assert.Equal(2m, a.dfnRowCount.Number.Value);
				});
				// "W Bilanz" had 10002 and was deleted, so the copy takes 10002 again; the
				// fibu_aufbau count shows the line was copied with it.
				Assert.Equal("10001 W GuV|10002 Kopie W GuV", Text("SELECT string_agg(i_auswert_refid || ' ' || c_name, '|' ORDER BY i_auswert_refid) FROM cif_auswertung"));
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM fibu_aufbau WHERE i_firmid = 1 AND si_aufbauid = 10002"));
				// wieder geöffnet: keine CIF-Migration; die Wahl einer Zeile öffnet den Aufbau
				ImDialog<tblVAuswertung>("rbZeilenaufbauten", a => {
					Assert.Equal(2m, a.dfnRowCount.Number.Value);
					Doppelklick(a, Zeile(a, a.csName, "W GuV"));
				});
				Assert.True(App.Statics.frmFAufbau != null && !App.Statics.frmFAufbau.IsDisposed);
				Assert.StartsWith("Zeilenaufbau: W GuV", App.Statics.frmFAufbau.Text);
				// The only tree node is the inserted line; the pattern allows any run of spaces
				// between account and text.
				Assert.Matches("^8400 +Umsatz$", Assert.Single(App.Statics.frmFAufbau.lbAufbau.Nodes.Cast<TreeNode>()).Text);
				Schließen(App.Statics.frmFAufbau);
			});
		}

		// die Auswahlzelle "Kontoprüfung" speichert die Nummer des gewählten Eintrags
		[Fact]
		public void Zeilenaufbauten_KontoprüfungAusDerAuswahl() {
			Ui.Run(() => {
				Exec("DELETE FROM fibu_aufbau WHERE i_firmid = 1 AND si_aufbauid >= 10000", "DELETE FROM cif_auswertung");
				ImDialog<tblVAuswertung>("rbZeilenaufbauten", a => {
					SalNumber r = Neu(a);
					Tippe(a, r, a.csName, "W Prüfung");
					// Two clicks on the cell, then Down and Enter, choose an entry by keyboard;
					// the test expects si_pruef to be stored as 1.
					Benutzer.Klick(a.csPrüfen, r);
					Benutzer.Klick(a.csPrüfen, r);
					Benutzer.Taste(a, Keys.Down);
					Benutzer.Taste(a, Keys.Enter);
					Speichern(a);
				});
				Assert.Equal("1", Text("SELECT si_pruef::text FROM cif_auswertung WHERE c_name = 'W Prüfung'"));
			});
		}

		[Fact]
		public void Spaltenaufbauten_HöchstensNeunzigSpalten_UndWahlÖffnetDieSpalten() {
			Ui.Run(() => {
				Exec("DELETE FROM fibu_spalte WHERE i_darstellid >= 10000", "DELETE FROM cif_darstellung");
				ImDialog<tblVDarstellung>("rbSpaltenaufbauten", d => {
					SalNumber r = Neu(d);
					Tippe(d, r, d.csName, "W Monate");
					// 91 is one above the limit of 90, so this save must be refused with that
					// message.
					Tippe(d, r, d.cnSpalten, "91");
					Speichern(d);
					Assert.Equal(new[] { "Sie können maximal 90 Spalten einrichten." }, Ui.Messages);
					Tippe(d, r, d.cnSpalten, "12");
					Speichern(d);
					Assert.Empty(Ui.Messages);
					Wähle(d, Zeile(d, d.csName, "W Monate"));
					d.pbÄndern.PerformClick();
				});
				// si_art holds the column count, 12 here, and the first layout gets number 10001.
				Assert.Equal("10001 W Monate 12", Text("SELECT string_agg(i_darstell_refid || ' ' || c_name || ' ' || si_art, '|') FROM cif_darstellung"));
				// pbÄndern opened tblFDarSpalte for the chosen layout; it stays open after
				// ImDialog closed the layout list, so it is closed here.
				tblFDarSpalte s = App.Statics.tblFDarSpalte;
				Assert.True(s != null && !s.IsDisposed);
				Assert.Equal(10001m, s.dfnAuswahl.Number.Value);
				Assert.Equal(12m, s.inMaxSpalten.Value);
				Schließen(s);
			});
		}

		// die Kopie bekommt die Spaltenzahl des Aufbaus (in der neuen, leeren Zeile) und seine Spalten; gelöscht gehen nur ihre Spalten mit ihr
		[Fact]
		public void Spaltenaufbauten_KopieMitIhrenSpalten() {
			Ui.Run(() => {
				Exec("DELETE FROM fibu_spalte WHERE i_darstellid >= 10000", "DELETE FROM cif_darstellung",
					"INSERT INTO cif_darstellung (i_firm_refid, i_darstell_refid, c_name, si_art) VALUES (1, 10001, 'W Vier', 4)",
					"INSERT INTO fibu_spalte (i_firmid, i_darstellid, si_spalte, c_spalte) SELECT 1, 10001, n, 'S' || n FROM generate_series(1, 4) n");
				ImDialog<tblVDarstellung>("rbSpaltenaufbauten", d => {
					Wähle(d, Zeile(d, d.csName, "W Vier"));
					// In this window pbAuswahl produces the copy checked below, named "Kopie W
					// Vier".
					d.pbAuswahl.PerformClick();
				});
				// Result "4 4": the copy's si_art is 4 and four fibu_spalte rows join to it.
				Assert.Equal("4 4", Text("SELECT c.si_art || ' ' || COUNT(*) FROM cif_darstellung c JOIN fibu_spalte f ON f.i_darstellid = c.i_darstell_refid WHERE c.c_name = 'Kopie W Vier' GROUP BY c.si_art"));
				ImDialog<tblVDarstellung>("rbSpaltenaufbauten", d => {
					Wähle(d, Zeile(d, d.csName, "Kopie W Vier"));
					d.pbLöschen.PerformClick();
					Speichern(d);
				});
				// Only "W Vier" is left with its four columns, and the total of four from 10000 up
				// shows the copy's columns went with it.
				Assert.Equal("W Vier 4", Text("SELECT c.c_name || ' ' || COUNT(f.si_spalte) FROM cif_darstellung c LEFT JOIN fibu_spalte f ON f.i_darstellid = c.i_darstell_refid GROUP BY c.c_name"));
				Assert.Equal(4m, Zahl("SELECT COUNT(*) FROM fibu_spalte WHERE i_darstellid >= 10000"));
			});
		}

		// ein Aufbau unter dem CIF-Offset wandert mit seinen Zeilen darüber, dann schließt sich das Fenster
		[Fact]
		public void Spaltenaufbauten_AlteNummernWerdenVerschoben() {
			Ui.Run(() => {
				// Worked number: layout 5 is expected at 10005 afterwards while 10007 stays;
				// clearing column rows at 10005 and 20007 keeps old rows from being counted at
				// either target.
				Exec("DELETE FROM fibu_spalte WHERE i_darstellid IN (5, 10005, 10007, 20007)", "DELETE FROM cif_darstellung",
					"INSERT INTO cif_darstellung (i_firm_refid, i_darstell_refid, c_name, si_art) VALUES (1, 5, 'W Alt', 1), (1, 10007, 'W Neu', 1)",
					"INSERT INTO fibu_spalte (i_firmid, i_darstellid, si_spalte, c_spalte) VALUES (1, 5, 1, 'Saldo'), (1, 10007, 1, 'Saldo')");
				// Whenever the message loop goes idle, this handler closes the layout window if it
				// is still open, so the click cannot stay inside it; it is removed in finally so
				// it cannot fire during later tests.
				EventHandler zu = (o, e) => Schließen(Fenster<tblVDarstellung>());
				System.Windows.Forms.Application.Idle += zu;
				Ui.Messages.Clear();
				try {
					Klick("rbSpaltenaufbauten");
				} finally {
					System.Windows.Forms.Application.Idle -= zu;
				}
				Assert.StartsWith("Die Spaltenaufbauten wurden erfolgreich an den CIF-Offset angepasst.", Assert.Single(Ui.Messages));
				Assert.Null(Fenster<tblVDarstellung>());
				// Layout 5 now exists as 10005 together with its column row.
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_darstellung c JOIN fibu_spalte s ON s.i_darstellid = c.i_darstell_refid WHERE c.i_darstell_refid = 10005"));
				// ein Aufbau über dem Offset bleibt, wo er ist
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_darstellung c JOIN fibu_spalte s ON s.i_darstellid = c.i_darstell_refid WHERE c.i_darstell_refid = 10007"));
			});
		}

		[Fact]
		public void Spalten_EinzelspalteGeprüftUndÜbernommen_UndWiederÖffnen() {
			Ui.Run(() => {
				Exec("DELETE FROM fibu_spalte WHERE i_darstellid = 10009", "DELETE FROM cif_darstellung WHERE i_darstell_refid = 10009",
					"DELETE FROM cif_einzelspalte WHERE c_name LIKE 'W %'",
					"INSERT INTO cif_darstellung (i_firm_refid, i_darstell_refid, c_name, si_art) VALUES (1, 10009, 'W Spalten', 12)",
					"INSERT INTO cif_einzelspalte (i_firm_refid, c_name, c_darspalte, c_ueberschrift_1, c_format, si_vorjahr) VALUES (1, 'W Vorjahr', 'Vorjahr Jahr', 'VJ', '#,##0', 1), (1, 'W Kaputt', 'S1 +', 'X', '', 0)");
				// The column window is created directly for layout 10009 instead of through the
				// ribbon.
				tblFDarSpalte s = tblFDarSpalte.CreateWindow(App.Statics.mdiMain, 10009);
				try {
					Assert.Equal("Spaltendarstellung: W Spalten", s.Text);
					s.pbInsertNewRow.PerformClick();
					SalNumber a = Fokus(s);
					Tippe(s, a, s.csSpalte, "W Vorjahr");
					s.pbInsertNewRow.PerformClick();
					SalNumber b = Fokus(s);
					Tippe(s, b, s.csSpalte, "W Kaputt");
					Ui.Messages.Clear();
					s.pbOk.PerformClick();
					// "S1 +" is not accepted as a column, so OK is refused and no column row is
					// written.
					Assert.Equal(new[] { "Bitte geben Sie eine zulässige Spalte an." }, Ui.Messages);
					Assert.Equal(0m, Zahl("SELECT COUNT(*) FROM fibu_spalte WHERE i_darstellid = 10009"));
					// The broken name is replaced by a plain expression, which is accepted as it
					// stands.
					Tippe(s, b, s.csSpalte, "S2 * 2");
					Tippe(s, b, s.csÜberschrift1, "Doppelt");
					Ui.Messages.Clear();
					s.pbOk.PerformClick();
					Assert.Empty(Ui.Messages);
				} finally {
					Schließen(s);
				}
				// Expected rows: the expression row at si_spalte 1 with its own heading and empty
				// format and previous-year flag, and "W Vorjahr" at 2 carrying heading VJ, format
				// and flag 1 from its cif_einzelspalte entry.
				Assert.Equal("1 S2 * 2 Doppelt  |2 W Vorjahr VJ #,##0 1", Text("SELECT string_agg(si_spalte || ' ' || c_spalte || ' ' || c_ueberschrift_1 || ' ' || COALESCE(c_format, '') || ' ' || COALESCE(si_vorjahr::text, ''), '|' ORDER BY si_spalte) FROM fibu_spalte WHERE i_firmid = 1 AND i_darstellid = 10009"));
				// Reopening reads the saved rows back; the cells of "W Vorjahr" must match what
				// the query found.
				s = tblFDarSpalte.CreateWindow(App.Statics.mdiMain, 10009);
				try {
					Assert.Equal(2m, s.dfnRowCount.Number.Value);
					s.SetContextRow(Zeile(s, s.csSpalte, "W Vorjahr"));
					Assert.Equal("VJ", s.csÜberschrift1.Text);
					Assert.Equal(1m, s.cnVorjahr.Number.Value);
				} finally {
					Schließen(s);
				}
			});
		}

		[Fact]
		public void Zusatzspalten_AufbauWählenBearbeiten_UndWiederÖffnen() {
			Ui.Run(() => {
				Exec("DELETE FROM cif_nullspalte WHERE i_darstell_refid = 10008", "DELETE FROM cif_darstellung WHERE i_darstell_refid = 10008",
					"INSERT INTO cif_darstellung (i_firm_refid, i_darstell_refid, c_name, si_art) VALUES (1, 10008, 'W Zusatz', 12)");
				Klick("rbZusatzspalten");
				tblFNullSpalte n = App.Statics.tblFNullSpalte;
				try {
					Assert.StartsWith("Zusatzspalten", n.Text);
					// Choosing "W Zusatz" in the combo sets dfnAuswahl to its number 10008.
					Wähle(n.cmbsAuswahl, "W Zusatz");
					Assert.Equal(10008m, n.dfnAuswahl.Number.Value);
					n.pbNeu.PerformClick();
					Tippe(n, Fokus(n), n.csÜberschrift, "Mandant");
					n.pbNeu.PerformClick();
					SalNumber b = Fokus(n);
					// The example cell follows the typed value; the test pins the preview shown
					// for "Jahr ##2".
					Tippe(n, b, n.csWert, "Jahr ##2");
					Assert.Equal("Jahr 1997", n.csBeispiel.Text);
					Ui.Messages.Clear();
					n.pbOk.PerformClick();
					// Row b has a value but no heading, so OK is refused with a single message.
					Assert.Equal(new[] { "Bitte geben Sie die Überschrift ein." }, Ui.Messages);
					Tippe(n, b, n.csÜberschrift, "Jahr");
					n.pbOk.PerformClick();
				} finally {
					Schließen(n);
				}
				// Closing clears App.Statics.tblFNullSpalte, so the second ribbon click creates a
				// fresh window, which still preselects 10008.
				Assert.Null(App.Statics.tblFNullSpalte);
				Klick("rbZusatzspalten");
				n = App.Statics.tblFNullSpalte;
				try {
					Assert.Equal(10008m, n.dfnAuswahl.Number.Value);
					Assert.Equal(2m, n.dfnRowCount.Number.Value);
				} finally {
					Schließen(n);
				}
				// The two rows are stored as numbers 1 and 2 in entry order; the first has an
				// empty value.
				Assert.Equal("1 Mandant |2 Jahr Jahr ##2", Text("SELECT string_agg(si_nr || ' ' || c_ueberschrift || ' ' || COALESCE(c_wert, ''), '|' ORDER BY si_nr) FROM cif_nullspalte WHERE i_firm_refid = 1 AND i_darstell_refid = 10008"));
			});
		}

		[Fact]
		public void Planschablonen_HundertProzent_UndAlsAuswahlAntwortet() {
			Ui.Run(() => {
				Exec("DELETE FROM cif_planschablone");
				Klick("rbPlanschablonen");
				tblVPlanSchablone p = App.Statics.tblVPlanSchablone;
				try {
					SalNumber r = Neu(p);
					// getippt bis Dezember: der Januar, in den die Prüfung führt, ist aus dem Bild gerollt
					Benutzer.Tippe(p, "W Halbjahr");
					// After the name, Tab moves through the twelve months: January 0,5, July 0,4,
					// December 0, the rest empty, which sums to 0.9.
					foreach (string monat in new[] { "0,5", "", "", "", "", "", "0,4", "", "", "", "", "0" }) {
						Benutzer.Taste(p, Keys.Tab);
						Benutzer.Tippe(p, monat);
					}
					Speichern(p);
					Assert.Equal(new[] { "Die Verteilung ergibt in der Summe keine 100%." }, Ui.Messages);
					// Setting July to 0.5 makes 0.5 + 0.5 = 1.0, so the next save passes.
					Tippe(p, r, p.cnProz7, "0.5");
					Speichern(p);
					Assert.Empty(Ui.Messages);
					r = Neu(p);
					// Reusing the saved name triggers the duplicate check; the single row in the
					// query after pbEsc shows the refused row was not saved.
					Tippe(p, r, p.csName, "W Halbjahr");
					Tippe(p, r, p.cnProz12, "1");
					Speichern(p);
					Assert.Equal(new[] { "Die Bezeichnung existiert bereits!\r\nBitte geben Sie einen anderen Namen für die Schablone ein." }, Ui.Messages);
					p.pbEsc.PerformClick();
				} finally {
					Schließen(p);
				}
				Assert.Equal("1 W Halbjahr 0.500000 0.500000", Text("SELECT string_agg(si_schab_refid || ' ' || c_name || ' ' || dec_proz_1 || ' ' || dec_proz_7, '|') FROM cif_planschablone WHERE i_firm_refid = 1"));
				// als Auswahl (F2 in tblPlanzahl): der Zeilenkopf antwortet dem Aufrufer mit PM_Hallo(Mandant, Nummer)
				SalNumber firma = 0, nr = 0;
				// A label added to mdiMain serves as the caller; its WindowActions handler records
				// wParam and lParam when PM_Hallo arrives.
				Pelsaria.PelsaLin.Basis.clsGlobalLabel aufrufer = new Pelsaria.PelsaLin.Basis.clsGlobalLabel();
				aufrufer.WindowActions += (o, e) => {
					if (e.ActionType == PM_Hallo) {
						firma = Sys.wParam;
						nr = Sys.lParam;
					}
				};
				App.Statics.mdiMain.Controls.Add(aufrufer);
				try {
					// Passing the label to CreateWindow opens the templates as a selection;
					// double-clicking "W Halbjahr" must report firm 1 and number 1.
					p = tblVPlanSchablone.CreateWindow(App.Statics.mdiMain, aufrufer);
					Doppelklick(p, Zeile(p, p.csName, "W Halbjahr"));
					Assert.Equal(1m, firma.Value);
					Assert.Equal(1m, nr.Value);
				} finally {
					Schließen(p);
					// Removing the label keeps it out of mdiMain for later tests.
					App.Statics.mdiMain.Controls.Remove(aufrufer);
				}
			});
		}
	}
}

/*
 * Integration tests for maintaining Mandantenbereiche in tblVMandBereich and for assigning
 * companies and areas to an area or to the Zentralmandant in frmFMBZuordnung. They drive the
 * windows through the ribbon, simulated clicks and keys from Benutzer, and button clicks, then
 * check Ui.Messages and the rows of cif_bereich_kopf, cif_bereich_mand and fibu_firmenwerte. Every
 * test runs inside Konzern, which seeds a group of companies, reinitialises GlobalMandant and runs
 * the test. In a finally block Konzern then closes the windows, deletes the seed and reinitialises
 * again, so a failing test still leaves the database as it found it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Chefinfo;
using Xunit;
using App = Pelsaria.PelsaLin.Chefinfo.App;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;
using static Chefinfo.Tests.Benutzer;
using static Chefinfo.Tests.ReportsHelfer;

namespace Chefinfo.Tests {
	public class FmbTests {
		// Mandant 1 als Zentralmandant und Konsolidierer (Bereich 0) mit den Gesellschaften 941-944; 944 hat einen
		// anderen Kontenrahmen und Konto 8400 mit anderer Kennung
		private static void Konzern(Action test) {
			// Aufräumen runs before the seed, so the inserts start without rows that an aborted
			// earlier run left behind.
			Ui.Run(() => {
				Aufräumen();
				// The fibu_konto insert copies each KO account of firm 1 to 941-944 through the
				// VALUES list. The next update raises i_kennung of 944's account 8400 by one,
				// turning a null into 1 through COALESCE, and the check test expects that
				// difference in its log. The DE accounts 10941/10942 and the KE account 70941 are
				// the IC accounts used by the F9 test.
				Exec("UPDATE fibu_firmenwerte SET si_mandantentyp = 3 WHERE i_firm_refid = 1",
					"INSERT INTO cif_bereich_kopf (i_firm_refid, i_bereich_id, c_name, c_beschreibung, i_master) VALUES (1, 0, 'Zentralmandant', 'Muster', 1)",
					"INSERT INTO fibu_firmendaten (i_firm_refid, c_name1, c_landid, c_waehrung) VALUES (941, 'T Nord', 'DE', 'EUR'), (942, 'T Süd', 'DE', 'EUR'), (943, 'T West', 'DE', 'EUR'), (944, 'T Ost', 'DE', 'EUR')",
					"INSERT INTO fibu_firmenwerte (i_firm_refid, d_beginn, c_kontenrahmen) VALUES (941, DATE '2024-01-01', 'SKR03'), (942, DATE '2024-01-01', 'SKR03'), (943, DATE '2024-01-01', 'SKR03'), (944, DATE '2024-01-01', 'SKR04')",
					"INSERT INTO fibu_konto (i_firm_refid, c_kontoart, i_konto, c_name, si_klasse, i_kennung) SELECT f, c_kontoart, i_konto, c_name, si_klasse, i_kennung FROM fibu_konto, (VALUES (941), (942), (943), (944)) v (f) WHERE i_firm_refid = 1 AND c_kontoart = 'KO'",
					"UPDATE fibu_konto SET i_kennung = COALESCE(i_kennung, 0) + 1 WHERE i_firm_refid = 944 AND i_konto = 8400",
					"INSERT INTO fibu_konto (i_firm_refid, c_kontoart, i_konto, c_name) VALUES (1, 'DE', 10941, 'T Nord'), (1, 'DE', 10942, 'T Süd'), (1, 'KE', 70941, 'T Nord')");
				// GlobalMandant is read again after the seed so it sees the new si_mandantentyp.
				// Tests that change that type later call Init again for the same reason.
				Init();
				// der Test ist der einzige angemeldete Benutzer, sonst verweigert CheckSingleUser das Speichern
				Assert.True(BasisVar.ghSqlGlobal.PrepareAndExecute("DELETE FROM fibu_benutzer WHERE i_sitzung <> pg_backend_pid()") && BasisVar.ghSqlGlobal.Commit());
				try {
					test();
				} finally {
					// ToList takes a snapshot first, because closing a form changes
					// Application.OpenForms while it is being enumerated. The names starting with
					// tblFiKont catch the account card that F9 opens.
					foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmFMBZuordnung || f is tblVMandBereich || f.GetType().Name.StartsWith("tblFiKont")).ToList())
						f.Close();
					Aufräumen();
					Init();
				}
			});
		}

		private static void Init() => Assert.True((bool)BasisVar.GlobalMandant.Init(BasisVar.ghSqlGlobal, SalNumber.Null, SalString.Null, SalNumber.Null, SalNumber.Null));

		/// <summary>
		/// Removes everything Konzern and the tests insert, including fibu_benutzer rows with a
		/// negative i_sitzung (the simulated other user). It also resets firm 1 to type 0 and
		/// clears its i_masterid, which a Zentralmandant save sets.
		/// </summary>
		private static void Aufräumen() => Exec("DELETE FROM cif_bereich_mand WHERE i_firm_refid IN (1, 941, 944)", "DELETE FROM cif_bereich_kopf WHERE i_firm_refid IN (1, 941)",
			"UPDATE fibu_firmenwerte SET si_mandantentyp = 0, i_masterid = NULL WHERE i_firm_refid = 1", "DELETE FROM fibu_benutzer WHERE i_sitzung < 0",
			"DELETE FROM fibu_konto WHERE i_firm_refid IN (941, 942, 943, 944) OR (i_firm_refid = 1 AND i_konto IN (10941, 10942, 70941))",
			"DELETE FROM fibu_firmenwerte WHERE i_firm_refid IN (941, 942, 943, 944)", "DELETE FROM fibu_firmendaten WHERE i_firm_refid IN (941, 942, 943, 944)");

		/// <summary>
		/// Area ids follow the argument order starting at 1: Bereiche("Nord", "West", "Ost") gives
		/// Nord 1, West 2 and Ost 3, and the tests rely on these ids.
		/// </summary>
		private static void Bereiche(params string[] namen) {
			for (int i = 0; i < namen.Length; i++)
				Exec($"INSERT INTO cif_bereich_kopf (i_firm_refid, i_bereich_id, c_name) VALUES (1, {i + 1}, '{namen[i]}')");
		}

		// über das Ribbon (Zentralmandant) oder den Doppelklick auf einen Bereich
		private static frmFMBZuordnung Öffne(string bereich = null) {
			// Without a name the Zentralmandant window opens from the ribbon; with a name it opens
			// by a double-click on that area's row. Either way the result is whatever
			// App.Statics.frmFMBZuordnung holds afterwards.
			if (bereich == null)
				ReportsHelfer.Klick("rbZentralMandant");
			else {
				tblVMandBereich b = Mandantenbereiche();
				Doppelklick(b, ReportsHelfer.Zeile(b, b.csName, bereich));
			}
			return App.Statics.frmFMBZuordnung;
		}

		private static tblVMandBereich Mandantenbereiche() {
			// Returns the instance registered in App.Statics after the ribbon click.
			ReportsHelfer.Klick("rbMandbereiche");
			return App.Statics.tblVMandBereich;
		}

		/// <summary>
		/// SetContextRow makes cnMandant read from row i, so the list index equals the row index.
		/// Afterwards the context row is left on the last row.
		/// </summary>
		private static List<int> Nummern(frmFMBZuordnung.tblMandanten_TableWindow t) {
			List<int> n = new List<int>();
			for (int i = 0; i < t.Rows.Count; i++) {
				t.SetContextRow(i);
				n.Add((int)t.cnMandant.Number);
			}
			return n;
		}

		/// <summary>
		/// Gives -1 when the company is not in the table.
		/// </summary>
		private static int Zeile(frmFMBZuordnung.tblMandanten_TableWindow t, int nr) => Nummern(t).IndexOf(nr);

		/// <summary>
		/// Sets or clears ROW_Selected on every row, so rows not named are deselected. On rows
		/// [941, 942, 943], Wähle(t, 943) leaves only row 2 marked.
		/// </summary>
		private static void Wähle(frmFMBZuordnung.tblMandanten_TableWindow t, params int[] nr) {
			List<int> n = Nummern(t);
			for (int i = 0; i < n.Count; i++)
				t.SetRowFlags(i, Sys.ROW_Selected, nr.Contains(n[i]));
		}

		/// <summary>
		/// Because this class declares Klick, Wähle and Zeile, C# finds these first, and the
		/// statically imported helpers of the same names must be called qualified. Clearing
		/// Ui.Messages first means assertions see only what this click reported.
		/// </summary>
		private static void Klick(Button pb) {
			Ui.Messages.Clear();
			pb.PerformClick();
		}

		/// <summary>
		/// A date is typed as dd.MM.yyyy, for example 1 January 2025 as "01.01.2025". A null date
		/// types an empty text, which Tippe clears with F2 and Delete.
		/// </summary>
		private static void Datum(frmFMBZuordnung f, SalTableColumn col, int nr, DateTime? d) {
			frmFMBZuordnung.tblMandanten_TableWindow t = f.tblMandanten_ausgewählt;
			Tippe(t, Zeile(t, nr), col, d?.ToString("dd.MM.yyyy") ?? "");
		}


		[Fact]
		public void Bereiche_AnlegenUStVAUmbenennenSpeichern() {
			Konzern(() => {
				tblVMandBereich b = Mandantenbereiche();
				SalNumber a = Neu(b);
				// The leading blanks of "  Nord" are expected to be gone on save. The row with Nur
				// UStVA checked is expected under id -1, while the plain row gets 1.
				Tippe(b, a, b.csName, "  Nord");
				SalNumber u = Neu(b);
				Tippe(b, u, b.csName, "Nur USt");
				Benutzer.Klick(b.cbUStVA, u);
				Klick(b.pbOk);
				Assert.Empty(Ui.Messages);
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_bereich_kopf WHERE i_firm_refid = 1 AND i_bereich_id = 1 AND c_name = 'Nord'"));
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_bereich_kopf WHERE i_firm_refid = 1 AND i_bereich_id = -1 AND c_name = 'Nur USt'"));
				// "Nur UStVA" wird bei einer gespeicherten Zeile abgelehnt; Name und Beschreibung ändern sich
				SalNumber r = Markiere(b, "Nord");
				Ui.Messages.Clear();
				Benutzer.Klick(b.cbUStVA, r);
				Assert.Equal(new[] { "Sie können die Option nur bei einem neu anzulegenden Mandantenbereich setzen." }, Ui.Messages);
				// After the rejection the checkbox of the stored row still reads 0.
				Assert.Equal(0m, b.cbUStVA.Number.Value);
				Tippe(b, r, b.csName, "Norden");
				Tippe(b, r, b.csBeschreibung, "Gesellschaften im Norden");
				Klick(b.pbOk);
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_bereich_kopf WHERE i_firm_refid = 1 AND i_bereich_id = 1 AND c_name = 'Norden' AND c_beschreibung = 'Gesellschaften im Norden'"));
			});
		}

		[Fact]
		public void Bereiche_LöschenNurOhneAndereBenutzer() {
			Konzern(() => {
				Bereiche("Nord", "West");
				// The row (1, 0, 1, 0, 1) takes area 1 as a whole into area 0 (si_bmand 1). With
				// area 1's member row it must vanish, while area 2's row remains, so three rows
				// become one.
				Exec("INSERT INTO cif_bereich_mand (i_firm_refid, i_bereich_id, i_firmno, i_bereichno, si_bmand) VALUES (1, 1, 941, 0, 0), (1, 0, 1, 0, 1), (1, 2, 941, 0, 0)");
				tblVMandBereich b = Mandantenbereiche();
				try {
					// gbOhneFibu 2 makes deleting ask whether other users are active, and the row
					// with session -1 supplies one. The finally block restores 0 even if an
					// assertion fails.
					BasisVar.gbOhneFibu = 2;
					Exec("INSERT INTO fibu_benutzer (i_sitzung, c_name, dt_anmeldung, dt_aktiv) VALUES (-1, 'Andere', now(), now())");
					Markiere(b, "Nord");
					Klick(b.pbLöschen);
					Assert.Equal(new[] { "Es können keine Mandantenbereiche gelöscht werden, solange noch andere Benutzer auf der Datenbank aktiv sind." }, Ui.Messages);
				} finally {
					BasisVar.gbOhneFibu = 0;
				}
				// die Vollversion fragt CheckSingleUser nicht
				Klick(b.pbLöschen);
				Klick(b.pbOk);
				Assert.Empty(Ui.Messages);
				Assert.Equal(0m, Zahl("SELECT COUNT(*) FROM cif_bereich_kopf WHERE i_firm_refid = 1 AND i_bereich_id = 1"));
				// die Mitglieder des Bereichs und die Zeilen, die ihn als Ganzes aufnahmen, sind weg; andere Bereiche bleiben
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 1"));
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 1 AND i_bereich_id = 2"));
			});
		}

		[Fact]
		public void Bereich_DoppelklickÖffnetSeineZuordnung() {
			Konzern(() => {
				Bereiche("Nord", "West");
				frmFMBZuordnung f = Öffne("West");
				// West got id 2 from Bereiche, so the double-click must load area 2.
				Assert.Equal("West", f.cmbBereich.Text);
				Assert.Equal(2m, f.nBereich.Value);
			});
		}


		[Fact]
		public void Bereich_MandantenZuordnenEntfernenPrüfenSpeichern() {
			Konzern(() => {
				Bereiche("Nord");
				frmFMBZuordnung f = Öffne("Nord");
				// The first pbAdd has nothing marked and only reports it.
				Klick(f.pbAdd);
				Assert.Equal(new[] { "Wählen Sie zuerst einen Mandanten aus." }, Ui.Messages);
				Wähle(f.tblMandanten_verfügbar, 941, 942, 943);
				Klick(f.pbAdd);
				Assert.Empty(Ui.Messages);
				Assert.Equal(new[] { 941, 942, 943 }, Nummern(f.tblMandanten_ausgewählt));
				Wähle(f.tblMandanten_ausgewählt, 943);
				Klick(f.pbRemove);
				Assert.Contains(943, Nummern(f.tblMandanten_verfügbar));
				// The check asks whether to save, Ui answers the question, and the save follows.
				// The database then holds 941 and 942 as plain members (i_bereichno 0, si_bmand
				// 0), and reopening "Nord" shows them again.
				Klick(f.pbCheckIt);
				Assert.Equal(new[] { "Die Prüfung war erfolgreich. Soll der Bereich gleich gespeichert werden?", "Der Mandantenbereich wurde erfolgreich gespeichert." }, Ui.Messages);
				Assert.Equal(2m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 1 AND i_bereich_id = 1 AND i_firmno IN (941, 942) AND i_bereichno = 0 AND si_bmand = 0"));
				Assert.Equal(2m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 1"));
				f.Close();
				Assert.Equal(new[] { 941, 942 }, Nummern(Öffne("Nord").tblMandanten_ausgewählt));
			});
		}

		[Fact]
		public void Zentralmandant_BereichAufnehmenMitDatenSpeichern() {
			Konzern(() => {
				Bereiche("Nord", "West", "Ost");
				// Nord and West both contain 941 and Ost contains 942. The Zentralmandant window
				// opens on area 0 with only firm 1 chosen.
				Exec("INSERT INTO cif_bereich_mand (i_firm_refid, i_bereich_id, i_firmno, i_bereichno, si_bmand) VALUES (1, 1, 941, 0, 0), (1, 2, 941, 0, 0), (1, 3, 942, 0, 0)");
				frmFMBZuordnung f = Öffne();
				Assert.Equal(0m, f.nBereich.Value);
				Assert.Equal(new[] { 1 }, Nummern(f.tblMandanten_ausgewählt));
				Klick(f.pbAddBereich);
				Assert.Equal(new[] { "Wählen Sie zuerst einen Mandantenbereich aus." }, Ui.Messages);
				// In tblBereiche_verfügbar the cnMandant column carries the area id, so Wähle and
				// Nummern work with area numbers here.
				Wähle(f.tblBereiche_verfügbar, 1);
				Klick(f.pbAddBereich);
				// West enthält 941, das schon in der Struktur ist: abgelehnt, bleibt verfügbar
				Wähle(f.tblBereiche_verfügbar, 2);
				Klick(f.pbAddBereich);
				Wähle(f.tblBereiche_verfügbar, 3);
				Klick(f.pbAddBereich);
				Assert.Equal(new[] { 1, 941, 942 }, Nummern(f.tblMandanten_ausgewählt));
				Assert.Equal(new[] { 2 }, Nummern(f.tblBereiche_verfügbar));
				Datum(f, f.tblMandanten_ausgewählt.dtEintrittsdatum, 941, new DateTime(2025, 1, 1));
				Klick(f.pbCheckIt);
				Assert.Equal("Der Mandantenbereich wurde erfolgreich gespeichert.", Ui.Messages.Last());
				// 941 is stored as coming through area 1 (i_bereichno 1, si_bmand 1) with the
				// typed entry date, and as a new row its manipulator equals its creator. Area 0
				// then has three rows, and three fibu_firmenwerte rows name firm 1 as master.
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 1 AND i_bereich_id = 0 AND i_firmno = 941 AND i_bereichno = 1 AND si_bmand = 1 AND d_eintritt = DATE '2025-01-01' AND c_manipulator = c_creator"));
				Assert.Equal(3m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 1 AND i_bereich_id = 0"));
				Assert.Equal(3m, Zahl("SELECT COUNT(*) FROM fibu_firmenwerte WHERE i_masterid = 1"));
			});
		}

		// ein Zentralmandant, den keine andere Struktur enthält: die Zuordnungen seiner weiter gewählten Mandanten in
		// fremden Strukturen bleiben
		[Fact]
		public void Zentralmandant_SpeichernBehältFremdeZuordnungenGewählterMandanten() {
			Konzern(() => {
				// Firm 1 becomes type 1, and 941 is also a member of 944's area 0. Init picks up
				// the type change before the window opens.
				Exec("UPDATE fibu_firmenwerte SET si_mandantentyp = 1 WHERE i_firm_refid = 1",
					"INSERT INTO cif_bereich_mand (i_firm_refid, i_bereich_id, i_firmno, i_bereichno, si_bmand) VALUES (1, 0, 1, 0, 0), (1, 0, 941, 0, 0), (944, 0, 941, 0, 0)");
				Init();
				Klick(Öffne().pbCheckIt);
				Assert.Equal("Der Mandantenbereich wurde erfolgreich gespeichert.", Ui.Messages.Last());
				// The save must leave 944's row for 941 in place.
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 944 AND i_firmno = 941"));
			});
		}

		[Fact]
		public void Zentralmandant_DatumsprüfungenUndLeereAuswahl() {
			Konzern(() => {
				Exec("INSERT INTO cif_bereich_mand (i_firm_refid, i_bereich_id, i_firmno, i_bereichno, si_bmand) VALUES (1, 0, 1, 0, 0), (1, 0, 941, 0, 0), (1, 0, 942, 0, 0)");
				frmFMBZuordnung f = Öffne();
				frmFMBZuordnung.tblMandanten_TableWindow t = f.tblMandanten_ausgewählt;
				// pbRemove with nothing marked only reports it.
				Klick(f.pbRemove);
				Assert.Equal(new[] { "Wählen Sie zuerst einen Mandanten oder einen Mandantenbereich aus." }, Ui.Messages);
				// auch die Daten der letzten Zeile werden geprüft (Austritt vor Eintritt: nichts wird gespeichert)
				Datum(f, t.dtEintrittsdatum, 942, new DateTime(2025, 6, 1));
				Datum(f, t.dtAustrittsdatum, 942, new DateTime(2025, 1, 1));
				Ui.Messages.Clear();
				// Saving is refused, which the final assertion confirms: no row with a d_austritt
				// exists afterwards.
				Klick(f.pbCheckIt);
				Assert.Equal("Ein Austrittsdatum muss nach dem Eintrittsdatum liegen!", Ui.Messages.Last());
				// der Eintritt lässt sich bei gesetztem Austritt nicht löschen; ein gespeicherter alter Austritt ändert sich nur mit Ja
				Ui.Messages.Clear();
				Datum(f, t.dtEintrittsdatum, 942, null);
				Assert.Equal(new[] { "Es ist bereits ein Austrittsdatum eingegeben. Das Eintrittsdatum kann nicht gelöscht werden." }, Ui.Messages);
				Assert.Equal(new DateTime(2025, 6, 1), t.dtEintrittsdatum.DateTime.Value);
				Datum(f, t.dtAustrittsdatum, 941, new DateTime(2025, 3, 1));
				// 941 now has an exit date but no entry date, and pbSave reports exactly that.
				Klick(f.pbSave);
				Assert.Equal("Ein Austrittsdatum kann nur angegeben werden, wenn auch ein Eintrittsdatumangegeben ist!", Ui.Messages.Last());
				Assert.Equal(0m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 1 AND d_austritt IS NOT NULL"));
			});
		}

		[Fact]
		public void Zentralmandant_ICKontenPerF9UndGetippt() {
			Konzern(() => {
				Exec("INSERT INTO cif_bereich_mand (i_firm_refid, i_bereich_id, i_firmno, i_bereichno, si_bmand) VALUES (1, 0, 1, 0, 0), (1, 0, 941, 0, 0), (1, 0, 942, 0, 0)");
				frmFMBZuordnung f = Öffne();
				frmFMBZuordnung.tblMandanten_TableWindow t = f.tblMandanten_ausgewählt;
				// F9 on the IC debtor cell of 941 opens the debtor account card. Übernimm then
				// writes 10941 into that cell.
				Benutzer.Klick(t.cnIC_Debitor, Zeile(t, 941));
				Taste(f, Keys.F9);
				Form kartei = Application.OpenForms.Cast<Form>().Single(x => x.GetType().Name == "tblFiKont_Debitor");
				Übernimm(kartei, 10941);
				Assert.Equal(10941m, t.cnIC_Debitor.Number.Value);
				// The second Übernimm targets the row made current here, 942, and is rejected
				// because 941 already holds 10941.
				t.SetContextRow(Zeile(t, 942));
				Ui.Messages.Clear();
				Übernimm(kartei, 10941);
				Assert.Equal(new[] { "Das IC-Personenkonto ist bereits einem anderen Mandanten zugeordnet." }, Ui.Messages);
				// getippt: ein fehlendes Konto wird zurückgenommen, ein vorhandenes bleibt
				// getippt, dann ein Klick in die Zeile darüber: die Zelle verliert den Fokus
				void IC(string konto) {
					// Typing into 942's IC creditor cell and then clicking 941's row makes the
					// cell lose focus, which triggers the check. 79999 is not an account and is
					// taken back, while the seeded KE account 70941 stays.
					Benutzer.Klick(t.cnIC_Kreditor, Zeile(t, 942));
					Tippe(t, konto);
					Benutzer.Klick(t.cnIC_Kreditor, Zeile(t, 941));
				}
				IC("79999");
				Assert.NotEqual("79999", Gitter(t)["cnIC_Kreditor", Zeile(t, 942)].FormattedValue);
				IC("70941");
				Assert.Equal(70941m, f.Mandanten_ausgewählt.Single(m => m.nMandant == 942).n_IC_Kreditor.Value);
				// Any modal form that opens during the following check is answered with its
				// leftmost button.
				WennOffen<Form>(d => { if (d.Modal) d.Controls.OfType<Button>().OrderBy(b => b.Left).First().PerformClick(); });
				Klick(f.pbCheckIt);
				// Both IC accounts end up in area 0: the debtor account for 941 and the creditor
				// account for 942.
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 1 AND i_bereich_id = 0 AND i_firmno = 941 AND i_konso_deb = 10941"));
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 1 AND i_bereich_id = 0 AND i_firmno = 942 AND i_konso_kred = 70941"));
			});
		}

		[Fact]
		public void Prüfen_MeldetAbweichendeKontenUndKontenrahmen() {
			Konzern(() => {
				Bereiche("Nord");
				frmFMBZuordnung f = Öffne("Nord");
				// Every question gets No at first. Adding 944, with its other chart of accounts,
				// asks exactly once, and No keeps 944 out.
				Ui.Answer = text => Sys.IDNO;
				try {
					// anderer Kontenrahmen: Nein lässt die Gesellschaft, wo sie ist
					Wähle(f.tblMandanten_verfügbar, 944);
					Klick(f.pbAdd);
					Assert.Single(Ui.Messages);
					Assert.DoesNotContain(944, Nummern(f.tblMandanten_ausgewählt));
					// Now only questions containing "zuzuordnen" get Yes, so 941 and 944 are both
					// assigned, while the check's further questions still get No. The finally
					// block restores the default answer Yes for the other tests.
					Ui.Answer = text => text.Contains("zuzuordnen") ? Sys.IDYES : Sys.IDNO;
					Wähle(f.tblMandanten_verfügbar, 941, 944);
					Klick(f.pbAdd);
					Assert.Equal(new[] { 941, 944 }, Nummern(f.tblMandanten_ausgewählt));
					Klick(f.pbCheckIt);
				} finally {
					Ui.Answer = text => Sys.IDYES;
				}
				// After the failed check pbSave is disabled. CI_MAND.LOG in gsFehlerVerzeichnis
				// must name 8400, the account Konzern changed for 944, and must not contain 4999.
				// Nothing is written for area 1.
				Assert.False(f.pbSave.Enabled);
				string log = File.ReadAllText(Directory.GetFiles(BasisVar.gsFehlerVerzeichnis, "CI_MAND.LOG").Single());
				Assert.True(log.Contains("8400") && !log.Contains("4999"), log);
				Assert.Equal(0m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 1"));
			});
		}

		[Fact]
		public void Struktur_UntergeordneteEbenenUndIhreSperre() {
			Konzern(() => {
				// 941 ist Konsolidierer mit eigener Struktur (942): eine Ebene tiefer gezeigt und nicht zu entfernen
				Exec("UPDATE fibu_firmenwerte SET si_mandantentyp = 2 WHERE i_firm_refid = 941",
					"INSERT INTO cif_bereich_kopf (i_firm_refid, i_bereich_id, c_name, i_master) VALUES (941, 0, 'Zentralmandant', 941)",
					"INSERT INTO cif_bereich_mand (i_firm_refid, i_bereich_id, i_firmno, i_bereichno, si_bmand) VALUES (1, 0, 1, 0, 0), (1, 0, 941, 0, 0), (941, 0, 942, 0, 0)");
				frmFMBZuordnung f = Öffne();
				Assert.Equal(new[] { 1, 941, 942 }, Nummern(f.tblMandanten_ausgewählt));
				// Firms 1 and 941 sit on level 1 and 942 on level 2. On failure the message lists
				// company/type/level/area for each row.
				Assert.True(f.Mandanten_ausgewählt.Select(m => m.nEbene.Value).SequenceEqual(new[] { 1m, 1m, 2m }), string.Join(";", f.Mandanten_ausgewählt.Select(m => m.nMandant + "/" + m.nTyp + "/" + m.nEbene + "/" + m.nBereich)));
				Wähle(f.tblMandanten_ausgewählt, 942);
				Klick(f.pbRemove);
				Assert.Equal(new[] { "Mandanten oder Bereiche untergeordneter Mandantenbereiche können nicht bearbeitet werden." }, Ui.Messages);
				// gespeichert wird hier nur die erste Ebene
				Klick(f.pbCheckIt);
				// Area 0 of firm 1 keeps its two rows, and 941's own structure is left with its
				// single row.
				Assert.Equal(2m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 1 AND i_bereich_id = 0"));
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 941"));
				// nur Zentralmandant, in Bereich 5 von 944: eine neue Gesellschaft kommt nach zwei Speichern einmal in Bereich 5
				Exec("UPDATE fibu_firmenwerte SET si_mandantentyp = 1 WHERE i_firm_refid = 1", "INSERT INTO cif_bereich_mand (i_firm_refid, i_bereich_id, i_firmno, i_bereichno, si_bmand) VALUES (944, 5, 1, 0, 0)");
				Init();
				f.Close();
				f = Öffne();
				Wähle(f.tblMandanten_verfügbar, 943);
				Klick(f.pbAdd);
				Klick(f.pbCheckIt);
				// The second check and save must not add 943 to area 5 a second time. Afterwards
				// 944 holds two rows, firm 1 and 943.
				Klick(f.pbCheckIt);
				Assert.Equal(1m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 944 AND i_bereich_id = 5 AND i_firmno = 943 AND i_bereichno = 0"));
				Assert.Equal(2m, Zahl("SELECT COUNT(*) FROM cif_bereich_mand WHERE i_firm_refid = 944"));
			});
		}

		private static SalNumber Markiere(tblVMandBereich b, string name) {
			// Finds the row by its name in csName and marks it, returning the row for later typing
			// and clicks.
			SalNumber r = ReportsHelfer.Zeile(b, b.csName, name);
			ReportsHelfer.Wähle(b, r);
			return r;
		}
	}
}

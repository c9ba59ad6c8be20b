/*
 * Tests that the main MDI window reaches its windows. Ribbon entries, function keys and report
 * drilldowns must each open the expected window or show the expected message, and calling one
 * again must bring its already open window forward instead of opening a second one. License,
 * edition and mandant settings must block their actions. Every check goes through Aufruf, which
 * runs one action, closes any modal dialogs it raises and reports the new windows and messages.
 * Tests that change global flags or the global mandant restore them in a finally block, and the
 * MDI children are closed afterwards so the next test starts without them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using Pelsaria.PelsaLin.Chefinfo;
using Pelsaria.PelsaLin.General;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Xunit;
using App = Pelsaria.PelsaLin.Chefinfo.App;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;
using static Chefinfo.Tests.ReportsHelfer;

namespace Chefinfo.Tests {
	public class MdiTests {
		// Ribbon-Eintrag=Fenster (oder Dialog), das er öffnet; "!" und Text: die Meldung, die er stattdessen zeigt
		private const string Ziele = "rbBuchtexte=tblVBuText rbSteuerklassen=tblVSteKlasse rbSteuerarten=tblVSteArt rbSteuersätze=tblVSteSatz "
			+ "rbSachkonten=tblFiKont_Sachkonto rbKontogruppen=tblKontogruppen rbReorgSachkonten=!Finanzbuchhaltung rbKoArt=tblKArten "
			+ "rbKoArtGruppen=tblKontogruppen rbKSt=tblKStellen rbKoTr=tblKTräger rbBuchungskreise=frmFiListe rbAuswertKreise=frmFiListe "
			+ "rbZuordnung=frmFiListe rbMandbereiche=tblVMandBereich rbZentralMandant=frmFMBZuordnung rbAufbauBilanzAktiv=frmFiListe "
			+ "rbAufbauBilanzPassiv=frmFiListe rbAufbauGuV=frmFiListe rbAufbauAnlagegitter=frmFiListe rbKennzahlFormel=tblVKennzahlen "
			+ "rbAltePeriodenSalden=tblPlanzahl rbPlanschablonen=tblVPlanSchablone rbPlanszenarien=dlgAufbauAuswahl "
			+ "rbZeilenaufbauten=dlgAufbauAuswahl rbSpaltenaufbauten=dlgAufbauAuswahl rbEinzelspalten=tblVEinzelspalte "
			+ "rbZusatzspalten=tblFNullSpalte rbAufbauAktualisieren=dlgCif_UpdateAufbau rbSammelauswertung=tblVSammelauswertung "
			+ "rbPlanwerte=dlgAufbauAuswahl rbUStVoranmeld=frmFiListe rbUStVerprob=frmFiListe rbUStDauerfristVerl=frmFiListe "
			+ "rbZusammfassMeldung=frmFiListe rbZMVerprobung=frmFiListe rbAktuelleGuV=dlgFiAGuVBilanz rbPeriodenGuV=dlgFiAGuVBilanz "
			+ "rbAktuelleBilanz=dlgFiAGuVBilanz rbPeriodenBilanz=dlgFiAGuVBilanz rbEröffBilanz=dlgFiAGuVBilanz rbÜbergabeEBilanz=frmFiListe "
			+ "rbKontenplan=frmFiListe rbKontenblatt=frmFKtoBlatt rbKennzahlenReport=frmReportSelektion rbSuSa=frmFiListe "
			+ "rbStOP_Deb=dlgOpListeHistorisch rbStOP_Kred=dlgOpListeHistorisch rbBusinessCPit=!Business rbBusinessCPitKennzahlen=dlgBcpitKennzahlen "
			+ "rbAuswertungenArubaDashboard=!Aruba rbAuswertungenArubaPortal=!Aruba rbEigErstellen=frmFChefInfo rbEigLöschen=dlgReportLöschen "
			+ "rbLiquidReport=dlgCif_LiquiReport rbDatenAktualisieren=dlgCiLiquiLoadData rbZahlungBearb=frmCif_FZahlungen "
			+ "rbElemente=tblVCiLiquiElement rbZeilenaufbau=tblVCiLiquiZeilenAufbau";

		/// <summary>
		/// An expression-bodied property, so each access reads the current main window from
		/// App.Statics rather than a copy taken when the class loaded.
		/// </summary>
		private static mdiMain Mdi => App.Statics.mdiMain;

		// führt die Aktion aus und gibt "Typ 'Titel'" jedes geöffneten Fensters zurück (modale Dialoge werden gleich
		// geschlossen), dahinter mit "!" die gezeigten Meldungen
		private static List<string> Aufruf(Action aktion, bool schließen = true) {
			// Snapshot of the forms already open, so that afterwards only the forms this action
			// opened count as new.
			HashSet<Form> vorher = new HashSet<Form>(Application.OpenForms.Cast<Form>());
			List<string> neu = new List<string>();
			// A modal dialog keeps the action's call from returning until the dialog closes, but
			// its message loop still raises Application.Idle. This handler records each visible
			// modal form and closes it, which lets the action return.
			EventHandler idle = (s, e) => {
				// ToList copies the matches first, because closing a form changes
				// Application.OpenForms while it is being enumerated.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList()) {
					neu.Add(f.GetType().Name + " '" + f.Text + "'");
					f.Close();
				}
			};
			// Cleared first, so only the messages raised by this action are reported.
			Ui.Messages.Clear();
			Application.Idle += idle;
			try {
				aktion();
				// Processes the messages still queued after the action, so windows it opens that
				// way are open before the check below.
				Application.DoEvents();
			} finally {
				// Detached in finally, even when the action throws, so later steps keep their own
				// modal dialogs.
				Application.Idle -= idle;
			}
			// Non-modal windows that are still open and were not in the snapshot, such as MDI
			// children.
			List<Form> offen = Application.OpenForms.Cast<Form>().Where(f => !vorher.Contains(f)).ToList();
			neu.AddRange(offen.Select(f => f.GetType().Name + " '" + f.Text + "'"));
			// Messages get a leading "!" so callers can tell them from window entries, which begin
			// with a type name.
			neu.AddRange(Ui.Messages.Select(m => "!" + m));
			// Tests that inspect ActiveMdiChild afterwards pass false, so the windows stay open.
			if (schließen)
				offen.ForEach(f => f.Close());
			// The order is modal dialogs, then new windows, then messages. An empty list means the
			// action opened nothing and showed no message, which the tests use to prove an action
			// was blocked or only reactivated a window.
			return neu;
		}

		/// <summary>
		/// Counts the open forms of type T, used to check that a repeated call replaced its window
		/// instead of adding one.
		/// </summary>
		private static int Anzahl<T>() => Application.OpenForms.OfType<T>().Count();

		[Fact]
		public void Aktionen_RibbonFunktionstastenUndDrilldown_ErreichenIhrFenster() {
			List<string> fehler = new List<string>();
			Ui.Run(() => {
				// Splits Ziele on spaces and each pair on "=". For example,
				// "rbReorgSachkonten=!Finanzbuchhaltung" gives the key rbReorgSachkonten and the
				// value "!Finanzbuchhaltung". ToDictionary throws if an entry name appears twice.
				Dictionary<string, string> ziele = Ziele.Split(' ').ToDictionary(z => z.Split('=')[0], z => z.Split('=')[1]);
				// die benutzerdefinierten Reports der Split-Schaltfläche kommen aus der Datenbank (BenutzerReportTests)
				foreach (RibbonItem item in Mdi.RibbonBar.GetAllItems().Where(i => i.Tag is ClickEventData d && d.Msg != 0 && !i.Name.StartsWith("rbBenDefReport"))) {
					// Each ribbon item carrying a message number must be listed in Ziele, so a
					// newly added entry fails here until its target is added.
					Assert.True(ziele.ContainsKey(item.Name), item.Name + " has no target in the test");
					List<string> neu = Aufruf(item.PerformClick);
					string ziel = ziele[item.Name];
					// A target starting with "!" passes when any message contains the rest of it.
					// Any other target passes when an entry starts with the type name plus a
					// space, so "frmFiListe" is not matched by a type merely beginning with that
					// name.
					if (!neu.Any(n => ziel.StartsWith("!") ? n.StartsWith("!") && n.Contains(ziel.Substring(1)) : n.StartsWith(ziel + " ")))
						fehler.Add(item.Name + " -> " + string.Join(" | ", neu));
				}
				// die Funktionstasten; der Drilldown eines Reports auf ein Konto (in der Vorschau der Planzahlen) öffnet dessen Karte
				foreach (var taste in new[] { Tuple.Create(Keys.F5, "tblKArten"), Tuple.Create(Keys.F6, "tblKStellen"), Tuple.Create(Keys.F7, "tblFiKont_Sachkonto"),
					Tuple.Create(Keys.F10, "wndZeitraum"), Tuple.Create(Keys.F11, "tblKTräger") }) {
					// Each function key is sent to the MDI window and must open a window of the
					// paired type.
					List<string> neu = Aufruf(() => Benutzer.Taste(Mdi, taste.Item1));
					if (!neu.Any(n => n.StartsWith(taste.Item2 + " ")))
						fehler.Add(taste.Item1 + " -> " + string.Join(" | ", neu));
				}
				// Deletes the two test accounts before inserting them, so repeated runs do not
				// fail on duplicate rows.
				ReportsHelfer.Exec("DELETE FROM fibu_konto WHERE i_firm_refid = 1 AND i_konto IN (91234, 71234)",
					"INSERT INTO fibu_konto (i_firm_refid, i_konto, c_name, si_klasse, c_kontoart) VALUES (1, 91234, 'Kasse MDI', 1, 'KO'), (1, 71234, 'Kunde MDI', 1, 'DE')");
				// Leaves scenario 1 "Basis" as the only scenario, which Planzahlen then opens for
				// 2025.
				PlanzahlTests.Szenarien("Basis");
				tblPlanzahl t = PlanzahlTests.Planzahlen("Basis", 2025);
				// Printing opens the report preview, whose grid rows follow the rows of the plan
				// table, as Drucken_ZeigtDieVorschauDerPlanzahlen checks.
				t.pbDrucken.PerformClick();
				frmMrtVorschau v = Fenster<frmMrtVorschau>();
				// Zeile returns the table row of account 91234. The test uses that same index in
				// the preview grid, and clicking its Bezeichnung cell must open exactly the
				// account's dialog.
				Assert.Equal(new[] { "dlgSachkonto 'Sachkonto 91234'" }, Aufruf(() => Benutzer.Klick(Gitter(v), "Bezeichnung", PlanzahlTests.Zeile(t, 91234))));
				v.Close();
				t.Close();
				// The drilldown to a debtor is triggered by PM_RSNotify with 415 and a handle to
				// the account number as a string. It must open exactly the debtor dialog.
				Assert.Equal(new[] { "dlgFiKont_Debitor 'Debitor 71234'" }, Aufruf(() => Mdi.SendMessage(mdiMain.PM_RSNotify, 415, ((SalString)"71234").ToHandle())));
			});
			// Failures are collected instead of asserted one by one, so a single run reports every
			// broken entry.
			Assert.True(fehler.Count == 0, string.Join("\n", fehler));
		}

		[Fact]
		public void ZweiterAufruf_HoltDasOffeneFensterNachVorn() {
			Ui.Run(() => {
				// ein Chefinfo-Fenster (CiFenster), ein FiBu-Fenster eines verborgenen Felds (hWndAnzeige), eine Listenaktion, F5, das Kontoblatt
				foreach (var fall in new[] { Tuple.Create("rbKennzahlFormel", typeof(tblVKennzahlen)), Tuple.Create("rbBuchtexte", typeof(tblVBuText)),
					Tuple.Create("rbBuchungskreise", typeof(frmFiListe)), Tuple.Create("rbKoArt", typeof(tblKArten)), Tuple.Create("rbKontenblatt", typeof(frmFKtoBlatt)) }) {
					// The window stays open (false), so the second call has an existing window to
					// find.
					Aufruf(() => Klick(fall.Item1), false);
					Form erstes = Mdi.ActiveMdiChild;
					Assert.IsType(fall.Item2, erstes);
					// Opens another window so the first one is no longer the active child.
					Aufruf(() => Klick("rbSteuerarten"), false);
					Assert.NotSame(erstes, Mdi.ActiveMdiChild);
					// The repeated call must open nothing and show no message; the next line
					// checks it only activated the existing window.
					Assert.Empty(Aufruf(() => Klick(fall.Item1), false));
					Assert.Same(erstes, Mdi.ActiveMdiChild);
					erstes.Close();
					// Once the window is closed, the same call must open exactly one new window
					// again, which Aufruf then closes.
					Assert.Single(Aufruf(() => Klick(fall.Item1)));
				}
				// F10 ersetzt sein offenes Periodenfenster
				Aufruf(() => Benutzer.Taste(Mdi, Keys.F10), false);
				// The second F10 must replace the open period window, so exactly one remains.
				Aufruf(() => Benutzer.Taste(Mdi, Keys.F10), false);
				Assert.Equal(1, Anzahl<wndZeitraum>());
				// Closes what the cases above left open, so later tests start without MDI
				// children.
				foreach (Form f in Mdi.MdiChildren)
					f.Close();
			});
		}

		[Fact]
		public void LizenzEditionUndZugang_SperrenIhreAktionen() {
			Ui.Run(() => {
				// Saved so the finally block can restore the global mandant replaced below.
				Pelsaria.PelsaLin.Basis.fcGlobal_Mandant mandant = BasisVar.GlobalMandant;
				try {
					// Leselizenz: Sammelauswertung nur lesend, keine Zahlungen aus einem Report
					LiquiditaetTests.Daten(3);
					// Prepares liquidity data and opens a screen report preview from today to one
					// month ahead. Later, under the read-only license, it shows that a click in
					// the report opens nothing.
					LiquiditaetTests.Laden(true);
					frmMrtVorschau v = LiquiditaetTests.Report(DateTime.Today, DateTime.Today.AddMonths(1), cbcGlobal_Ausgabe.AUSGABE_Bildschirm);
					BasisVar.gbNurLeselizenz = true;
					Aufruf(() => Klick("rbSammelauswertung"), false);
					// Under the read-only license the table opens with bÄndern false, meaning it
					// cannot be edited.
					Assert.False((bool)Application.OpenForms.OfType<tblVSammelauswertung>().Single().bÄndern);
					Application.OpenForms.OfType<tblVSammelauswertung>().Single().Close();
					// Clicking a report line must open no payment window and show no message.
					Assert.Empty(Aufruf(() => Benutzer.Klick(Gitter(v), "Bezeichnung", 2)));
					v.Close();
					// Reset here for the following cases; the finally block resets it again in
					// case an assertion fails first.
					BasisVar.gbNurLeselizenz = false;
					// Edition: keine historischen OPs in Mini und Kompakt
					BasisVar.gbOhneFibu = (int)Pelsaria.PelsaLin.Basis.Enums.OhneFibu.Cod_Mini;
					Assert.Equal(new[] { "!Listen historischer OPs sind in der Mini-Version nicht erreichbar." }, Aufruf(() => Klick("rbStOP_Deb")));
					BasisVar.gbOhneFibu = (int)Pelsaria.PelsaLin.Basis.Enums.OhneFibu.Cod_Compact;
					Assert.Equal(new[] { "!Listen historischer OPs sind in der Kompakt-Version nicht erreichbar." }, Aufruf(() => Klick("rbStOP_Kred")));
					BasisVar.gbOhneFibu = 0;
					// ein Mandant ohne Zugang zu den Nebenbüchern: keine Buchungskreise; ein Kopfmandant mit Zentralpflege: keine Periodenauswahl
					ReportsHelfer.Exec("DELETE FROM fibu_firmenwerte WHERE i_firm_refid IN (931, 932, 933)", "DELETE FROM fibu_firmendaten WHERE i_firm_refid IN (931, 932, 933)",
						"INSERT INTO fibu_firmendaten (i_firm_refid, c_name1) VALUES (931, 'Nur Fibu'), (932, 'Kopf'), (933, 'Mitglied')",
						"INSERT INTO fibu_firmenwerte (i_firm_refid, d_beginn, si_zugang, si_mandantentyp, i_masterid) VALUES "
							+ "(931, DATE '2025-01-01', 1, 0, NULL), (932, DATE '2025-01-01', 3, 1, NULL), (933, DATE '2025-01-01', 3, 0, 932)");
					// Baseline with the current mandant: this message opens exactly one window.
					// For mandant 932 below, the same message must open nothing.
					Assert.Single(Aufruf(() => Mdi.SendMessage(16585, 301, 0)));
					// A new object, so Init does not overwrite the saved mandant that the finally
					// block restores.
					BasisVar.GlobalMandant = new Pelsaria.PelsaLin.Basis.fcGlobal_Mandant();
					// Mandant 931 has si_zugang 1 in the rows inserted above.
					Assert.True((bool)BasisVar.GlobalMandant.Init(BasisVar.ghSqlGlobal, 931, SalString.Null, SalNumber.Null, SalNumber.Null));
					// For mandant 931 the Buchungskreise entry must open nothing.
					Assert.Empty(Aufruf(() => Klick("rbBuchungskreise")));
					// Mandant 932 is a head mandant (si_mandantentyp 1), with mandant 933 pointing
					// to it through i_masterid.
					Assert.True((bool)BasisVar.GlobalMandant.Init(BasisVar.ghSqlGlobal, 932, SalString.Null, SalNumber.Null, SalNumber.Null));
					Assert.Empty(Aufruf(() => Mdi.SendMessage(16585, 301, 0)));
				} finally {
					// Restores the license, edition and mandant even after a failed assertion,
					// because they are global and shared by every later test.
					BasisVar.gbNurLeselizenz = false;
					BasisVar.gbOhneFibu = 0;
					BasisVar.GlobalMandant = mandant;
					foreach (Form f in Mdi.MdiChildren)
						f.Close();
				}
			});
		}
	}
}

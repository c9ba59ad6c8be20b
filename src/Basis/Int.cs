/*
 * Static helpers for a desktop program on a PostgreSQL database. GlobalStartup reads Chefinfo.ini,
 * builds the connection string and connects the two global cursors ghSqlGlobal and ghSqlFind. It
 * then loads the mandant's data into Var.Statics and registers this session in fibu_benutzer, all
 * in one transaction that is committed at the end. The date and fiscal-year helpers read
 * gbFirmaAbweichGeschäftsjahr from that load, so they depend on startup having run. The rest
 * formats SQL text, shows message boxes and a button dialog, converts amounts with fixed euro
 * rates and stores window and column layout through fcGlobal_Profil. GlobalSchließeApplikation
 * removes the session row and closes every cursor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public static class Int
	{
		/// <summary>
		/// An encoded version number that GlobalCheckModulversion compares as a plain integer;
		/// VersionText shows how the digits are split.
		/// </summary>
		private const int ProgrammVersion = 8010200;

		/// <summary>
		/// Matched case-insensitively, either alone or followed by ":"; a leading "-" counts the
		/// same as "/".
		/// </summary>
		private const string JumpListSchalter = "/JumpList";

		/// <summary>
		/// Looked up in the program's base directory; Starten reads its [Datenbank] and [Mandant]
		/// sections.
		/// </summary>
		private const string EinstellungsDatei = "Chefinfo.ini";

		/// <summary>
		/// The private cursor that SqlFind and ExistsDatabaseTableRows share. InternerCursor
		/// creates and connects it on first use, and GlobalSchließeApplikation disconnects it.
		/// </summary>
		private static SalSqlHandle hSqlIntern = SalSqlHandle.Null;

		#region NLS
		// Deutsch ist die einzige Sprache: die Texte bleiben, wie sie sind; Argumente füllen ##1, ##2, ...
		public static SalString NLSTranslate(SalString sText, params object[] args)
		{
			// Null arguments become empty strings, and argument n fills ##n. Without arguments the
			// text comes back unchanged, so ##-markers stay in it.
			if (args == null || args.Length == 0)
				return sText;
			List<string> werte = new List<string>();
			foreach (object a in args)
				werte.Add(a == null ? "" : a.ToString());
			return Platzhalter(sText, werte);
		}

		public static SalString NLSStrReplaceX(SalString sText, SalString sWerte)
		{
			// The values are split on "~". For example, "Konto~7" fills ##1 with Konto and ##2
			// with 7, so a value that itself contains "~" would be split in two.
			return Platzhalter(sText, new List<string>(sWerte.Value.Split('~')));
		}

		private static SalString Platzhalter(SalString sText, List<string> werte)
		{
			// Markers numbered beyond the value count stay as they are: with two values, ##3
			// survives. A value inserted for a higher number is still passed over by the later,
			// lower replacements.
			string s = sText.Value;
			// von der höchsten Nummer abwärts, damit ##1 nicht den Anfang von ##10 ersetzt
			for (int i = werte.Count; i >= 1; i--)
				s = s.Replace("##" + i.ToString(CultureInfo.InvariantCulture), werte[i - 1]);
			return s;
		}

		public static SalBoolean NLSInit()
		{
			// Always succeeds; there is nothing to load because the texts are used as written.
			return true;
		}

		public static SalBoolean NLSBindDomain(SalString sDomäne, SalNumber nNummer)
		{
			// Succeeds whenever a domain name is given; the number is not looked at.
			return !sDomäne.IsNull;
		}
		#endregion

		#region Meldungen
		/// <summary>
		/// Returns 1, unlike MessageStop and MessageCancel, which return 0.
		/// </summary>
		public static SalNumber MessageInfo(SalString sText)
		{
			Sal.MessageBox(sText, Var.Statics.PRODUKT_Name, Sys.MB_Ok | Sys.MB_IconAsterisk);
			return 1;
		}

		/// <summary>
		/// Returns 0 so that callers can write "return MessageStop(...) != 0" to show the message
		/// and yield false in one step, as Starten does.
		/// </summary>
		public static SalNumber MessageStop(SalString sText)
		{
			Sal.MessageBox(sText, Var.Statics.PRODUKT_Name, Sys.MB_Ok | Sys.MB_IconStop);
			return 0;
		}

		public static SalNumber MessageCancel(SalString sText)
		{
			Sal.MessageBox(sText, Var.Statics.PRODUKT_Name, Sys.MB_Ok | Sys.MB_IconExclamation);
			return 0;
		}

		public static SalNumber MessageAsk(SalString sText, SalNumber nStil)
		{
			// A null style means Yes/No. The 0x70 mask picks out the icon bits, and the question
			// icon is added only when the caller gave no icon, so a style carrying the stop icon
			// keeps it.
			int stil = nStil.IsNull ? Sys.MB_YesNo : (int)nStil;
			if ((stil & 0x70) == 0)
				stil |= Sys.MB_IconQuestion;
			return Sal.MessageBox(sText, Var.Statics.PRODUKT_Name, stil);
		}

		public static SalBoolean GlobalFrage(SalString sText)
		{
			// True only when the user answers Yes; No or closing the box gives false.
			return MessageAsk(sText, Sys.MB_YesNo) == Sys.IDYES;
		}

		// sKnöpfe: die Texte der Knöpfe, durch ";" getrennt; liefert die Nummer des gedrückten (ab 1), Schließen zählt als nAbbruch
		public static SalNumber XSalDialogueBox(SalString sText, SalString sTitel, SalString sKnöpfe, SalNumber nAbbruch, SalNumber nIcon, SalString sCheckText, ref SalNumber nCheck)
		{
			// Each ";"-separated part becomes one button. An empty sKnöpfe still yields one button
			// with no text.
			string[] texte = sKnöpfe.Value.Split(';');
			using (Form f = new Form())
			{
				f.Text = sTitel;
				f.FormBorderStyle = FormBorderStyle.FixedDialog;
				f.MinimizeBox = false;
				f.MaximizeBox = false;
				f.ShowInTaskbar = false;
				f.StartPosition = FormStartPosition.CenterParent;
				// The left edge of the text, checkbox and buttons; it moves from 12 to 56 when an
				// icon occupies the left corner.
				int x = 12;
				PictureBox bild = null;
				Icon icon = DialogIcon((int)nIcon);
				if (icon != null)
				{
					bild = new PictureBox { Image = icon.ToBitmap(), Size = new Size(32, 32), Location = new Point(12, 12) };
					f.Controls.Add(bild);
					x = 56;
				}
				Label text = new Label { Text = sText, Location = new Point(x, 14) };
				// The label takes the size it reports for its text when offered a width of 480.
				text.Size = text.GetPreferredSize(new Size(480, 0));
				f.Controls.Add(text);
				// The next row starts below the taller of the text and the icon (12 + 32 = 44),
				// plus a 14-pixel gap.
				int y = Math.Max(text.Height + 14, bild != null ? 44 : 0) + 14;
				CheckBox check = null;
				if (!sCheckText.IsNull)
				{
					// Starts ticked only when nCheck is non-null and non-zero.
					check = new CheckBox { Text = sCheckText, AutoSize = true, Location = new Point(x, y), Checked = nCheck != 0 && !nCheck.IsNull };
					f.Controls.Add(check);
					y += 28;
				}
				// This is the result when the dialog closes without a button click. For example,
				// with buttons "Ja;Nein;Abbrechen" and a null nAbbruch, closing returns 3, the
				// last button.
				int ergebnis = nAbbruch.IsNull ? texte.Length : (int)nAbbruch;
				int bx = x;
				for (int i = 0; i < texte.Length; i++)
				{
					// The number is copied per iteration because the lambda would otherwise
					// capture the shared loop variable i and see its final value for every button.
					int nummer = i + 1;
					Button b = new Button { Text = texte[i], AutoSize = true, Location = new Point(bx, y), MinimumSize = new Size(88, 26) };
					b.Click += (s, e) => { ergebnis = nummer; f.DialogResult = DialogResult.OK; };
					f.Controls.Add(b);
					// The first button answers the Enter key.
					if (i == 0)
						f.AcceptButton = b;
					// Each button gets a slot of its preferred width plus 8, but at least 96. For
					// example, a preferred width of 70 gives 78, which is raised to 96.
					bx += b.PreferredSize.Width + 8 < 96 ? 96 : b.PreferredSize.Width + 8;
				}
				// The width covers the wider of the button row and the text; the height leaves 40
				// pixels for the buttons.
				f.ClientSize = new Size(Math.Max(bx + 4, x + text.Width + 12), y + 40);
				// The dialog is owned by whichever form is active, if there is one.
				f.ShowDialog(Form.ActiveForm);
				// nCheck is written only when a checkbox was shown; otherwise the caller's value
				// stays untouched.
				if (check != null)
					nCheck = check.Checked ? 1 : 0;
				return ergebnis;
			}
		}

		/// <summary>
		/// Maps the icon bits of a message-box style to a system icon. No icon bits, or unknown
		/// ones, give null, and the dialog then shows no picture.
		/// </summary>
		private static Icon DialogIcon(int mb)
		{
			switch (mb & 0x70)
			{
				case Sys.MB_IconStop: return SystemIcons.Hand;
				case Sys.MB_IconQuestion: return SystemIcons.Question;
				case Sys.MB_IconExclamation: return SystemIcons.Exclamation;
				case Sys.MB_IconAsterisk: return SystemIcons.Asterisk;
				default: return null;
			}
		}
		#endregion

		#region Start und Ende des Programms
		// die Lizenzdaten (Programm, Version, Edition) werden nicht geprüft
		public static SalBoolean GlobalStartup(SalNumber nPar_Modul, SalNumber nPar_Programm, SalNumber nPar_Version, SalNumber nPar_Edition)
		{
			// Datenbankfehler meldet der Start selbst, mit eigenem Text
			Func<SalSqlHandle, bool> fehlerAnzeige = SalSqlHandle.DefaultErrorHandler;
			// The previous handler is restored in the finally block even if Starten throws, so
			// later statements report errors as before.
			SalSqlHandle.DefaultErrorHandler = null;
			try
			{
				return Starten(nPar_Modul);
			}
			finally
			{
				SalSqlHandle.DefaultErrorHandler = fehlerAnzeige;
			}
		}

		private static bool Starten(SalNumber nPar_Modul)
		{
			// The module number and the program directory, with a trailing separator, are stored
			// first; FirmaÖffnen falls back to that directory.
			Var.Statics.PRODUKT_Modul = nPar_Modul;
			Var.Statics.gsHeraVerzeichnis = MitTrenner(AppDomain.CurrentDomain.BaseDirectory);

			string datei = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, EinstellungsDatei);
			// IniAbschnitt returns null both for a missing file and for a file without
			// [Datenbank], so both lead to the "cannot be read" message.
			Dictionary<string, string> db = IniAbschnitt(datei, "Datenbank");
			Dictionary<string, string> mandant = IniAbschnitt(datei, "Mandant");
			if (db == null)
				return MessageStop(NLSStrReplaceX(NLSTranslate("Die Einstellungsdatei ##1 kann nicht gelesen werden."), datei)) != 0;
			string host, port, name, user, firma;
			db.TryGetValue("Host", out host);
			db.TryGetValue("Port", out port);
			db.TryGetValue("Name", out name);
			db.TryGetValue("User", out user);
			// A missing [Mandant] section or FirmRefID leaves firma null, and int.TryParse then
			// fails, which produces the FirmRefID message.
			if (mandant == null || !mandant.TryGetValue("FirmRefID", out firma))
				firma = null;
			// Host, Name and User are required, and Port is optional. The string built below
			// reads, for example, Host=h;Port=5432;Database=d;Username=u.
			if (string.IsNullOrEmpty(host) || string.IsNullOrEmpty(name) || string.IsNullOrEmpty(user))
				return MessageStop(NLSStrReplaceX(NLSTranslate("In ##1 fehlt im Abschnitt [Datenbank] Host, Name oder User."), datei)) != 0;
			int nFirma;
			if (!int.TryParse(firma, NumberStyles.Integer, CultureInfo.InvariantCulture, out nFirma))
				return MessageStop(NLSStrReplaceX(NLSTranslate("In ##1 fehlt im Abschnitt [Mandant] die Nummer des Mandanten (FirmRefID)."), datei)) != 0;

			StringBuilder cs = new StringBuilder();
			cs.Append("Host=").Append(host);
			if (!string.IsNullOrEmpty(port))
				cs.Append(";Port=").Append(port);
			cs.Append(";Database=").Append(name).Append(";Username=").Append(user);
			SqlDatabase.ConnectionString = cs.ToString();

			// die globalen Variablen der Module sind Bindevariablen jeder Anweisung
			SalSqlHandle.RegisterGlobals(typeof(Var.Statics));
			SalSqlHandle.RegisterGlobals(typeof(General.Var.Statics));

			// Set before any query because BenutzerAnmelden binds :gsFibuBenutzer.
			Var.Statics.gsFibuBenutzer = user;
			// New handles are created only when none exist, so handles left from earlier are
			// reused.
			if (Var.Statics.ghSqlGlobal == null || Var.Statics.ghSqlGlobal == SalSqlHandle.Null)
				Var.Statics.ghSqlGlobal = new SalSqlHandle();
			if (Var.Statics.ghSqlFind == null || Var.Statics.ghSqlFind == SalSqlHandle.Null)
				Var.Statics.ghSqlFind = new SalSqlHandle();
			// If ghSqlGlobal fails to connect, ghSqlFind is not tried, because || stops at the
			// first failure.
			if (!Var.Statics.ghSqlGlobal.Connect() || !Var.Statics.ghSqlFind.Connect())
			{
				// Picks the handle that failed: if ghSqlGlobal connected, the failure must be
				// ghSqlFind's.
				SalSqlHandle h = Var.Statics.ghSqlGlobal.IsConnected ? Var.Statics.ghSqlFind : Var.Statics.ghSqlGlobal;
				MessageStop(NLSStrReplaceX(NLSTranslate("Keine Verbindung zur Datenbank ##1 auf ##2 möglich:\r\n##3"), name + "~" + host + (string.IsNullOrEmpty(port) ? "" : ":" + port) + "~" + h.ErrorText));
				// Only ghSqlGlobal can be left connected here, since ghSqlFind either failed or
				// was never tried.
				if (Var.Statics.ghSqlGlobal.IsConnected)
					Var.Statics.ghSqlGlobal.Disconnect();
				return false;
			}

			// The mandant number must be set before FirmaÖffnen, whose query binds :gnFirmRefID.
			Var.Statics.gnFirmRefID = nFirma;
			Var.Statics.gsFirmRefID = nFirma.ToString(CultureInfo.InvariantCulture);
			// Rollback runs before the disconnects because GlobalSqlRollback does nothing on an
			// unconnected handle. It discards the fibu_benutzer changes if only BenutzerAnmelden
			// failed.
			if (!FirmaÖffnen() || !BenutzerAnmelden())
			{
				GlobalSqlRollback(Var.Statics.ghSqlGlobal);
				Var.Statics.ghSqlFind.Disconnect();
				Var.Statics.ghSqlGlobal.Disconnect();
				return false;
			}
			// Startup is one transaction on ghSqlGlobal. This commit makes the session row from
			// BenutzerAnmelden permanent, and its outcome is the result of Starten.
			return GlobalSqlCommit(Var.Statics.ghSqlGlobal);
		}

		/// <summary>
		/// Holds the fetch status and the INTO targets of the firm query that are not globals. An
		/// instance is handed to SqlContext around the query.
		/// </summary>
		private sealed class StartLocals
		{
			public SalString sName = "";
			public SalString sVerzeichnis = "";
			public SalNumber nFetch = 0;
		}

		private static bool FirmaÖffnen()
		{
			SalSqlHandle h = Var.Statics.ghSqlGlobal;
			StartLocals l = new StartLocals();
			using (new SqlContext(l))
			{
				// Reads one row joining fibu_firmendaten and fibu_firmenwerte for :gnFirmRefID.
				// COALESCE turns missing texts into '' and missing flags into 0, while the dates
				// may stay null and are filled in below.
				if (!h.PrepareAndExecute(
					"SELECT TRIM(COALESCE(fd.c_name1, '') || ' ' || COALESCE(fd.c_name2, '')), COALESCE(fd.c_waehrung, ''), COALESCE(fd.c_verzeichnis, ''),\r\n" +
					"\tfw.d_beginn, fw.d_euro, COALESCE(fw.si_abweich_gj, 0), fw.d_bebuchbar_von, fw.d_bebuchbar_bis,\r\n" +
					"\tfw.d_periode_von, fw.d_periode_bis, COALESCE(fw.si_perioden_bestimmt, 0), fw.d_letzter_abschluss,\r\n" +
					"\tCOALESCE(fw.si_kore, 0), fw.d_kore_start, COALESCE(fw.si_anbu, 0), fw.d_anbu_start, COALESCE(fw.si_opos_sonderstatus, 0)\r\n" +
					"FROM fibu_firmendaten fd, fibu_firmenwerte fw\r\n" +
					"WHERE fd.i_firm_refid = :gnFirmRefID\r\n" +
					"AND fw.i_firm_refid = fd.i_firm_refid\r\n" +
					"INTO :sName, :gsFirmaWährung, :sVerzeichnis,\r\n" +
					"\t:gdtFirmaStart, :gdtFirmaInEuro, :gbFirmaAbweichGeschäftsjahr, :gdtBebuchbarePeriodeVon, :gdtBebuchbarePeriodeBis,\r\n" +
					"\t:gdtFirmaAktuellePeriodeVon, :gdtFirmaAktuellePeriodeBis, :gbFirmaPeriodenBestimmt, :gdtFirmaLetzterAbschluß,\r\n" +
					"\t:gbFirmaMitKore, :gdtKore_Start, :gbFirmaMitAnbu, :gdtAnbu_Start, :gbOPosSonderstatus"))
				{
					MessageStop(NLSStrReplaceX(NLSTranslate("Die Daten des Mandanten ##1 können nicht gelesen werden:\r\n##2"), Var.Statics.gsFirmRefID + "~" + h.ErrorText));
					return false;
				}
				// A failed or empty fetch means no row for this number, which is reported as an
				// unknown mandant.
				if (!h.FetchNext(ref l.nFetch))
				{
					MessageStop(NLSStrReplaceX(NLSTranslate("Den Mandanten ##1 gibt es in der Datenbank nicht."), Var.Statics.gsFirmRefID));
					return false;
				}
			}
			Var.Statics.gsFirmaMandantenname = l.sName;
			// A null directory falls back to the program directory.
			Var.Statics.gsFirmaVerzeichnis = l.sVerzeichnis.IsNull ? Var.Statics.gsHeraVerzeichnis : MitTrenner(l.sVerzeichnis);
			// A PelsaLin folder under the user's temp path is created, if it does not already
			// exist, to serve as the error directory.
			Var.Statics.gsFehlerVerzeichnis = MitTrenner(Path.Combine(Path.GetTempPath(), "PelsaLin"));
			Directory.CreateDirectory(Var.Statics.gsFehlerVerzeichnis);

			// ein Mandant, der in Euro bucht, tut das von Beginn an
			if (Var.Statics.gdtFirmaInEuro.IsNull && Var.Statics.gsFirmaWährung == "EUR")
				Var.Statics.gdtFirmaInEuro = Var.Statics.gdtFirmaStart;
			// ohne eigene Periode gilt der laufende Monat
			if (Var.Statics.gdtFirmaAktuellePeriodeVon.IsNull)
				Var.Statics.gdtFirmaAktuellePeriodeVon = SalDateTime.Current.Value.Date.AddDays(1 - SalDateTime.Current.Value.Day);
			// The end of the month that the period starts in, so a default period covers exactly
			// the current month.
			if (Var.Statics.gdtFirmaAktuellePeriodeBis.IsNull)
				Var.Statics.gdtFirmaAktuellePeriodeBis = DateMonthEnd(Var.Statics.gdtFirmaAktuellePeriodeVon);
			// This depends on gbFirmaAbweichGeschäftsjahr, which the query above filled. For
			// example, with a start month of 7 and a period starting in month 3 of year Y, the
			// fiscal year starts on day 1 of month 7 of Y-1.
			Var.Statics.gdtGeschäftsjahresbeginn = GlobalGetJahresbeginn(GlobalErmJahr(Var.Statics.gdtFirmaAktuellePeriodeVon));
			// ohne eigene Buchungsperioden ist das Geschäftsjahr der laufenden Periode offen
			if (Var.Statics.gdtBebuchbarePeriodeVon.IsNull)
				Var.Statics.gdtBebuchbarePeriodeVon = Var.Statics.gdtFirmaStart > Var.Statics.gdtGeschäftsjahresbeginn ? Var.Statics.gdtFirmaStart : Var.Statics.gdtGeschäftsjahresbeginn;
			// The last day of the fiscal year's twelfth month. With a start in month 7 of Y,
			// adding 11 months reaches month 6 of Y+1, which ends on day 30.
			if (Var.Statics.gdtBebuchbarePeriodeBis.IsNull)
				Var.Statics.gdtBebuchbarePeriodeBis = DateMonthEnd(DateAddMonths(Var.Statics.gdtGeschäftsjahresbeginn, 11));

			// Runs only after all firm dates are set; on failure, the handle's error text is
			// shown.
			if (!Var.Statics.GlobalMandant.Init(h, SalNumber.Null, SalString.Null, SalNumber.Null, SalNumber.Null))
			{
				MessageStop(NLSStrReplaceX(NLSTranslate("Die Mandantenstruktur des Mandanten ##1 kann nicht gelesen werden:\r\n##2"), Var.Statics.gsFirmRefID + "~" + h.ErrorText));
				return false;
			}
			// Both lists must load; if the first fails, the second is not tried.
			if (!Var.Statics.gListBuchungskreisAll.Laden(h) || !Var.Statics.gListAuswertungskreis.Laden(h))
			{
				MessageStop(NLSStrReplaceX(NLSTranslate("Die Buchungs- und Auswertungskreise des Mandanten ##1 können nicht gelesen werden:\r\n##2"), Var.Statics.gsFirmRefID + "~" + h.ErrorText));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Targets for the rights query, starting at 0, plus the fetch status.
		/// </summary>
		private sealed class AnmeldungLocals
		{
			public SalNumber nCifRechte = 0;
			public SalNumber nKoreRechte = 0;
			public SalNumber nFetch = 0;
		}

		// fibu_benutzer: eine Zeile je laufendem Programm, geschlüsselt nach seiner Datenbanksitzung
		private static bool BenutzerAnmelden()
		{
			SalSqlHandle h = Var.Statics.ghSqlGlobal;
			AnmeldungLocals l = new AnmeldungLocals();
			using (new SqlContext(l))
			{
				// Looks up the rights by the database user name from Chefinfo.ini.
				if (!h.PrepareAndExecute(
					"SELECT COALESCE(i_cif_rechte, 0), COALESCE(i_kore_rechte, 0)\r\n" +
					"FROM fibu_benutzerrechte\r\n" +
					"WHERE c_name = :gsFibuBenutzer\r\n" +
					"INTO :nCifRechte, :nKoreRechte"))
				{
					MessageStop(NLSStrReplaceX(NLSTranslate("Die Rechte des Benutzers ##1 können nicht gelesen werden:\r\n##2"), Var.Statics.gsFibuBenutzer + "~" + h.ErrorText));
					return false;
				}
				// With no rights row, gnCifRechte and gnKoreRechte keep whatever values they had
				// before.
				if (h.FetchNext(ref l.nFetch))
				{
					Var.Statics.gnCifRechte = l.nCifRechte;
					Var.Statics.gnKoreRechte = l.nKoreRechte;
				}
				// The delete removes rows whose session is no longer listed in pg_stat_activity,
				// and any row of this very session, so a repeated start leaves one row. Both
				// statements stay uncommitted until Starten commits.
				if (!h.PrepareAndExecute("DELETE FROM fibu_benutzer WHERE i_sitzung NOT IN (SELECT pid FROM pg_stat_activity) OR i_sitzung = pg_backend_pid()")
					|| !h.PrepareAndExecute(
						"INSERT INTO fibu_benutzer (c_name, i_firm_refid, i_sitzung, dt_anmeldung, dt_aktiv)\r\n" +
						"VALUES (:gsFibuBenutzer, :gnFirmRefID, pg_backend_pid(), CURRENT_TIMESTAMP, CURRENT_TIMESTAMP)"))
				{
					MessageStop(NLSStrReplaceX(NLSTranslate("Der Benutzer ##1 kann nicht angemeldet werden:\r\n##2"), Var.Statics.gsFibuBenutzer + "~" + h.ErrorText));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Does nothing and reports success when startup never connected.
		/// </summary>
		public static SalBoolean GlobalSchließeApplikation()
		{
			SalSqlHandle h = Var.Statics.ghSqlGlobal;
			if (h == null || !h.IsConnected)
				return true;
			// The row is deleted before the disconnect because pg_backend_pid() identifies it only
			// while this connection lives. The cursors are closed even when the delete or commit
			// fails.
			bool ok = h.PrepareAndExecute("DELETE FROM fibu_benutzer WHERE i_sitzung = pg_backend_pid()") && h.Commit();
			if (hSqlIntern.IsConnected)
				hSqlIntern.Disconnect();
			if (Var.Statics.ghSqlFind != null && Var.Statics.ghSqlFind.IsConnected)
				Var.Statics.ghSqlFind.Disconnect();
			h.Disconnect();
			return ok;
		}

		// die Module sind in das Programm gebaut: ihre Version ist die des Programms
		public static SalBoolean GlobalCheckModulversion(SalNumber nModul, SalNumber nVersion)
		{
			if (nVersion.IsNull || ProgrammVersion >= nVersion)
				return true;
			MessageStop(NLSStrReplaceX(NLSTranslate("Das Programm benötigt Modul ##1 in Version ##2 oder höher; vorhanden ist Version ##3."),
				nModul.ToString(0) + "~" + VersionText(nVersion) + "~" + VersionText(ProgrammVersion)));
			return false;
		}

		private static string VersionText(SalNumber n)
		{
			// Splits the integer into four two-digit groups, except the leading one: 8010200 gives
			// 8, 801 % 100 = 1, 80102 % 100 = 2 and 0, written as 8.01.02.00.
			long v = (long)n;
			return string.Format(CultureInfo.InvariantCulture, "{0}.{1:00}.{2:00}.{3:00}", v / 1000000, v / 10000 % 100, v / 100 % 100, v % 100);
		}

		/// <summary>
		/// Always succeeds; there is no customizing step.
		/// </summary>
		public static SalBoolean Customizer_Init()
		{
			return true;
		}

		/// <summary>
		/// A null array contains no switch.
		/// </summary>
		public static bool IsJumpListAction(string[] args)
		{
			if (args == null)
				return false;
			foreach (string a in args)
				if (IstJumpListArgument(a))
					return true;
			return false;
		}

		public static string[] RemoveJumpListActionArgs(string[] args)
		{
			// A null array becomes an empty one; all other arguments keep their order.
			if (args == null)
				return new string[0];
			List<string> rest = new List<string>();
			foreach (string a in args)
				if (!IstJumpListArgument(a))
					rest.Add(a);
			return rest.ToArray();
		}

		private static bool IstJumpListArgument(string a)
		{
			if (string.IsNullOrEmpty(a))
				return false;
			// The leading "-" is rewritten to "/". So "-jumplist:x" matches, while "/JumpListX"
			// does not, because only an exact match or a ":" suffix counts.
			string s = a.Length > 0 && a[0] == '-' ? "/" + a.Substring(1) : a;
			return s.Equals(JumpListSchalter, StringComparison.OrdinalIgnoreCase)
				|| s.StartsWith(JumpListSchalter + ":", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Returns null when the file is missing or the section never occurs, and an empty
		/// dictionary when the section exists but has no keys. Repeated sections merge, with later
		/// keys overwriting earlier ones. Keys are case-insensitive, lines before any section are
		/// ignored, and only the first "=" splits, so values may contain "=".
		/// </summary>
		private static Dictionary<string, string> IniAbschnitt(string datei, string abschnitt)
		{
			if (!File.Exists(datei))
				return null;
			Dictionary<string, string> werte = null;
			bool drin = false;
			foreach (string zeile in File.ReadAllLines(datei))
			{
				string z = zeile.Trim();
				if (z.Length == 0 || z[0] == ';' || z[0] == '#')
					continue;
				if (z[0] == '[' && z.EndsWith("]"))
				{
					drin = string.Equals(z.Substring(1, z.Length - 2).Trim(), abschnitt, StringComparison.OrdinalIgnoreCase);
					if (drin && werte == null)
						werte = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					continue;
				}
				int gleich = z.IndexOf('=');
				if (drin && gleich > 0)
					werte[z.Substring(0, gleich).Trim()] = z.Substring(gleich + 1).Trim();
			}
			return werte;
		}

		/// <summary>
		/// Appends the directory separator only when it is not already there.
		/// </summary>
		private static string MitTrenner(string ordner)
		{
			return ordner.EndsWith(Path.DirectorySeparatorChar.ToString()) ? ordner : ordner + Path.DirectorySeparatorChar;
		}
		#endregion

		#region SQL
		/// <summary>
		/// Clears both lists before a series of SqlBuild calls appends to them.
		/// </summary>
		public static SalBoolean SqlStart()
		{
			Var.Statics.gsSqlColumns = "";
			Var.Statics.gsSqlIntoVars = "";
			return true;
		}

		// nArt wie PM_Sql: 1 SELECT, 2 INSERT, 4 UPDATE
		public static SalBoolean SqlBuild(SalNumber nArt, SalWindowHandle hCol, SalString sDbSpalte)
		{
			// The bind variable is the control's name, so an unnamed control, a missing control or
			// a null column is refused and changes nothing.
			Control c = hCol.Window;
			if (c == null || string.IsNullOrEmpty(c.Name) || sDbSpalte.IsNull)
				return false;
			string bind = ":" + c.Name;
			// Types 1 and 2 extend the column and INTO lists in step. Type 4 adds "c_name =
			// :dfName" pairs for a SET clause. Any other type returns false.
			switch ((int)nArt)
			{
				case 1:
				case 2:
					Var.Statics.gsSqlColumns = Liste(Var.Statics.gsSqlColumns, sDbSpalte);
					Var.Statics.gsSqlIntoVars = Liste(Var.Statics.gsSqlIntoVars, bind);
					return true;
				case 4:
					Var.Statics.gsSqlColumns = Liste(Var.Statics.gsSqlColumns, sDbSpalte + " = " + bind);
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// The first entry stands alone; later ones follow after ", ".
		/// </summary>
		private static SalString Liste(SalString liste, string eintrag)
		{
			return liste.IsNull ? (SalString)eintrag : liste + ", " + eintrag;
		}

		/// <summary>
		/// Wraps the bind text in a cast: ":nWert" becomes "CAST(:nWert AS INTEGER)".
		/// </summary>
		public static SalString SqlConvertToInteger(SalString sBind)
		{
			return "CAST(" + sBind + " AS INTEGER)";
		}

		// PostgreSQL braucht keine Tabellenhinweise
		public static SalString SqlTableHint()
		{
			return "";
		}

		// liefert FALSE, damit der gescheiterte Aufruf gescheitert bleibt
		public static SalBoolean SqlCheckError(SalSqlHandle hSql, SalWindowHandle hWnd, SalString sSql, SalNumber nArt)
		{
			// nArt 2 adds the table-saving line first. Then comes the handle's error number and
			// text, or a general line when the handle has no error number. The statement is taken
			// from sSql, or else from the handle's last statement.
			StringBuilder text = new StringBuilder();
			if (nArt == 2)
				text.Append(NLSTranslate("Die Zeilen der Tabelle können nicht gespeichert werden.")).Append("\r\n");
			if (hSql != null && hSql.ErrorNumber != 0)
				text.Append(NLSStrReplaceX(NLSTranslate("Datenbankfehler ##1:\r\n##2"), hSql.ErrorNumber.ToString(CultureInfo.InvariantCulture) + "~" + hSql.ErrorText));
			else
				text.Append(NLSTranslate("Bei der Ausführung der SQL-Anweisung ist ein Fehler aufgetreten."));
			string anweisung = !sSql.IsNull ? sSql.Value : hSql != null ? hSql.LastStatement : "";
			if (!string.IsNullOrEmpty(anweisung))
				text.Append("\r\n\r\n").Append(anweisung);
			Sal.MessageBox(text.ToString(), NLSTranslate("Datenbankfehler"), Sys.MB_Ok | Sys.MB_IconStop);
			return false;
		}

		public static SalBoolean SqlCursorIsValid(SalSqlHandle hSql)
		{
			// Any connected handle counts as valid; no open result set is needed.
			return hSql != null && hSql.IsConnected;
		}

		// Ergebnismengen überstehen hier jedes Commit (sie werden beim Ausführen gelesen); nOption ändert unter PostgreSQL nichts
		public static SalBoolean SqlConnectAndPreserve(ref SalSqlHandle hSql, SalNumber nOption)
		{
			// A missing handle is created before connecting, and the caller receives it through
			// ref.
			if (hSql == null || hSql == SalSqlHandle.Null)
				hSql = new SalSqlHandle();
			return hSql.Connect();
		}

		public static SalSqlHandle SQLNULL()
		{
			return SalSqlHandle.Null;
		}

		public static SalBoolean GlobalSqlCommit(SalSqlHandle hSql, WhenSqlErrorHandler handler = null)
		{
			// An unconnected handle is not committed and yields false; the optional handler is
			// passed through to Commit.
			if (hSql == null || !hSql.IsConnected)
				return false;
			return hSql.Commit(handler);
		}

		public static SalBoolean GlobalSqlRollback(SalSqlHandle hSql)
		{
			// Like GlobalSqlCommit, this yields false without a call on an unconnected handle.
			if (hSql == null || !hSql.IsConnected)
				return false;
			return hSql.Rollback();
		}

		/// <summary>
		/// The result tells whether the lookup ran cleanly, while bGefunden tells whether a row
		/// came back. The shared internal cursor runs the statement, replacing any result that
		/// cursor held.
		/// </summary>
		public static SalBoolean SqlFind(SalString sSql, ref SalNumber bGefunden)
		{
			bGefunden = 0;
			SalSqlHandle h = InternerCursor();
			if (h == null || !h.PrepareAndExecute(sSql))
				return false;
			SalNumber nFetch = 0;
			if (h.FetchNext(ref nFetch))
			{
				bGefunden = 1;
				return true;
			}
			// No rows leaves bGefunden at 0 but still returns true, because FETCH_EOF is a normal
			// end; any other fetch status returns false.
			return nFetch == Sys.FETCH_EOF;
		}

		public static SalBoolean ExistsDatabaseTableRows(SalString sTabelle, SalString sWhere)
		{
			SalSqlHandle h = InternerCursor();
			if (h == null)
				return false;
			// Builds "SELECT 1 FROM t WHERE ... LIMIT 1" and drops WHERE for a blank condition.
			// Both a failed statement and an empty table give false.
			string sql = "SELECT 1 FROM " + sTabelle + (sWhere.Value.Trim().Length == 0 ? "" : "\r\nWHERE " + sWhere) + "\r\nLIMIT 1";
			return h.PrepareAndExecute(sql) && h.FetchNext() == Sys.FETCH_Ok;
		}

		/// <summary>
		/// The cursor is created once and connected on demand; a failed connect gives null, so
		/// callers must check.
		/// </summary>
		private static SalSqlHandle InternerCursor()
		{
			if (hSqlIntern == SalSqlHandle.Null)
				hSqlIntern = new SalSqlHandle();
			return hSqlIntern.IsConnected || hSqlIntern.Connect() ? hSqlIntern : null;
		}

		// "1000;1200-1299 1300" (Trenner ";", "," oder Leerzeichen) wird zu "AND (col = 1000 OR col BETWEEN 1200 AND 1299 ...)"
		public static SalString SqlTranslateListX(SalString sSpalte, SalString sListe)
		{
			List<string> bedingungen = new List<string>();
			foreach (string teil in sListe.Value.Split(new[] { ';', ',', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				// The search for "-" starts at index 1, so a leading minus is not taken as a range
				// separator. "1200-1299" becomes a BETWEEN, while "10-" has its dash at the end
				// and becomes "col = 10".
				int strich = teil.IndexOf('-', 1);
				if (strich > 0 && strich < teil.Length - 1)
					bedingungen.Add(sSpalte + " BETWEEN " + ListenWert(teil.Substring(0, strich)) + " AND " + ListenWert(teil.Substring(strich + 1)));
				else
					bedingungen.Add(sSpalte + " = " + ListenWert(teil.Trim('-')));
			}
			// An empty or blank list adds no condition, leaving the caller's query unchanged.
			if (bedingungen.Count == 0)
				return "";
			return "\r\nAND (" + string.Join(" OR ", bedingungen) + ")";
		}

		/// <summary>
		/// Numbers are written in invariant form without quotes, so "1200.50" stays 1200.50.
		/// Anything else is quoted with its quotes doubled, so O'Neil becomes 'O''Neil'.
		/// </summary>
		private static string ListenWert(string s)
		{
			decimal d;
			if (decimal.TryParse(s.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out d))
				return d.ToString(CultureInfo.InvariantCulture);
			return "'" + SqlFormatString(s.Trim()) + "'";
		}

		public static SalString SqlFormatString(SalString s)
		{
			// Doubles each single quote but adds no surrounding quotes; SqlFormatNullString and
			// ListenWert supply them.
			return s.Value.Replace("'", "''");
		}

		public static SalString SqlFormatNullString(SalString s)
		{
			return s.IsNull ? "NULL" : "'" + SqlFormatString(s) + "'";
		}

		public static SalString SqlFormatNumber(SalNumber n, SalNumber nStellen)
		{
			if (n.IsNull)
				return "NULL";
			// The digit count is held between 0 and 28, decimal's largest scale, and a null count
			// means 0. Halves round away from zero: 2.345 with 2 digits gives 2.35, and -2.5 with
			// 0 digits gives -3.
			int stellen = nStellen.IsNull ? 0 : Math.Max(0, Math.Min(28, (int)nStellen));
			return Math.Round(n.Value, stellen, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);
		}

		public static SalString SqlFormatInteger(SalNumber n)
		{
			return SqlFormatNumber(n, 0);
		}

		public static SalString SqlFormatDate(SalDateTime dt)
		{
			// Writes a typed ISO literal, or the keyword NULL. SqlFormatDateANSI below gives the
			// bare date text and an empty string for null.
			return dt.IsNull ? "NULL" : "DATE '" + dt.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
		}

		public static SalString SqlFormatDateTime(SalDateTime dt)
		{
			return dt.IsNull ? "NULL" : "TIMESTAMP '" + dt.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
		}

		public static SalString SqlFormatDateANSI(SalDateTime dt)
		{
			return dt.IsNull ? "" : dt.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}
		#endregion

		#region Texte und Werte
		public static SalString StringIFF(bool bBedingung, SalString sWahr, SalString sFalsch) => bBedingung ? sWahr : sFalsch;

		public static SalNumber NumberIFF(bool bBedingung, SalNumber nWahr, SalNumber nFalsch) => bBedingung ? nWahr : nFalsch;

		public static SalNumber CreateValue(SalNumber n) => n;

		public static string StrReplace(string s, string[] suchen, string ersatz)
		{
			// A null text gives "", and a null replacement removes the matches. Search strings
			// apply in order, so later ones also see text produced by earlier replacements; empty
			// ones are skipped.
			if (s == null)
				return "";
			foreach (string x in suchen)
				if (!string.IsNullOrEmpty(x))
					s = s.Replace(x, ersatz ?? "");
			return s;
		}

		public static SalString StrPrepareButtonTextToCompare(SalString s)
		{
			// Drops every "&" mnemonic marker, trims and lowercases, so "&Speichern " and
			// "speichern" compare equal.
			return s.Value.Replace("&", "").Trim().ToLower(CultureInfo.CurrentCulture);
		}

		public static SalString StrGetItemNameX(SalWindowHandle hWnd)
		{
			// A handle without a control gives an empty name rather than null.
			Control c = hWnd.Window;
			return c == null ? "" : c.Name ?? "";
		}

		public static SalString GlobalWindowTextX(SalWindowHandle hWnd)
		{
			Control c = hWnd.Window;
			return c == null ? "" : c.Text ?? "";
		}

		public static SalWindowHandle GlobalWindowHandle(SalWindowHandle hWnd) => hWnd;

		public static SalString StrFormatBetweenX(SalString sPrefix, SalString sVon, SalString sBis, bool bKurz)
		{
			// With kurz, "1 - 5"; otherwise "vom 1 bis 5". Only a start gives "ab 1", and only an
			// end gives "bis 5". A prefix is put in front with a space, or returned alone when
			// neither bound is set.
			string bereich;
			if (!sVon.IsNull && !sBis.IsNull)
				bereich = bKurz ? sVon + " - " + sBis : NLSTranslate("vom") + " " + sVon + " " + NLSTranslate("bis") + " " + sBis;
			else if (!sVon.IsNull)
				bereich = NLSTranslate("ab") + " " + sVon;
			else if (!sBis.IsNull)
				bereich = NLSTranslate("bis") + " " + sBis;
			else
				bereich = "";
			if (sPrefix.IsNull)
				return bereich;
			return bereich.Length == 0 ? sPrefix : sPrefix + " " + bereich;
		}

		public static SalNumber StrInsertAtCursorPos(SalWindowHandle hWnd, SalString sText)
		{
			Control c = hWnd.Window;
			TextBoxBase feld = c as TextBoxBase;
			// For a table column, the text goes into the grid's text editor only when that editor
			// is active on a cell of this column. Otherwise it is appended to the column's text,
			// and the new text length is returned.
			if (c is SalTableColumn spalte)
			{
				SalTableWindowBase tabelle = SalTableWindowBase.FromWindow(spalte);
				if (tabelle == null)
					return -1;
				SalNumber zeile = 0;
				SalWindowHandle fokus = SalWindowHandle.Null;
				DataGridView grid = null;
				// If the table holds several grids, the last one found is used.
				foreach (Control k in tabelle.Controls)
					if (k is DataGridView g)
						grid = g;
				if (grid != null && grid.EditingControl is TextBoxBase editor && tabelle.QueryFocusCell(ref zeile, ref fokus) && fokus.Window == spalte)
					feld = editor;
				else
				{
					string alt = spalte.Text;
					spalte.Text = alt + sText.Value;
					return alt.Length + sText.Value.Length;
				}
			}
			// Neither a text box nor a usable column gives -1.
			if (feld == null)
				return -1;
			int pos = feld.SelectionStart;
			string t = feld.Text ?? "";
			// A caret position outside the text is treated as the end.
			if (pos < 0 || pos > t.Length)
				pos = t.Length;
			string neu = sText.Value;
			// The selection is replaced. For example, in "abcd" with the caret at 2, a selection
			// of 1 and the insert "XY", the text becomes "abXYd", and 4, the new caret position,
			// is returned.
			int ende = Math.Min(t.Length, pos + feld.SelectionLength);
			feld.Text = t.Substring(0, pos) + neu + t.Substring(ende);
			feld.SelectionStart = pos + neu.Length;
			feld.SelectionLength = 0;
			feld.Modified = true;
			return pos + neu.Length;
		}
		#endregion

		#region Fenster
		public static SalBoolean ZeigeFenster(SalWindowHandle hWnd, SalWindowHandle hWndFokus)
		{
			Control c = hWnd.Window;
			if (c == null)
				return false;
			// The control's own form is brought up: restored from minimized, shown, raised and
			// activated. A control with no form is only shown and raised.
			Form f = c as Form ?? c.FindForm();
			if (f != null)
			{
				if (f.WindowState == FormWindowState.Minimized)
					f.WindowState = FormWindowState.Normal;
				if (!f.Visible)
					f.Show();
				f.BringToFront();
				f.Activate();
			}
			else
			{
				c.Show();
				c.BringToFront();
			}
			Control fokus = hWndFokus.Window;
			// Focus moves only to a control that can take it; the result is still true.
			if (fokus != null && fokus.CanFocus)
				fokus.Focus();
			return true;
		}

		public static SalString GlobalGetIniSection()
		{
			Assembly a = Assembly.GetEntryAssembly();
			// The entry assembly's name, or the product name when there is no entry assembly.
			return a != null ? a.GetName().Name : Var.Statics.PRODUKT_Name.Value;
		}

		public static SalNumber ListGetSelectedValue(SalWindowHandle hWnd)
		{
			// Controls that do not implement IListValue give a null number.
			IListValue liste = hWnd.Window as IListValue;
			return liste != null ? liste.GetSelectedValue() : SalNumber.Null;
		}

		public static SalBoolean TableRowSetBackColor(SalWindowHandle hTbl, SalNumber nZeile)
		{
			SalTableWindowBase t = SalTableWindowBase.FromWindow(hTbl.Window);
			if (t == null || nZeile.IsNull || nZeile < 0)
				return false;
			DataGridView grid = null;
			foreach (Control k in t.Controls)
				if (k is DataGridView g)
					grid = g;
			// The row index is 0-based into the grid. Even rows get the default colour, and odd
			// rows get the colour named ZeileAlternierend, or the given fallback value when none
			// is set.
			int zeile = (int)nZeile;
			if (grid == null || zeile >= grid.RowCount)
				return false;
			grid.Rows[zeile].DefaultCellStyle.BackColor = zeile % 2 == 0
				? Color.Empty
				: SalWindowDefaults.ToColor(Var.Statics.GlobalFarbe.Farbe("ZeileAlternierend", 0xF0F0F0));
			return true;
		}

		public static SalBoolean FileExists(SalString sDatei)
		{
			return !sDatei.IsNull && File.Exists(sDatei);
		}
		#endregion

		#region Datum und Geschäftsjahr
		public static SalDateTime DateMonthEnd(SalDateTime dt)
		{
			if (dt.IsNull)
				return SalDateTime.Null;
			DateTime d = dt.Value;
			// The time part is dropped. For example, day 10 of a 28-day month gives day 28.
			return new DateTime(d.Year, d.Month, DateTime.DaysInMonth(d.Year, d.Month));
		}

		public static SalDateTime DateAddMonths(SalDateTime dt, SalNumber nMonate)
		{
			if (dt.IsNull || nMonate.IsNull)
				return SalDateTime.Null;
			// DateTime.AddMonths keeps the day where possible and otherwise moves it to the last
			// day: day 31 plus one month into a 30-day month gives day 30.
			return dt.Value.AddMonths((int)nMonate);
		}

		public static SalDateTime DateNextMonth(SalDateTime dt) => DateAddMonths(dt, 1);

		public static SalDateTime DatePrevMonth(SalDateTime dt) => DateAddMonths(dt, -1);

		// nach ISO 8601: die Woche beginnt am Montag, Woche 1 enthält den ersten Donnerstag
		public static SalNumber DateKalenderwoche(SalDateTime dt)
		{
			if (dt.IsNull)
				return SalNumber.Null;
			DateTime d = dt.Value.Date;
			int wochentag = ((int)d.DayOfWeek + 6) % 7; // Montag 0
			// Moves to the Thursday of the same Monday-based week; a Sunday (wochentag 6) goes
			// back 3 days. If the first day of a year is a Friday, that Thursday is day 365 of the
			// previous year, giving week 364 / 7 + 1 = 53.
			DateTime donnerstag = d.AddDays(3 - wochentag);
			return (donnerstag.DayOfYear - 1) / 7 + 1;
		}

		public static int Jahresbeginnmonat()
		{
			SalNumber m = Var.Statics.gbFirmaAbweichGeschäftsjahr;
			// A null value, or one outside 1 to 12, means the fiscal year starts in January.
			return m.IsNull || m < 1 || m > 12 ? 1 : (int)m;
		}

		// das Geschäftsjahr heißt nach dem Kalenderjahr, in dem es beginnt
		public static SalNumber GlobalErmJahr(SalDateTime dt)
		{
			if (dt.IsNull)
				return SalNumber.Null;
			DateTime d = dt.Value;
			// With a start month of 7, a date in month 3 of Y belongs to fiscal year Y-1, while
			// one in month 7 belongs to Y.
			return d.Month >= Jahresbeginnmonat() ? d.Year : d.Year - 1;
		}

		public static SalNumber GlobalErmKalenderjahr(SalNumber nJahr, SalNumber nPeriode)
		{
			if (nJahr.IsNull || nPeriode.IsNull)
				return SalNumber.Null;
			// Counts the months from January of nJahr to the period's month. With a start month of
			// 7, period 6 gives 11 and stays in year nJahr, while period 7 gives 12 and moves into
			// nJahr + 1.
			int monate = Jahresbeginnmonat() - 1 + (int)nPeriode - 1;
			return nJahr + monate / 12;
		}

		public static SalDateTime GlobalGetJahresbeginn(SalNumber nJahr)
		{
			if (nJahr.IsNull)
				return SalDateTime.Null;
			// The first day of the start month in the named year.
			return new DateTime((int)nJahr, Jahresbeginnmonat(), 1);
		}
		#endregion

		#region Euro
		// feste Umrechnungskurse der Währungen des EWS (1 EUR = Kurs)
		private static readonly Dictionary<string, decimal> euroKurse = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase)
		{
			{ "ATS", 13.7603m }, { "BEF", 40.3399m }, { "DEM", 1.95583m }, { "ESP", 166.386m }, { "FIM", 5.94573m },
			{ "FRF", 6.55957m }, { "IEP", 0.787564m }, { "ITL", 1936.27m }, { "LUF", 40.3399m }, { "NLG", 2.20371m },
			{ "PTE", 200.482m }, { "GRD", 340.750m }, { "SIT", 239.640m }, { "CYP", 0.585274m }, { "MTL", 0.429300m },
			{ "SKK", 30.1260m }, { "EEK", 15.6466m }, { "LVL", 0.702804m }, { "LTL", 3.45280m }, { "HRK", 7.53450m },
		};

		public static SalBoolean GlobalFirmaIsEWSTeilnehmer()
		{
			string w = Var.Statics.gsFirmaWährung;
			// True for EUR or any currency in the rate table; a null currency is looked up as ""
			// and so gives false.
			return string.Equals(w, "EUR", StringComparison.OrdinalIgnoreCase) || euroKurse.ContainsKey(w ?? "");
		}

		/// <summary>
		/// Converts an own-currency amount to euro by dividing by the rate. With nKurs 2 and 2
		/// digits, 100 becomes 50. If no rate is found, nFehler is set to 1, 0 is returned and
		/// nEuro is left as it was.
		/// </summary>
		public static SalNumber EuroEigenBetrag(SalString sWährung, SalDateTime dtEuroStart, SalNumber nKurs, SalNumber nStellen, ref SalNumber nFehler, SalNumber nEigen, ref SalNumber nEuro)
		{
			decimal kurs;
			if (!EuroKurs(sWährung, nKurs, out kurs))
			{
				nFehler = 1;
				return 0;
			}
			nFehler = 0;
			nEuro = nEigen.IsNull ? SalNumber.Null : new SalNumber(Math.Round(nEigen.Value / kurs, Stellen(nStellen), MidpointRounding.AwayFromZero));
			return 1;
		}

		/// <summary>
		/// The reverse of EuroEigenBetrag: the euro amount is multiplied by the rate and rounded
		/// half away from zero.
		/// </summary>
		public static SalNumber EuroBetrag(SalString sWährung, SalDateTime dtEuroStart, SalNumber nKurs, SalNumber nStellen, ref SalNumber nFehler, ref SalNumber nEigen, SalNumber nEuro)
		{
			decimal kurs;
			if (!EuroKurs(sWährung, nKurs, out kurs))
			{
				nFehler = 1;
				return 0;
			}
			nFehler = 0;
			nEigen = nEuro.IsNull ? SalNumber.Null : new SalNumber(Math.Round(nEuro.Value * kurs, Stellen(nStellen), MidpointRounding.AwayFromZero));
			return 1;
		}

		private static bool EuroKurs(SalString sWährung, SalNumber nKurs, out decimal kurs)
		{
			// An explicit, non-zero rate wins. A negative one fails rather than falling back to
			// the table. EUR gives 1, and otherwise the table decides, ignoring case.
			if (!nKurs.IsNull && nKurs != 0)
			{
				kurs = nKurs.Value;
				return kurs > 0;
			}
			if (string.Equals(sWährung, "EUR", StringComparison.OrdinalIgnoreCase))
			{
				kurs = 1m;
				return true;
			}
			return euroKurse.TryGetValue(sWährung.Value, out kurs);
		}

		/// <summary>
		/// A null or non-positive digit count means 2, so 0 digits cannot be requested; the upper
		/// limit is 28.
		/// </summary>
		private static int Stellen(SalNumber n) => n.IsNull || n <= 0 ? 2 : Math.Min(28, (int)n);
		#endregion

		#region Profil
		public static SalBoolean ProfileReadString(SalString sAbschnitt, SalString sEintrag, SalString sStandard, ref SalString sWert, SalString sDatei, bool bGlobal)
		{
			// Returns true only when the profile holds the entry; otherwise sWert receives the
			// default.
			string w = fcGlobal_Profil.Öffnen(sDatei, bGlobal).Lesen(sAbschnitt, sEintrag);
			sWert = w ?? sStandard.Value;
			return w != null;
		}

		public static SalBoolean ProfileWriteString(SalString sAbschnitt, SalString sEintrag, SalString sWert, SalString sDatei, bool bGlobal)
		{
			return fcGlobal_Profil.Öffnen(sDatei, bGlobal).Schreiben(sAbschnitt, sEintrag, sWert.Value);
		}

		public static SalNumber ProfileReadNumber(SalString sAbschnitt, SalString sEintrag, SalNumber nStandard)
		{
			string w = fcGlobal_Profil.Öffnen(null, false).Lesen(sAbschnitt, sEintrag);
			decimal d;
			// A missing entry, or one that does not parse in invariant form, gives the default.
			return w != null && decimal.TryParse(w, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? new SalNumber(d) : nStandard;
		}

		public static SalBoolean ProfileWriteNumber(SalString sAbschnitt, SalString sEintrag, SalNumber nWert)
		{
			return fcGlobal_Profil.Öffnen(null, false).Schreiben(sAbschnitt, sEintrag, Zahl(nWert));
		}

		public static SalBoolean ProfileRead3Numbers(SalString sAbschnitt, SalString sEintrag, ref SalNumber n1, ref SalNumber n2, ref SalNumber n3)
		{
			SalNumber[] werte;
			// The value must have exactly three comma-separated parts, and empty parts become
			// null. On failure, n1 to n3 keep their values.
			if (!Zahlen(fcGlobal_Profil.Öffnen(null, false).Lesen(sAbschnitt, sEintrag), 3, out werte))
				return false;
			n1 = werte[0];
			n2 = werte[1];
			n3 = werte[2];
			return true;
		}

		public static SalBoolean ProfileWrite3Numbers(SalString sAbschnitt, SalString sEintrag, SalNumber n1, SalNumber n2, SalNumber n3)
		{
			return fcGlobal_Profil.Öffnen(null, false).Schreiben(sAbschnitt, sEintrag, Zahl(n1) + "," + Zahl(n2) + "," + Zahl(n3));
		}

		public static SalBoolean ProfileSpeichereAussehen(SalString sAbschnitt, SalString sEintrag, SalWindowHandle hWnd, SalNumber nZustand)
		{
			Control c = hWnd.Window;
			if (c == null)
				return false;
			Form f = c as Form;
			// A minimized or maximized form stores its restore bounds, so reading the entry back
			// yields a normal-sized window. The value is "x,y,w,h,zustand", for example
			// "10,20,800,600,3", under the entry name plus "_Aussehen".
			Rectangle r = f != null && f.WindowState != FormWindowState.Normal ? f.RestoreBounds : c.Bounds;
			string wert = string.Join(",", new[] { r.X, r.Y, r.Width, r.Height }) + "," + Zahl(nZustand);
			return fcGlobal_Profil.Öffnen(null, false).Schreiben(sAbschnitt, sEintrag + "_Aussehen", wert);
		}

		public static SalBoolean ProfileRekonstruiereAussehenRS(SalString sAbschnitt, SalString sEintrag, SalWindowHandle hWnd)
		{
			Control c = hWnd.Window;
			SalNumber[] werte;
			if (c == null || !Zahlen(fcGlobal_Profil.Öffnen(null, false).Lesen(sAbschnitt, sEintrag + "_Aussehen"), 5, out werte))
				return false;
			Rectangle r = new Rectangle((int)werte[0], (int)werte[1], (int)werte[2], (int)werte[3]);
			// Stored sizes of zero or less are rejected and the window is left alone.
			if (r.Width <= 0 || r.Height <= 0)
				return false;
			Form f = c as Form;
			// The form is made normal before the bounds are set, so the bounds apply to the normal
			// window; state 3 then maximizes it again.
			if (f != null && f.WindowState != FormWindowState.Normal)
				f.WindowState = FormWindowState.Normal;
			c.Bounds = r;
			if (f != null && werte[4] == 3)
				f.WindowState = FormWindowState.Maximized;
			return true;
		}

		public static SalBoolean ProfileSpeichereSpalten(SalString sAbschnitt, SalString sEintrag, SalWindowHandle hTbl)
		{
			SalTableWindowBase t = SalTableWindowBase.FromWindow(hTbl.Window);
			if (t == null)
				return false;
			List<string> spalten = new List<string>();
			// One "name:position:width" entry per named column, joined by ";"; unnamed columns are
			// left out.
			foreach (SalTableColumn col in t.Columns)
				if (!string.IsNullOrEmpty(col.Name))
					spalten.Add(col.Name + ":" + Sal.TblQueryColumnPos(col).ToString(0) + ":" + col.Width.ToString(CultureInfo.InvariantCulture));
			return fcGlobal_Profil.Öffnen(null, false).Schreiben(sAbschnitt, sEintrag + "_Spalten", string.Join(";", spalten));
		}

		public static SalBoolean ProfileRekonstruiereSpalten(SalString sAbschnitt, SalString sEintrag, SalWindowHandle hTbl)
		{
			SalTableWindowBase t = SalTableWindowBase.FromWindow(hTbl.Window);
			string wert = fcGlobal_Profil.Öffnen(null, false).Lesen(sAbschnitt, sEintrag + "_Spalten");
			if (t == null || string.IsNullOrEmpty(wert))
				return false;
			List<KeyValuePair<int, SalTableColumn>> reihenfolge = new List<KeyValuePair<int, SalTableColumn>>();
			foreach (string eintrag in wert.Split(';'))
			{
				string[] teile = eintrag.Split(':');
				int pos, breite;
				// Entries without three parts or with non-integer numbers are skipped, as are
				// names that match no column. A width of zero or less keeps the current width.
				if (teile.Length != 3 || !int.TryParse(teile[1], out pos) || !int.TryParse(teile[2], out breite))
					continue;
				foreach (SalTableColumn col in t.Columns)
				{
					if (col.Name != teile[0])
						continue;
					if (breite > 0)
						col.Width = breite;
					reihenfolge.Add(new KeyValuePair<int, SalTableColumn>(pos, col));
				}
			}
			// Positions are applied from the smallest up, and positions of zero or less are
			// ignored. The method reports true even when nothing matched.
			reihenfolge.Sort((a, b) => a.Key.CompareTo(b.Key));
			foreach (KeyValuePair<int, SalTableColumn> p in reihenfolge)
				if (p.Key > 0)
					Sal.TblSetColumnPos(p.Value, p.Key);
			return true;
		}

		/// <summary>
		/// A null number is written as empty text, which Zahlen reads back as null.
		/// </summary>
		private static string Zahl(SalNumber n) => n.IsNull ? "" : n.Value.ToString(CultureInfo.InvariantCulture);

		/// <summary>
		/// False when the value is missing, has the wrong number of parts or holds an unparsable
		/// part.
		/// </summary>
		private static bool Zahlen(string wert, int anzahl, out SalNumber[] zahlen)
		{
			zahlen = null;
			if (wert == null)
				return false;
			string[] teile = wert.Split(',');
			if (teile.Length != anzahl)
				return false;
			zahlen = new SalNumber[anzahl];
			for (int i = 0; i < anzahl; i++)
			{
				decimal d;
				if (teile[i].Trim().Length == 0)
					zahlen[i] = SalNumber.Null;
				else if (decimal.TryParse(teile[i], NumberStyles.Number, CultureInfo.InvariantCulture, out d))
					zahlen[i] = d;
				else
					return false;
			}
			return true;
		}
		#endregion

		// an ein Eingabefeld: wParam TRUE heißt, das Feld muss gefüllt werden
		public const int PM_Mußfeld = 16726;

		/// <summary>
		/// The background that MarkMußfeld gives required fields.
		/// </summary>
		public static readonly Color MußfeldFarbe = Color.FromArgb(255, 255, 204);

		public static void MarkMußfeld(Control c, SalNumber bMußfeld)
		{
			// A non-zero flag marks the field, and zero restores the system window colour.
			c.BackColor = bMußfeld ? MußfeldFarbe : SystemColors.Window;
		}
	
		// der Designer-Code bemisst den Arbeitsbereich, nicht das Formular: es wächst um Werkzeugleiste und Statuszeile
		public static void FitClientArea(Form form, clsGlobalToolBar toolBar, Control clientArea, clsGlobalStatusBar statusBar)
		{
			// The toolbar and status bar count only when their Create flag is set.
			int top = toolBar != null && toolBar.Create ? toolBar.Height : 0;
			int bottom = statusBar != null && statusBar.Create ? statusBar.Height : 0;
			// der Arbeitsbereich nimmt die Größe, die seine Elemente brauchen
			int width = clientArea.Width, height = clientArea.Height;
			foreach (Control item in clientArea.Controls)
			{
				// Every child's right and bottom edge, plus a 10-pixel margin, can widen the
				// needed area beyond the work area's own size.
				width = System.Math.Max(width, item.Right + 10);
				height = System.Math.Max(height, item.Bottom + 10);
			}
			Size need = new Size(width, top + height + bottom);
			Size have = form.ClientSize;
			// The form only grows: each dimension keeps the larger of the needed and the current
			// size.
			if (need.Width > have.Width || need.Height > have.Height)
			{
				form.ClientSize = new Size(System.Math.Max(need.Width, have.Width), System.Math.Max(need.Height, have.Height));
			}
			// Docking comes last because the sizes above are read from the work area's own bounds,
			// which docking would change.
			clientArea.Dock = DockStyle.Fill;
		}

		public static SalString NLSStrReplaceX(SalString sText, SalString sWert1, SalString sWert2)
		{
			// Unlike the "~"-splitting overload, each value is passed whole, so values may contain
			// "~".
			return NLSTranslate(sText, (string)sWert1, (string)sWert2);
		}
	}
}

/*
 * Static helpers for the Chefinfo module. They fill the global period variables from the company's
 * current period and business-year start, and convert between calendar months and business-year
 * periods. They write and show error log files, and check column formulas of the column layouts
 * with a small recursive-descent parser. They also name and check liquidity-planning element
 * types. FiPeriode_GetRel and FiPeriode_GetAbs both rely on Jahresbeginnmonat, so every period
 * number they produce is relative to the first month of the business year. CiBestimmeMax and
 * CifLiquiCheckAuftragBestellungTable each open their own SQL connection and close it again before
 * returning.
 */
using System;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using Pelsaria.PPJ.Runtime.Windows;
using BasisInt = Pelsaria.PelsaLin.Basis.Int;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	public static class Int
	{
		/// <summary>
		/// An open connection on the given handle is reused. Otherwise the caller's reference is
		/// replaced by a new handle and the Connect result is returned, so after a failed connect
		/// the caller holds a new, unconnected handle.
		/// </summary>
		public static SalBoolean FiConnect(ref SalSqlHandle hSql)
		{
			if (hSql != null && hSql != SalSqlHandle.Null && hSql.IsConnected)
			{
				return true;
			}
			hSql = new SalSqlHandle();
			return hSql.Connect();
		}

		/// <summary>
		/// Beeps first, then returns whatever MessageInfo returns for the text.
		/// </summary>
		public static SalNumber FiBeep(SalString sText)
		{
			Sal.MessageBeep(0);
			return Basis.Int.MessageInfo(sText);
		}

		// Chefinfo hat keine Aufgaben in der Sprungliste: das Programm startet wie gewohnt
		public static bool ExecuteJumpListAction(Basis.Enums.Module modul, string[] args)
		{
			return false;
		}

		/// <summary>
		/// Shows the info message and returns false for any handles and any nArt.
		/// </summary>
		public static SalBoolean KontenReorgSachkonten(SalSqlHandle hSqlGlobal, SalSqlHandle hSqlReorg, SalSqlHandle hSqlFind, SalNumber nArt)
		{
			Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Die Reorganisation der Sachkonten gehört zur Finanzbuchhaltung, die in diesem Programm nicht enthalten ist."));
			return false;
		}

		/// <summary>
		/// The reference date falls back from the end of the company's current period to its start,
		/// and then to today.
		/// </summary>
		public static SalBoolean FiGlobaleWerteSetzen()
		{
			SalDateTime aktuell = Basis.Var.Statics.gdtFirmaAktuellePeriodeBis;
			if (aktuell.IsNull)
			{
				aktuell = Basis.Var.Statics.gdtFirmaAktuellePeriodeVon;
			}
			if (aktuell.IsNull)
			{
				aktuell = DateTime.Today;
			}
			SalDateTime beginn = Basis.Var.Statics.gdtGeschäftsjahresbeginn;
			// A missing business-year start, or one later than the reference date, is replaced by
			// the year start that GlobalGetJahresbeginn gives for the reference date's year.
			if (beginn.IsNull || beginn > aktuell)
			{
				beginn = BasisInt.GlobalGetJahresbeginn(BasisInt.GlobalErmJahr(aktuell));
			}
			Var.Statics.gnFi_PerPeriodeJahr = BasisInt.GlobalErmJahr(aktuell);
			// Example: with the business year starting in month 7 and a reference month of 3, the
			// current period is (3 - 7 + 12) % 12 + 1 = 9.
			Var.Statics.gnFi_PerPeriodePeriode = FiPeriode_GetRel(aktuell.Value.Month);
			Var.Statics.gnFi_VariabelPerJahrVon = BasisInt.GlobalErmJahr(beginn);
			Var.Statics.gnFi_VariabelPerPeriodeVon = FiPeriode_GetRel(beginn.Value.Month);
			Var.Statics.gnFi_VariabelPerJahrBis = BasisInt.GlobalErmJahr(aktuell);
			Var.Statics.gnFi_VariabelPerPeriodeBis = FiPeriode_GetRel(aktuell.Value.Month);
			// Unlike the values above, the tax year and tax period stay the plain calendar year
			// and month.
			Var.Statics.gnFi_SteuerJahr = aktuell.Value.Year;
			Var.Statics.gnFi_SteuerPeriode = aktuell.Value.Month;
			Var.Statics.gdtFi_PerDatum = aktuell;
			// Only bit 256 of gbFirmaMitKore decides gbKore_KoTr; other bits don't matter here.
			Var.Statics.gbKore_KoTr = (Basis.Var.Statics.gbFirmaMitKore & 256) == 256;
			return true;
		}

		/// <summary>
		/// Defaults are set only where a format is null, so formats that are already configured
		/// stay as they are.
		/// </summary>
		public static SalBoolean CifInitFormatVariables()
		{
			if (Basis.Var.Statics.gsDecimalFormat.IsNull)
			{
				Basis.Var.Statics.gsDecimalFormat = "#,##0.00";
			}
			if (Basis.Var.Statics.gsDateFormat.IsNull)
			{
				Basis.Var.Statics.gsDateFormat = "dd.MM.yyyy";
			}
			return true;
		}

		// die Monatsnamen der Einzelmonatsspalten (BUCH_Periode1_Str ..) setzt der Programmstart
		public static SalBoolean CifInitSpaltenEinzelmonat()
		{
			return !Basis.Var.Statics.BUCH_Periode1_Str.IsNull;
		}

		#region Fehlerdatei
		/// <summary>
		/// Resolves the path case-insensitively and creates its folder if needed. It then appends
		/// to an existing file, or creates the file anew when bLöschen is set or the file doesn't
		/// exist. On failure it shows a stop message and returns false.
		/// </summary>
		public static SalBoolean AnkoÖffneFehlerdatei(ref SalFileHandle hDatei, SalString sDatei, SalBoolean bLöschen)
		{
			// The handle is cleared first, so a failed open leaves the caller with a null handle.
			hDatei = SalFileHandle.Null;
			sDatei = DateiPfad(sDatei);
			try
			{
				string verzeichnis = Path.GetDirectoryName(Path.GetFullPath(sDatei.Value));
				if (!string.IsNullOrEmpty(verzeichnis))
					Directory.CreateDirectory(verzeichnis);
			}
			catch (Exception)
			{
				// meldet das Öffnen unten
			}
			// Append is chosen only when the file already exists; a missing file is always
			// created.
			bool anhängen = !bLöschen && File.Exists(sDatei.Value);
			if (!hDatei.Open(sDatei, anhängen ? SalFileHandle.OF_Append : SalFileHandle.OF_Create | SalFileHandle.OF_Write))
			{
				BasisInt.MessageStop(BasisInt.NLSStrReplaceX(BasisInt.NLSTranslate("Die Fehlerdatei ##1 kann nicht geöffnet werden."), sDatei));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the title underlined with as many '=' as it has characters (at least one). A
		/// non-zero nKopf adds client, user and timestamp lines.
		/// </summary>
		public static SalBoolean AnkoInitFehlerdatei(SalFileHandle hDatei, SalString sTitel, SalNumber nKopf)
		{
			hDatei.PutString(sTitel);
			hDatei.PutString(new string('=', Math.Max(1, sTitel.Length)));
			if (nKopf)
			{
				hDatei.PutString(BasisInt.NLSTranslate("Mandant") + ": " + BasisVar.gsFirmRefID + " " + BasisVar.gsFirmaMandantenname);
				hDatei.PutString(BasisInt.NLSTranslate("Benutzer") + ": " + BasisVar.gsFibuBenutzer);
				hDatei.PutString(BasisInt.NLSTranslate("Datum") + ": " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
			}
			return true;
		}

		/// <summary>
		/// A null count is treated as 0. The count rises before the write, so it also rises when
		/// the write fails.
		/// </summary>
		public static SalBoolean AnkoWriteError(SalFileHandle hDatei, SalString sText, ref SalNumber nFehler)
		{
			nFehler = (nFehler.IsNull ? 0 : nFehler) + 1;
			return hDatei.PutString(sText);
		}

		/// <summary>
		/// A null handle returns false without writing. Otherwise an empty line and a summary with
		/// the error count are written before closing.
		/// </summary>
		public static SalBoolean AnkoSchließeFehlerdatei(SalFileHandle hDatei, SalString sDatei, SalNumber nFehler)
		{
			if (hDatei.IsNull)
				return false;
			hDatei.PutString(SalString.Null);
			if (nFehler.IsNull || nFehler == 0)
				hDatei.PutString(BasisInt.NLSTranslate("Es wurden keine Fehler gefunden."));
			else
				hDatei.PutString(BasisInt.NLSTranslate("Anzahl der Fehler: ##1", nFehler));
			return hDatei.Close();
		}

		/// <summary>
		/// Reads the whole file as UTF-8 and shows it in a non-modal, read-only monospace window. A
		/// read error shows a stop message and returns false.
		/// </summary>
		public static SalBoolean AnkoZeigeDatei(SalString sDatei)
		{
			string text;
			try
			{
				text = File.ReadAllText(DateiPfad(sDatei).Value, Encoding.UTF8);
			}
			catch (Exception)
			{
				BasisInt.MessageStop(BasisInt.NLSStrReplaceX(BasisInt.NLSTranslate("Die Datei ##1 kann nicht gelesen werden."), sDatei));
				return false;
			}
			Form f = new Form
			{
				Text = sDatei.Value,
				Size = new Size(800, 600),
				StartPosition = FormStartPosition.CenterScreen,
				ShowInTaskbar = false,
			};
			// Line endings are first reduced to \n and then expanded to \r\n, so Unix or mixed
			// line endings still break lines in the multiline TextBox.
			TextBox t = new TextBox
			{
				Multiline = true,
				ReadOnly = true,
				ScrollBars = ScrollBars.Both,
				WordWrap = false,
				Dock = DockStyle.Fill,
				Font = new Font(FontFamily.GenericMonospace, 9f),
				Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n"),
			};
			f.Controls.Add(t);
			// The active form, if there is one, becomes the owner, so the viewer stays in front of
			// it.
			Form owner = Form.ActiveForm;
			if (owner != null)
				f.Show(owner);
			else
				f.Show();
			// Puts the caret at the start without a selection after the window is shown.
			t.Select(0, 0);
			return true;
		}

		// Namen ohne Rücksicht auf Groß- und Kleinschreibung, wie auf den Dateisystemen der Aufrufer (sie bilden sie mit ToUpper())
		private static SalString DateiPfad(SalString sDatei)
		{
			// An empty path, or one that already exists as written, is returned unchanged.
			string pfad = sDatei.Value;
			if (pfad.Length == 0 || File.Exists(pfad) || Directory.Exists(pfad))
				return sDatei;
			try
			{
				string voll = Path.GetFullPath(pfad);
				string wurzel = Path.GetPathRoot(voll);
				string ergebnis = wurzel;
				// Walks the full path one segment at a time from its root. Where a segment doesn't
				// exist exactly, the first directory entry matching it without regard to case is
				// used; otherwise the segment is kept as written. Example: \DATEN\FEHLER.TXT with
				// an existing folder Daten and no matching file becomes \Daten\FEHLER.TXT.
				foreach (string teil in voll.Substring(wurzel.Length).Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries))
				{
					string genau = Path.Combine(ergebnis, teil);
					string gefunden = null;
					if (!File.Exists(genau) && !Directory.Exists(genau) && Directory.Exists(ergebnis))
						foreach (string eintrag in Directory.GetFileSystemEntries(ergebnis))
							if (string.Equals(Path.GetFileName(eintrag), teil, StringComparison.OrdinalIgnoreCase))
							{
								gefunden = eintrag;
								break;
							}
					ergebnis = gefunden ?? genau;
				}
				return ergebnis;
			}
			catch (Exception)
			{
				// Any exception during the walk falls back to the path as given.
				return sDatei;
			}
		}

		public static SalString AnkoGetEurosymbol() => "€";
		#endregion

		/// <summary>
		/// The text starts with a comma, so callers append it to the SET assignments of an UPDATE,
		/// recording the user and the current time.
		/// </summary>
		public static SalString SqlManipulationStrX()
		{
			return ", c_manipulator = " + BasisInt.SqlFormatNullString(BasisVar.gsFibuBenutzer) +
				", dt_manipulation = " + BasisInt.SqlFormatDateTime(SalDateTime.Current);
		}

		public static SalString FiMandantBereichBezeichnungX(SalNumber nBereich, SalString sName, SalString sBeschreibung)
		{
			// The description is used unless it is empty after trimming; then the name is used.
			SalString s = sBeschreibung.Trim().IsNull ? sName : sBeschreibung;
			// A negative area number marks an area that counts only for the VAT return and gets
			// the translated suffix.
			if (!nBereich.IsNull && nBereich < 0)
				s = s + " (" + BasisInt.NLSTranslate("nur UStVA") + ")";
			return s;
		}

		// Rel: Periode des Geschäftsjahrs (1..12) eines Kalendermonats; Abs: umgekehrt
		public static SalNumber FiPeriode_GetRel(SalNumber nMonat)
		{
			// Null, or a month outside 1..12, passes through unchanged; FiPeriode_GetAbs does the
			// same for periods.
			if (nMonat.IsNull || nMonat < 1 || nMonat > 12)
				return nMonat;
			// Example: with the business year starting in month 10, month 1 gives (1 - 10 + 12) %
			// 12 + 1 = 4 and month 10 gives 1.
			return ((int)nMonat - BasisInt.Jahresbeginnmonat() + 12) % 12 + 1;
		}

		public static SalNumber FiPeriode_GetAbs(SalNumber nPeriode)
		{
			if (nPeriode.IsNull || nPeriode < 1 || nPeriode > 12)
				return nPeriode;
			// Inverse of FiPeriode_GetRel: with start month 10, period 4 gives (10 - 1 + 4 - 1) %
			// 12 + 1 = 1, that is January.
			return (BasisInt.Jahresbeginnmonat() - 1 + (int)nPeriode - 1) % 12 + 1;
		}

		/// <summary>
		/// Numbers 1..12 take the period names held in the Basis globals, and bKurz keeps their
		/// first three characters. Any other number gives the generic "Periode n".
		/// </summary>
		public static SalString FiPeriode_PeriodenName(SalNumber nMonat, SalNumber bKurz)
		{
			SalString sName;
			switch ((int)nMonat)
			{
				case 1: sName = BasisVar.BUCH_Periode1_Str; break;
				case 2: sName = BasisVar.BUCH_Periode2_Str; break;
				case 3: sName = BasisVar.BUCH_Periode3_Str; break;
				case 4: sName = BasisVar.BUCH_Periode4_Str; break;
				case 5: sName = BasisVar.BUCH_Periode5_Str; break;
				case 6: sName = BasisVar.BUCH_Periode6_Str; break;
				case 7: sName = BasisVar.BUCH_Periode7_Str; break;
				case 8: sName = BasisVar.BUCH_Periode8_Str; break;
				case 9: sName = BasisVar.BUCH_Periode9_Str; break;
				case 10: sName = BasisVar.BUCH_Periode10_Str; break;
				case 11: sName = BasisVar.BUCH_Periode11_Str; break;
				case 12: sName = BasisVar.BUCH_Periode12_Str; break;
				default: return BasisInt.NLSTranslate("Periode") + " " + nMonat.ToString(0);
			}
			return bKurz ? sName.Left(3) : sName;
		}

		public static SalBoolean GlobalZweitwährung()
		{
			// A second currency applies only to an EWS participant whose company currency isn't
			// EUR.
			return BasisInt.GlobalFirmaIsEWSTeilnehmer() && BasisVar.gsFirmaWährung != "EUR";
		}

		#region Spaltendefinitionen der Spaltenaufbauten
		// Gruppen der Funktionsspalten; CifFunktionsSpalten erhält ihre Summe
		public const int SPALTE_Leer = 1;
		/// <summary>
		/// Each value is a single bit, so several groups can be requested at once, e.g. SPALTE_Ist
		/// | SPALTE_Plan = 12.
		/// </summary>
		public const int SPALTE_Anzeige = 2;
		public const int SPALTE_Ist = 4;
		public const int SPALTE_Plan = 8;
		public const int SPALTE_Vorjahr = 32;
		public const int SPALTE_Abweichung = 64;
		public const int SPALTE_Prozent = 128;

		/// <summary>
		/// The order matters: CifSpaltePrüfeSpalte stores the 1-based position in this list as the
		/// element number. Inserting or reordering entries therefore changes the meaning of stored
		/// numbers. Several entries share one group key.
		/// </summary>
		private static List<KeyValuePair<int, SalString>> FunktionsSpalten()
		{
			return new List<KeyValuePair<int, SalString>>
			{
				new KeyValuePair<int, SalString>(SPALTE_Leer, BasisVar.CIF_DarstSpalte_Leer_Str),
				new KeyValuePair<int, SalString>(SPALTE_Anzeige, BasisVar.CIF_DarstSpalte_Anzeige_Str),
				new KeyValuePair<int, SalString>(SPALTE_Ist, BasisInt.NLSTranslate("Ist Periode")),
				new KeyValuePair<int, SalString>(SPALTE_Ist, BasisInt.NLSTranslate("Ist kumuliert")),
				new KeyValuePair<int, SalString>(SPALTE_Ist, BasisInt.NLSTranslate("Ist Jahr")),
				new KeyValuePair<int, SalString>(SPALTE_Plan, BasisInt.NLSTranslate("Plan Periode")),
				new KeyValuePair<int, SalString>(SPALTE_Plan, BasisInt.NLSTranslate("Plan kumuliert")),
				new KeyValuePair<int, SalString>(SPALTE_Plan, BasisInt.NLSTranslate("Plan Jahr")),
				new KeyValuePair<int, SalString>(SPALTE_Vorjahr, BasisInt.NLSTranslate("Vorjahr Periode")),
				new KeyValuePair<int, SalString>(SPALTE_Vorjahr, BasisInt.NLSTranslate("Vorjahr kumuliert")),
				new KeyValuePair<int, SalString>(SPALTE_Vorjahr, BasisInt.NLSTranslate("Vorjahr Jahr")),
				new KeyValuePair<int, SalString>(SPALTE_Abweichung, BasisInt.NLSTranslate("Abweichung Plan")),
				new KeyValuePair<int, SalString>(SPALTE_Abweichung, BasisInt.NLSTranslate("Abweichung Vorjahr")),
				new KeyValuePair<int, SalString>(SPALTE_Prozent, BasisInt.NLSTranslate("Abweichung Plan %")),
				new KeyValuePair<int, SalString>(SPALTE_Prozent, BasisInt.NLSTranslate("Abweichung Vorjahr %")),
			};
		}

		// nArt 0 (nach Namen) ist die einzige Art, die Chefinfo verlangt
		public static SalNumber CifFunktionsSpalten(SalNumber nGruppen, SalNumber nArt, SalWindowHandle hWndListe)
		{
			// Adds each name whose group bit is set in nGruppen; nGruppen 12 adds the six Ist and
			// Plan entries. Only entries that got a non-negative index are counted.
			int n = 0;
			foreach (KeyValuePair<int, SalString> f in FunktionsSpalten())
			{
				if ((f.Key & (int)nGruppen) == 0)
					continue;
				SalNumber nIndex;
				// A window that is none of the three list types stops the loop, and the count
				// reached so far is returned.
				if (hWndListe.Window is SalTableColumn col)
					nIndex = col.AddListItem(f.Value);
				else if (hWndListe.Window is SalComboBox cmb)
					nIndex = cmb.AddListItem(f.Value);
				else if (hWndListe.Window is SalListBox lb)
					nIndex = lb.AddListItem(-1, f.Value);
				else
					return n;
				if (nIndex >= 0)
					n++;
			}
			return n;
		}

		// eine Funktionsspalte (nach Namen) oder eine Formel aus S1 .. S90, Zahlen, + - * / und Klammern, z. B. "(S2 - S3) / S3 * 100"
		public static SalBoolean CifSpaltePrüfeSpalte(ref SalBoolean bVorjahr, ref SalString sSpalte, ref SalNumber nElemente,
			SalArray<SalNumber> naElemente, SalNumber nArt, SalBoolean bMeldung)
		{
			// Out values are reset first, so a rejected column leaves bVorjahr false and nElemente
			// 0.
			string s = sSpalte.Value.Trim();
			bVorjahr = false;
			nElemente = 0;
			List<KeyValuePair<int, SalString>> funktionen = FunktionsSpalten();
			for (int i = 0; i < funktionen.Count; i++)
			{
				// A name match, ignoring case, writes back the list's own spelling and stores its
				// list position as the only element. bVorjahr is set only for the Vorjahr group.
				if (string.Equals(funktionen[i].Value, s, System.StringComparison.CurrentCultureIgnoreCase))
				{
					sSpalte = funktionen[i].Value;
					naElemente[0] = i + 1;
					nElemente = 1;
					bVorjahr = funktionen[i].Key == SPALTE_Vorjahr;
					return true;
				}
			}
			List<int> spalten = new List<int>();
			int pos = 0;
			// Otherwise the text must parse as a formula, with only whitespace after it. Each
			// column number is stored once, in order of first use. Example: "(S2 - S3) / S3 * 100"
			// gives the elements 2 and 3 and nElemente 2.
			if (s.Length > 0 && Ausdruck(s, ref pos, spalten) && Leer(s, ref pos) == s.Length)
			{
				sSpalte = s;
				for (int i = 0; i < spalten.Count; i++)
					naElemente[i] = spalten[i];
				nElemente = spalten.Count;
				return true;
			}
			if (bMeldung)
				BasisInt.MessageCancel(BasisInt.NLSStrReplaceX(BasisInt.NLSTranslate("Die Spalte '##1' ist nicht zulässig."), s));
			return false;
		}

		/// <summary>
		/// Returns the new position, so callers can skip blanks and test the next character in one
		/// expression.
		/// </summary>
		private static int Leer(string s, ref int pos)
		{
			while (pos < s.Length && char.IsWhiteSpace(s[pos]))
				pos++;
			return pos;
		}

		/// <summary>
		/// Expression: a term, followed by any number of "+ term" or "- term". The parser only
		/// checks the syntax and collects columns; it computes nothing.
		/// </summary>
		private static bool Ausdruck(string s, ref int pos, List<int> spalten)
		{
			if (!Term(s, ref pos, spalten))
				return false;
			while (Leer(s, ref pos) < s.Length && (s[pos] == '+' || s[pos] == '-'))
			{
				pos++;
				if (!Term(s, ref pos, spalten))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Term: a factor, followed by any number of "* factor" or "/ factor".
		/// </summary>
		private static bool Term(string s, ref int pos, List<int> spalten)
		{
			if (!Faktor(s, ref pos, spalten))
				return false;
			while (Leer(s, ref pos) < s.Length && (s[pos] == '*' || s[pos] == '/'))
			{
				pos++;
				if (!Faktor(s, ref pos, spalten))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Factor: an optional unary minus, then a bracketed expression, a column reference S1..S90
		/// (s in any case), or a number.
		/// </summary>
		private static bool Faktor(string s, ref int pos, List<int> spalten)
		{
			if (Leer(s, ref pos) < s.Length && s[pos] == '-')
				pos++;
			if (Leer(s, ref pos) >= s.Length)
				return false;
			char c = s[pos];
			if (c == '(')
			{
				pos++;
				if (!Ausdruck(s, ref pos, spalten) || Leer(s, ref pos) >= s.Length || s[pos] != ')')
					return false;
				pos++;
				return true;
			}
			int start;
			if (c == 'S' || c == 's')
			{
				start = ++pos;
				while (pos < s.Length && char.IsDigit(s[pos]))
					pos++;
				int nr;
				// Rejects a bare "S" and numbers outside 1..90, such as "S0" or "S91".
				if (pos == start || !int.TryParse(s.Substring(start, pos - start), NumberStyles.None, CultureInfo.InvariantCulture, out nr) || nr < 1 || nr > 90)
					return false;
				if (!spalten.Contains(nr))
					spalten.Add(nr);
				return true;
			}
			start = pos;
			while (pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == ',' || s[pos] == '.'))
				pos++;
			// Collects digits, commas and points; the SalString number check then decides, so
			// "1,5" and "100" pass while "." alone needs that check to accept it.
			return pos > start && ((SalString)s.Substring(start, pos - start)).IsValidNumber();
		}
		#endregion

		#region Report
		/// <summary>
		/// Null parameters return false. Otherwise the preview opens and true is returned, whatever
		/// the preview does.
		/// </summary>
		public static SalBoolean MrtReport(MrtParams p)
		{
			if (p == null)
				return false;
			frmMrtVorschau.Anzeigen(p);
			return true;
		}
		#endregion

		#region Datum und Perioden
		public static SalDateTime DateFromANSIInteger(SalNumber nDatum)
		{
			// Null, zero or negative values give a null date.
			if (nDatum.IsNull || nDatum <= 0)
				return SalDateTime.Null;
			long n = (long)nDatum;
			// Splits a number of the form YYYYMMDD into year n / 10000, month n / 100 % 100 and
			// day n % 100.
			int jahr = (int)(n / 10000), monat = (int)(n / 100 % 100), tag = (int)(n % 100);
			// Values that name no real day, such as day 31 in month 2 or month 13, give null
			// rather than an exception.
			if (jahr < 1 || jahr > 9999 || monat < 1 || monat > 12 || tag < 1 || tag > DateTime.DaysInMonth(jahr, monat))
				return SalDateTime.Null;
			return new SalDateTime(jahr, monat, tag);
		}

		public static SalNumber DateToANSIInteger(SalDateTime dt)
		{
			// A null date gives 0, which DateFromANSIInteger maps back to null.
			return dt.IsNull ? (SalNumber)0 : (SalNumber)(dt.Value.Year * 10000 + dt.Value.Month * 100 + dt.Value.Day);
		}

		public static SalBoolean FiPeriode_Datum(SalNumber nJahr, SalNumber nPeriode, SalNumber nErster, ref SalDateTime dtDatum)
		{
			if (nJahr.IsNull || nJahr <= 0 || nPeriode.IsNull || nPeriode < 1 || nPeriode > 12)
			{
				dtDatum = SalDateTime.Null;
				return false;
			}
			// The business-year period becomes a calendar month through FiPeriode_GetAbs, and
			// GlobalErmKalenderjahr supplies the calendar year for that year and period.
			SalDateTime erster = new SalDateTime(BasisInt.GlobalErmKalenderjahr(nJahr, nPeriode), FiPeriode_GetAbs(nPeriode), 1);
			// A true nErster gives the first day of the month; otherwise the month's last day.
			dtDatum = nErster ? erster : BasisInt.DateMonthEnd(erster);
			return true;
		}

		/// <summary>
		/// Only checks the inputs: the relative year is the given year unchanged, and nOk is 1 on
		/// success and 0 on failure.
		/// </summary>
		public static SalBoolean FiPeriode_BestimmeRel(SalNumber nJahr, SalNumber nPeriode, ref SalNumber nRelJahr, ref SalNumber nOk)
		{
			if (nJahr.IsNull || nJahr <= 0 || nPeriode.IsNull || nPeriode < 1 || nPeriode > 12)
			{
				nOk = 0;
				return false;
			}
			nRelJahr = nJahr;
			nOk = 1;
			return true;
		}

		public static SalString FiPeriode_BildePeriode(SalNumber nKalenderjahr, SalNumber nMonat, SalNumber nArt)
		{
			if (nKalenderjahr.IsNull || nMonat.IsNull)
				return SalString.Null;
			// nArt 1 pads the month to two digits (3 becomes 03). Otherwise it stays unpadded, and
			// the year follows after a slash.
			string monat = nArt == 1 ? ((int)nMonat).ToString("00") : ((int)nMonat).ToString();
			return monat + "/" + ((int)nKalenderjahr).ToString();
		}

		public static SalString FormatierePeriodeX(SalNumber nJahr, SalNumber nPeriode)
		{
			if (nJahr.IsNull || nPeriode.IsNull)
				return SalString.Null;
			// Year first, then the period padded to two digits: the reverse order of
			// FiPeriode_BildePeriode.
			return ((int)nJahr).ToString() + "/" + ((int)nPeriode).ToString("00");
		}
		#endregion

		#region Chefinfo-Tabellen
		private sealed class MaxLocals
		{
			public SalNumber nMax = 0;
		}

		// Zeilen- und Spaltenaufbauten (cif_auswertung, cif_darstellung) zählen ab dem CIF-Offset: ihre Nummern beginnen bei 10001
		public static SalNumber CiBestimmeMax(SalString sTabelle, SalString sSpalte)
		{
			// Example: with no rows yet, cif_auswertung gives GREATEST(0, 10000) + 1 = 10001;
			// other tables start at 1. Later numbers continue after the current maximum for this
			// client.
			string tabelle = ((string)sTabelle).Trim().ToLowerInvariant();
			int erste = tabelle == "cif_auswertung" || tabelle == "cif_darstellung" ? 10000 : 0;
			MaxLocals l = new MaxLocals();
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return 0;
			try
			{
				// The context object takes the INTO target :nMax, which is read back from l.nMax.
				using (new SqlContext(l))
				{
					if (hSql.PrepareAndExecute("SELECT GREATEST(COALESCE(MAX(" + sSpalte + "), 0), " + erste + ") + 1\r\nFROM " + sTabelle +
						"\r\nWHERE i_firm_refid = " + BasisVar.gsFirmRefID + "\r\nINTO :nMax") && hSql.FetchNext(ref BasisVar.gnSqlFetch))
						return l.nMax;
					return 0;
				}
			}
			finally
			{
				// Disconnecting in finally also covers the early returns inside the try.
				hSql.Disconnect();
			}
		}

		public static SalBoolean CheckFormel(SalSqlHandle hSql, SalString sFormel, ref SalString sMeldung)
		{
			// Checking is left entirely to fcCif_Kennzahl.PrüfeFormel; its message comes back in
			// sMeldung.
			fcCif_Kennzahl k = new fcCif_Kennzahl();
			return k.PrüfeFormel(hSql, sFormel, ref sMeldung);
		}
		#endregion

		#region Liquiditätsplanung
		public static SalString CifLiquiGetElementenTypX(SalNumber nTyp)
		{
			// Both enums share one number space: ZusKonto, Bankkonto and Kostenstelle lie above
			// the bits of CI_LIQUI_ElementenTyp. Unknown values give null.
			switch ((int)nTyp)
			{
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_UMSATZERLÖSE: return BasisInt.NLSTranslate("Umsatzerlöse");
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_EINGANGGELD: return BasisInt.NLSTranslate("Geldeingang");
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_MATERIALAUFWAND: return BasisInt.NLSTranslate("Materialaufwand");
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_AUSGANGSRECHNUNG: return BasisInt.NLSTranslate("Ausgangsrechnungen (Debitoren)");
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_LFZ_LIEFERSAKDO: return BasisInt.NLSTranslate("Lieferantensaldo");
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_MANUELLE_PLANUNG: return BasisInt.NLSTranslate("Manuelle Planung");
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_EINKAUF: return BasisInt.NLSTranslate("Einkauf (Bestellungen)");
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_ANGEBOT: return BasisInt.NLSTranslate("Verkauf (Aufträge)");
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_EINGANGSRECHNUNG: return BasisInt.NLSTranslate("Eingangsrechnungen (Kreditoren)");
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_SALDO: return BasisInt.NLSTranslate("Saldo (Bestand)");
				case (int)CI_LIQUI_ElementenTyp.ContiBestand: return BasisInt.NLSTranslate("Kontokorrentbestand");
				case (int)CI_LIQUI_ElementenTyp.GesamtBestand: return BasisInt.NLSTranslate("Gesamtbestand");
				case (int)CI_LIQUI_ElementenTyp.Kredit: return BasisInt.NLSTranslate("Kredit");
				case (int)CI_LIQUI_ElementenTyp.Festgeld: return BasisInt.NLSTranslate("Festgeld");
				case (int)CI_LIQUI_ElementenTyp.Darlehen: return BasisInt.NLSTranslate("Darlehen");
				case (int)CI_LIQUI_ELEMENTE.ZusKonto: return BasisInt.NLSTranslate("Zusatzkonto");
				case (int)CI_LIQUI_ELEMENTE.Bankkonto: return BasisInt.NLSTranslate("Bankkonto");
				case (int)CI_LIQUI_ELEMENTE.Kostenstelle: return BasisInt.NLSTranslate("Kostenstelle");
				default: return SalString.Null;
			}
		}

		public static SalString CifLiquiGetLoadOptionNameX(SalNumber nOption)
		{
			// Unknown options give null.
			switch ((int)nOption)
			{
				case (int)CI_LIQUI_LoadOptions.gdat_selected: return BasisInt.NLSTranslate("Alle Zeilen der ausgewählten Elemente laden");
				case (int)CI_LIQUI_LoadOptions.gdat_change: return BasisInt.NLSTranslate("Nur geänderte Zeilen der ausgewählten Elemente laden");
				case (int)CI_LIQUI_LoadOptions.gdat_noXform: return BasisInt.NLSTranslate("Korrekturen der Zahlungen nicht übernehmen");
				case (int)CI_LIQUI_LoadOptions.gdat_noLog: return BasisInt.NLSTranslate("Kein Protokoll der ausgeführten Aktionen anzeigen");
				default: return SalString.Null;
			}
		}

		private sealed class TabelleLocals
		{
			public SalNumber nDa = 0;
		}

		public static SalNumber CifLiquiCheckAuftragBestellungTable(SalNumber nTyp)
		{
			// Type LiquidiPlanEinzel needs wws_bestellung; every other type is checked against
			// wws_auftrag.
			string tabelle = nTyp == (int)CI_LIQUI_ELEMENTE.LiquidiPlanEinzel ? "wws_bestellung" : "wws_auftrag";
			TabelleLocals l = new TabelleLocals();
			SalSqlHandle hSql = new SalSqlHandle();
			bool da = false;
			if (hSql.Connect())
			{
				using (new SqlContext(l))
				{
					// The table counts as present only when the connection, the query and the
					// fetch all succeed and the count is above zero.
					da = hSql.PrepareAndExecute("SELECT COUNT(*) FROM information_schema.tables WHERE table_name = '" + tabelle + "'\r\nINTO :nDa")
						&& hSql.FetchNext(ref BasisVar.gnSqlFetch) && l.nDa > 0;
				}
				hSql.Disconnect();
			}
			if (!da)
			{
				// Both placeholders are filled from one "~"-separated text: the type name and the
				// table name.
				BasisInt.MessageCancel(BasisInt.NLSStrReplaceX(BasisInt.NLSTranslate(
					"Die Daten der Elemente vom Typ '##1' stammen aus der Warenwirtschaft. Deren Tabelle '##2' ist in dieser Datenbank nicht vorhanden."),
					CifLiquiGetElementenTypX(nTyp) + "~" + tabelle));
				return 0;
			}
			return 1;
		}
		#endregion
	}
}

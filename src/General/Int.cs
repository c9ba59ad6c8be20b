using System;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BInt = Pelsaria.PelsaLin.Basis.Int;
using BVar = Pelsaria.PelsaLin.Basis.Var;
using System.Collections.Generic;
using System.Globalization;
using Pelsaria.PPJ.Runtime.Windows;
using BasisInt = Pelsaria.PelsaLin.Basis.Int;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Functions of the General module that Chefinfo calls (FIBU periods and accounts, the error log, plan figures, reports, liquidity).</summary>
	public static class Int
	{
		/// <summary>Connects a SQL handle of its own to the database (a new cursor on the program's connection).</summary>
		public static SalBoolean FiConnect(ref SalSqlHandle hSql)
		{
			if (hSql != null && hSql != SalSqlHandle.Null && hSql.IsConnected)
			{
				return true;
			}
			hSql = new SalSqlHandle();
			return hSql.Connect();
		}

		/// <summary>Beeps and shows a FIBU message.</summary>
		public static SalNumber FiBeep(SalString sText)
		{
			Sal.MessageBeep(0);
			return Basis.Int.MessageInfo(sText);
		}

		/// <summary>
		/// Runs the task a jump-list entry of the program started it for ("/JumpList:task"). Chefinfo's jump list
		/// has no tasks: FALSE, the program starts as usual.
		/// </summary>
		public static bool ExecuteJumpListAction(Basis.Enums.Module modul, string[] args)
		{
			return false;
		}

		/// <summary>
		/// Reorganisation of the Sachkonten and their layout tables. It belongs to the financial accounting (FIBU),
		/// which this program does not contain: says so and returns FALSE (nothing is changed).
		/// </summary>
		public static SalBoolean KontenReorgSachkonten(SalSqlHandle hSqlGlobal, SalSqlHandle hSqlReorg, SalSqlHandle hSqlFind, SalNumber nArt)
		{
			Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Die Reorganisation der Sachkonten gehört zur Finanzbuchhaltung, die in diesem Programm nicht enthalten ist."));
			return false;
		}

		/// <summary>
		/// Sets the FIBU's global values from the open firm: the period "per" (the firm's current period), the
		/// variable period (business year begin to current period), the tax period, and whether the cost accounting
		/// has cost objects (KORE Plus, 257).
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
			if (beginn.IsNull || beginn > aktuell)
			{
				beginn = new DateTime(aktuell.Value.Year, 1, 1);
			}
			Var.Statics.gnFi_PerPeriodeJahr = aktuell.Value.Year;
			Var.Statics.gnFi_PerPeriodePeriode = aktuell.Value.Month;
			Var.Statics.gnFi_VariabelPerJahrVon = beginn.Value.Year;
			Var.Statics.gnFi_VariabelPerPeriodeVon = beginn.Value.Month;
			Var.Statics.gnFi_VariabelPerJahrBis = aktuell.Value.Year;
			Var.Statics.gnFi_VariabelPerPeriodeBis = aktuell.Value.Month;
			Var.Statics.gnFi_SteuerJahr = aktuell.Value.Year;
			Var.Statics.gnFi_SteuerPeriode = aktuell.Value.Month;
			Var.Statics.gdtFi_PerDatum = aktuell;
			Var.Statics.gbKore_KoTr = (Basis.Var.Statics.gbFirmaMitKore & 256) == 256;
			return true;
		}

		/// <summary>
		/// Chefinfo's display formats: the reports use the Basis formats (gsDecimalFormat, gsDateFormat); those
		/// missing get their standard.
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

		/// <summary>
		/// The single-month columns of Chefinfo are titled with the month names (Basis BUCH_Periode1_Str ..
		/// BUCH_Periode12_Str), which are set when the program starts: nothing is left to set.
		/// </summary>
		public static SalBoolean CifInitSpaltenEinzelmonat()
		{
			return !Basis.Var.Statics.BUCH_Periode1_Str.IsNull;
		}

		#region Error log
		/// <summary>
		/// Opens the error log <paramref name="sDatei"/> for writing: emptied when <paramref name="bLöschen"/> is set
		/// (or when it does not exist yet), else appended to. The directory is created if needed.
		/// </summary>
		public static SalBoolean AnkoÖffneFehlerdatei(ref SalFileHandle hDatei, SalString sDatei, SalBoolean bLöschen)
		{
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
				// the open below reports it
			}
			bool anhängen = !bLöschen && File.Exists(sDatei.Value);
			if (!hDatei.Open(sDatei, anhängen ? SalFileHandle.OF_Append : SalFileHandle.OF_Create | SalFileHandle.OF_Write))
			{
				BInt.MessageStop(BInt.NLSStrReplaceX(BInt.NLSTranslate("Die Fehlerdatei ##1 kann nicht geöffnet werden."), sDatei));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the head of an error log: the title and, with <paramref name="nKopf"/> not 0, the firm, the user
		/// and the time of the check.
		/// </summary>
		public static SalBoolean AnkoInitFehlerdatei(SalFileHandle hDatei, SalString sTitel, SalNumber nKopf)
		{
			hDatei.PutString(sTitel);
			hDatei.PutString(new string('=', Math.Max(1, sTitel.Length)));
			if (nKopf)
			{
				hDatei.PutString(BInt.NLSTranslate("Mandant") + ": " + BVar.Statics.gsFirmRefID + " " + BVar.Statics.gsFirmaMandantenname);
				hDatei.PutString(BInt.NLSTranslate("Benutzer") + ": " + BVar.Statics.gsFibuBenutzer);
				hDatei.PutString(BInt.NLSTranslate("Datum") + ": " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
			}
			return true;
		}

		/// <summary>Writes one error line into the log and counts it in <paramref name="nFehler"/>.</summary>
		public static SalBoolean AnkoWriteError(SalFileHandle hDatei, SalString sText, ref SalNumber nFehler)
		{
			nFehler = (nFehler.IsNull ? 0 : nFehler) + 1;
			return hDatei.PutString(sText);
		}

		/// <summary>Writes the number of errors at the end of the log and closes it.</summary>
		public static SalBoolean AnkoSchließeFehlerdatei(SalFileHandle hDatei, SalString sDatei, SalNumber nFehler)
		{
			if (hDatei.IsNull)
				return false;
			hDatei.PutString(SalString.Null);
			if (nFehler.IsNull || nFehler == 0)
				hDatei.PutString(BInt.NLSTranslate("Es wurden keine Fehler gefunden."));
			else
				hDatei.PutString(BInt.NLSTranslate("Anzahl der Fehler: ##1", nFehler));
			return hDatei.Close();
		}

		/// <summary>Shows a text file (e.g. an error log) in a window of its own.</summary>
		public static SalBoolean AnkoZeigeDatei(SalString sDatei)
		{
			string text;
			try
			{
				text = File.ReadAllText(DateiPfad(sDatei).Value, Encoding.UTF8);
			}
			catch (Exception)
			{
				BInt.MessageStop(BInt.NLSStrReplaceX(BInt.NLSTranslate("Die Datei ##1 kann nicht gelesen werden."), sDatei));
				return false;
			}
			Form f = new Form
			{
				Text = sDatei.Value,
				Size = new Size(800, 600),
				StartPosition = FormStartPosition.CenterScreen,
				ShowInTaskbar = false,
			};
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
			Form owner = Form.ActiveForm;
			if (owner != null)
				f.Show(owner);
			else
				f.Show();
			t.Select(0, 0);
			return true;
		}

		/// <summary>
		/// The file as it stands on disk: names are compared without regard to case, as on the file systems the
		/// callers were written for (they build log names with ToUpper()). Parts that do not exist stay as given.
		/// </summary>
		private static SalString DateiPfad(SalString sDatei)
		{
			string pfad = sDatei.Value;
			if (pfad.Length == 0 || File.Exists(pfad) || Directory.Exists(pfad))
				return sDatei;
			try
			{
				string voll = Path.GetFullPath(pfad);
				string wurzel = Path.GetPathRoot(voll);
				string ergebnis = wurzel;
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
				return sDatei;
			}
		}

		/// <summary>The Euro sign.</summary>
		public static SalString AnkoGetEurosymbol() => "€";
		#endregion

		/// <summary>
		/// SQL text that sets who changed a row and when, appended to the SET list of an UPDATE:
		/// ", c_manipulator = '&lt;user&gt;', dt_manipulation = TIMESTAMP '&lt;now&gt;'".
		/// </summary>
		public static SalString SqlManipulationStrX()
		{
			return ", c_manipulator = " + BInt.SqlFormatNullString(BVar.Statics.gsFibuBenutzer) +
				", dt_manipulation = " + BInt.SqlFormatDateTime(SalDateTime.Current);
		}

		/// <summary>
		/// Explanation of a company area for display: its description (its name when it has none); an area with a
		/// negative number is one for the advance VAT return only.
		/// </summary>
		public static SalString FiMandantBereichBezeichnungX(SalNumber nBereich, SalString sName, SalString sBeschreibung)
		{
			SalString s = sBeschreibung.Trim().IsNull ? sName : sBeschreibung;
			if (!nBereich.IsNull && nBereich < 0)
				s = s + " (" + BInt.NLSTranslate("nur UStVA") + ")";
			return s;
		}

		/// <summary>The period of the fiscal year (1..12) that calendar month <paramref name="nMonat"/> (1..12) is.</summary>
		public static SalNumber FiPeriode_GetRel(SalNumber nMonat)
		{
			if (nMonat.IsNull || nMonat < 1 || nMonat > 12)
				return nMonat;
			return ((int)nMonat - BasisInt.Jahresbeginnmonat() + 12) % 12 + 1;
		}

		/// <summary>The calendar month (1..12) of period <paramref name="nPeriode"/> (1..12) of the fiscal year.</summary>
		public static SalNumber FiPeriode_GetAbs(SalNumber nPeriode)
		{
			if (nPeriode.IsNull || nPeriode < 1 || nPeriode > 12)
				return nPeriode;
			return (BasisInt.Jahresbeginnmonat() - 1 + (int)nPeriode - 1) % 12 + 1;
		}

		/// <summary>Name of calendar month <paramref name="nMonat"/> (1..12), with <paramref name="bKurz"/> its three-letter short name.</summary>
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

		/// <summary>TRUE when the firm keeps a second currency beside its own: a currency of the European Monetary System other than the Euro.</summary>
		public static SalBoolean GlobalZweitwährung()
		{
			return BasisInt.GlobalFirmaIsEWSTeilnehmer() && BasisVar.gsFirmaWährung != "EUR";
		}

		#region column definitions of the column layouts
		/// <summary>Groups of the function columns (CifFunktionsSpalten's first argument is a sum of them).</summary>
		public const int SPALTE_Leer = 1;
		public const int SPALTE_Anzeige = 2;
		public const int SPALTE_Ist = 4;
		public const int SPALTE_Plan = 8;
		public const int SPALTE_Vorjahr = 32;
		public const int SPALTE_Abweichung = 64;
		public const int SPALTE_Prozent = 128;

		/// <summary>
		/// The function columns a column of a layout can show, with their group. Element n of a definition
		/// (CifSpaltePrüfeSpalte) is the function column at index n - 1.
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

		/// <summary>
		/// Adds the function columns of the groups in <paramref name="nGruppen"/> (SPALTE_*) to the list of
		/// <paramref name="hWndListe"/> (a table column, combo box or list box); returns how many were added.
		/// <paramref name="nArt"/> 0 lists them by name (the only kind Chefinfo asks for).
		/// </summary>
		public static SalNumber CifFunktionsSpalten(SalNumber nGruppen, SalNumber nArt, SalWindowHandle hWndListe)
		{
			int n = 0;
			foreach (KeyValuePair<int, SalString> f in FunktionsSpalten())
			{
				if ((f.Key & (int)nGruppen) == 0)
					continue;
				SalNumber nIndex;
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

		/// <summary>
		/// Checks the definition <paramref name="sSpalte"/> of a layout column: a function column (CifFunktionsSpalten, by
		/// name, written as listed afterwards) or a formula of other columns S1 .. S90 and numbers with + - * / and
		/// brackets, e.g. "(S2 - S3) / S3 * 100". Sets <paramref name="naElemente"/> [0..] to its elements (the function
		/// column's number, or the columns the formula uses), <paramref name="nElemente"/> to their count and
		/// <paramref name="bVorjahr"/> to whether it is a previous-year column. <paramref name="nArt"/> 1: the definition of
		/// one column. With <paramref name="bMeldung"/> a wrong definition is reported.
		/// </summary>
		public static SalBoolean CifSpaltePrüfeSpalte(ref SalBoolean bVorjahr, ref SalString sSpalte, ref SalNumber nElemente,
			SalArray<SalNumber> naElemente, SalNumber nArt, SalBoolean bMeldung)
		{
			string s = sSpalte.Value.Trim();
			bVorjahr = false;
			nElemente = 0;
			List<KeyValuePair<int, SalString>> funktionen = FunktionsSpalten();
			for (int i = 0; i < funktionen.Count; i++)
			{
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

		private static int Leer(string s, ref int pos)
		{
			while (pos < s.Length && char.IsWhiteSpace(s[pos]))
				pos++;
			return pos;
		}

		/// <summary>Ausdruck = Term { (+|-) Term }.</summary>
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

		/// <summary>Term = Faktor { (*|/) Faktor }.</summary>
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

		/// <summary>Faktor = [-] ( Zahl | S1..S90 | "(" Ausdruck ")" ).</summary>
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
				if (pos == start || !int.TryParse(s.Substring(start, pos - start), NumberStyles.None, CultureInfo.InvariantCulture, out nr) || nr < 1 || nr > 90)
					return false;
				if (!spalten.Contains(nr))
					spalten.Add(nr);
				return true;
			}
			start = pos;
			while (pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == ',' || s[pos] == '.'))
				pos++;
			return pos > start && ((SalString)s.Substring(start, pos - start)).IsValidNumber();
		}
		#endregion

		#region Report engine
		/// <summary>
		/// Shows a report: the MRT engine is not rebuilt, a preview window shows title, period, selection and the report's
		/// tables; its actions go to the MDI window as PM_RSNotify.
		/// </summary>
		public static SalBoolean MrtReport(MrtParams p)
		{
			if (p == null)
				return false;
			frmMrtVorschau.Anzeigen(p);
			return true;
		}
		#endregion

		#region Dates and periods
		/// <summary>The date of an ANSI date number (yyyymmdd); Null for Null, 0 or a number that is no date.</summary>
		public static SalDateTime DateFromANSIInteger(SalNumber nDatum)
		{
			if (nDatum.IsNull || nDatum <= 0)
				return SalDateTime.Null;
			long n = (long)nDatum;
			int jahr = (int)(n / 10000), monat = (int)(n / 100 % 100), tag = (int)(n % 100);
			if (jahr < 1 || jahr > 9999 || monat < 1 || monat > 12 || tag < 1 || tag > DateTime.DaysInMonth(jahr, monat))
				return SalDateTime.Null;
			return new SalDateTime(jahr, monat, tag);
		}

		/// <summary>The ANSI date number (yyyymmdd) of a date; 0 for Null.</summary>
		public static SalNumber DateToANSIInteger(SalDateTime dt)
		{
			return dt.IsNull ? (SalNumber)0 : (SalNumber)(dt.Value.Year * 10000 + dt.Value.Month * 100 + dt.Value.Day);
		}

		/// <summary>
		/// The first (<paramref name="nErster"/> TRUE) or last day of period <paramref name="nPeriode"/> (1..12) of business year
		/// <paramref name="nJahr"/>. FALSE (and the date Null) when year or period is not given.
		/// </summary>
		public static SalBoolean FiPeriode_Datum(SalNumber nJahr, SalNumber nPeriode, SalNumber nErster, ref SalDateTime dtDatum)
		{
			if (nJahr.IsNull || nJahr <= 0 || nPeriode.IsNull || nPeriode < 1 || nPeriode > 12)
			{
				dtDatum = SalDateTime.Null;
				return false;
			}
			SalDateTime erster = new SalDateTime(BasisInt.GlobalErmKalenderjahr(nJahr, nPeriode), FiPeriode_GetAbs(nPeriode), 1);
			dtDatum = nErster ? erster : BasisInt.DateMonthEnd(erster);
			return true;
		}

		/// <summary>
		/// Checks period <paramref name="nPeriode"/> of business year <paramref name="nJahr"/>: the business year goes to
		/// <paramref name="nRelJahr"/> and <paramref name="nOk"/> is 1; nOk 0 (year unchanged) when the period is none.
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

		/// <summary>A period as the reports write it: "month/calendar year" (nArt 1 with two-digit month, "03/2025").</summary>
		public static SalString FiPeriode_BildePeriode(SalNumber nKalenderjahr, SalNumber nMonat, SalNumber nArt)
		{
			if (nKalenderjahr.IsNull || nMonat.IsNull)
				return SalString.Null;
			string monat = nArt == 1 ? ((int)nMonat).ToString("00") : ((int)nMonat).ToString();
			return monat + "/" + ((int)nKalenderjahr).ToString();
		}

		/// <summary>A period for the archive's keywords: "business year/period" with a two-digit period ("2025/03").</summary>
		public static SalString FormatierePeriodeX(SalNumber nJahr, SalNumber nPeriode)
		{
			if (nJahr.IsNull || nPeriode.IsNull)
				return SalString.Null;
			return ((int)nJahr).ToString() + "/" + ((int)nPeriode).ToString("00");
		}
		#endregion

		#region Chefinfo tables
		private sealed class MaxLocals
		{
			public SalNumber nMax = 0;
		}

		/// <summary>
		/// The next free number of column <paramref name="sSpalte"/> of table <paramref name="sTabelle"/> for the open firm
		/// (its highest number + 1, 1 for the first); 0 when the table cannot be read. Row and column structures
		/// (cif_auswertung, cif_darstellung) carry the CIF offset: their numbers start at 10001, as tblVAuswertung's and
		/// tblVDarstellung's Offset() migrates every number below 10000.
		/// </summary>
		public static SalNumber CiBestimmeMax(SalString sTabelle, SalString sSpalte)
		{
			string tabelle = ((string)sTabelle).Trim().ToLowerInvariant();
			int erste = tabelle == "cif_auswertung" || tabelle == "cif_darstellung" ? 10000 : 0;
			MaxLocals l = new MaxLocals();
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return 0;
			try
			{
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
				hSql.Disconnect();
			}
		}

		/// <summary>
		/// Checks a key-figure formula (accounts in [], account groups in {}, numbers, + - * / and brackets): FALSE with the
		/// reason in <paramref name="sMeldung"/> when it cannot be read or names an account or group the firm does not have.
		/// </summary>
		public static SalBoolean CheckFormel(SalSqlHandle hSql, SalString sFormel, ref SalString sMeldung)
		{
			fcCif_Kennzahl k = new fcCif_Kennzahl();
			return k.PrüfeFormel(hSql, sFormel, ref sMeldung);
		}
		#endregion

		#region Liquidity planning
		/// <summary>Name of an element type (CI_LIQUI_ElementenTyp / CI_LIQUI_ELEMENTE).</summary>
		public static SalString CifLiquiGetElementenTypX(SalNumber nTyp)
		{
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

		/// <summary>Text of a load option (CI_LIQUI_LoadOptions).</summary>
		public static SalString CifLiquiGetLoadOptionNameX(SalNumber nOption)
		{
			switch ((int)nOption)
			{
				case (int)CI_LIQUI_LoadOptions.gdat_selected: return BasisInt.NLSTranslate("Alle Zeilen der ausgewählten Elemente laden");
				case (int)CI_LIQUI_LoadOptions.gdat_change: return BasisInt.NLSTranslate("Nur geänderte Zeilen der ausgewählten Elemente laden");
				case (int)CI_LIQUI_LoadOptions.gdat_noXform: return BasisInt.NLSTranslate("Korrekturen der Zahlungen nicht übernehmen");
				case (int)CI_LIQUI_LoadOptions.gdat_noLog: return BasisInt.NLSTranslate("Protokoll der ausgeführten Aktionen anzeigen");
				default: return SalString.Null;
			}
		}

		private sealed class TabelleLocals
		{
			public SalNumber nDa = 0;
		}

		/// <summary>
		/// Element types whose data come from the merchandise system (sales orders, purchase orders): TRUE when its table
		/// is in the database; otherwise a message and FALSE.
		/// </summary>
		public static SalNumber CifLiquiCheckAuftragBestellungTable(SalNumber nTyp)
		{
			string tabelle = nTyp == (int)CI_LIQUI_ELEMENTE.LiquidiPlanEinzel ? "wws_bestellung" : "wws_auftrag";
			TabelleLocals l = new TabelleLocals();
			SalSqlHandle hSql = new SalSqlHandle();
			bool da = false;
			if (hSql.Connect())
			{
				using (new SqlContext(l))
				{
					da = hSql.PrepareAndExecute("SELECT COUNT(*) FROM information_schema.tables WHERE table_name = '" + tabelle + "'\r\nINTO :nDa")
						&& hSql.FetchNext(ref BasisVar.gnSqlFetch) && l.nDa > 0;
				}
				hSql.Disconnect();
			}
			if (!da)
			{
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

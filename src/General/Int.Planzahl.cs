using System.Collections.Generic;
using System.Globalization;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using BasisInt = Pelsaria.PelsaLin.Basis.Int;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Functions of the General module for the plan figures (periods of the fiscal year, currencies).</summary>
	public static partial class Int
	{
		/// <summary>Calendar month in which the firm's fiscal year begins (1 when it is the calendar year).</summary>
		private static int GeschäftsjahrBeginnMonat()
		{
			if (!BasisVar.gbFirmaAbweichGeschäftsjahr || BasisVar.gdtGeschäftsjahresbeginn.IsNull)
				return 1;
			return BasisVar.gdtGeschäftsjahresbeginn.Value.Month;
		}

		/// <summary>The period of the fiscal year (1..12) that calendar month <paramref name="nMonat"/> (1..12) is.</summary>
		public static SalNumber FiPeriode_GetRel(SalNumber nMonat)
		{
			if (nMonat.IsNull || nMonat < 1 || nMonat > 12)
				return nMonat;
			return ((int)nMonat - GeschäftsjahrBeginnMonat() + 12) % 12 + 1;
		}

		/// <summary>The calendar month (1..12) of period <paramref name="nPeriode"/> (1..12) of the fiscal year.</summary>
		public static SalNumber FiPeriode_GetAbs(SalNumber nPeriode)
		{
			if (nPeriode.IsNull || nPeriode < 1 || nPeriode > 12)
				return nPeriode;
			return (GeschäftsjahrBeginnMonat() - 1 + (int)nPeriode - 1) % 12 + 1;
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
	}
}

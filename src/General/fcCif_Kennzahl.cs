/*
 * Evaluates key-figure formulas. A recursive-descent Leser turns the text into a Knoten tree.
 * Rechnen walks the tree, and each account or group reference is summed from period balances or
 * plan figures through one SQL query per fiscal year. Results are cached in werte under a key that
 * includes every period and plan setting, so the i_* fields may change between calls. Init and
 * DeInit manage the connection and clear the cache. EvaluateFormel opens and closes a connection
 * itself when none is valid. PrüfeFormel checks the syntax and that every referenced account and
 * group exists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BasisInt = Pelsaria.PelsaLin.Basis.Int;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	// Kennzahl (fibu_kennzahl): ihre Formel für einen Zeitraum. [Konto], {Kontogruppe} (c_konten der Bilanzgruppe aus
	// fibu_gruppierung), Zahlen, + - * / und Klammern; Konto und Gruppe stehen für den Saldo (Soll - Haben) bzw. die
	// Planzahlen des Szenarios (0: das erste des Mandanten). Eine Division durch 0 ergibt NULL.
	public class fcCif_Kennzahl
	{
		/// <summary>
		/// Start of the period range; a missing or nonpositive year or period gives an empty range.
		/// </summary>
		public SalNumber i_nMyJahrVon = 0;
		public SalNumber i_nMyPeriodeVon = 0;
		/// <summary>
		/// End of the period range; missing or nonpositive values select the "per" mode in
		/// Perioden.
		/// </summary>
		public SalNumber i_nMyJahrBis = 0;
		public SalNumber i_nMyPeriodeBis = 0;
		/// <summary>
		/// Nonzero reads plan figures from cif_planzahl instead of debit minus credit balances.
		/// </summary>
		public SalNumber i_bRep_MitPlan = 0;
		/// <summary>
		/// Greater than 0 restricts the sums to the booking circles assigned to this evaluation
		/// circle.
		/// </summary>
		public SalNumber i_nRep_Kreis = 0;
		public SalNumber i_nSzenario = 0;
		public SalString i_sName = "";

		private SalSqlHandle hSql = SalSqlHandle.Null;
		/// <summary>
		/// True only when Init opened hSql itself; DeInit disconnects only then.
		/// </summary>
		private bool eigeneVerbindung;
		/// <summary>
		/// Cached sums per reference and settings; cleared only by Init and DeInit.
		/// </summary>
		private readonly Dictionary<string, decimal> werte = new Dictionary<string, decimal>();

		private sealed class Locals
		{
			public SalNumber nWert = 0;
			public SalString sText = "";
		}

		public SalBoolean Init()
		{
			werte.Clear();
			// A valid cursor is kept; only the cache is cleared.
			if (BasisInt.SqlCursorIsValid(hSql))
				return true;
			hSql = new SalSqlHandle();
			eigeneVerbindung = hSql.Connect();
			// False when the connection cannot be opened.
			return eigeneVerbindung;
		}

		public SalBoolean DeInit()
		{
			werte.Clear();
			if (eigeneVerbindung && BasisInt.SqlCursorIsValid(hSql))
				hSql.Disconnect();
			eigeneVerbindung = false;
			hSql = SalSqlHandle.Null;
			return true;
		}

		public SalNumber EvaluateFormel(SalString sFormel)
		{
			Knoten k;
			try
			{
				// A syntax error gives NULL without a message; PrüfeFormel is the place to get the
				// text.
				k = new Leser(sFormel).Lesen();
			}
			catch (FormelFehler)
			{
				return SalNumber.Null;
			}
			bool verbunden = BasisInt.SqlCursorIsValid(hSql);
			if (!verbunden)
				Init();
			try
			{
				// Any NULL part (failed query, unreadable group, division by 0) makes the whole
				// result NULL.
				decimal? d = Rechnen(k);
				return d.HasValue ? new SalNumber(d.Value) : SalNumber.Null;
			}
			finally
			{
				// Only a connection opened for this call is closed, and that also clears the
				// cache.
				if (!verbunden)
					DeInit();
			}
		}

		public SalBoolean PrüfeFormel(SalSqlHandle hPruef, SalString sFormel, ref SalString sMeldung)
		{
			Knoten k;
			try
			{
				k = new Leser(sFormel).Lesen();
			}
			catch (FormelFehler f)
			{
				sMeldung = f.Message;
				return false;
			}
			// Uses the caller's cursor when valid, otherwise its own. If that cannot connect, the
			// first query fails and reports that the formula cannot be checked.
			SalSqlHandle h = BasisInt.SqlCursorIsValid(hPruef) ? hPruef : new SalSqlHandle();
			bool eigene = h != hPruef && h.Connect();
			try
			{
				// References are checked depth first, left before right, and the first missing one
				// ends the check with its name.
				foreach (Knoten b in k.Bezüge())
				{
					Locals l = new Locals();
					string sql = b.Art == '['
						? "SELECT COUNT(*) FROM fibu_konto WHERE i_firm_refid = " + BasisVar.gsFirmRefID + " AND i_konto = " + b.Name + "\r\nINTO :nWert"
						: "SELECT COUNT(*) FROM fibu_gruppierung WHERE i_firm_refid = " + BasisVar.gsFirmRefID + " AND si_kennung = " + GruppenKennung
							+ " AND " + GruppenBedingung(b.Name) + "\r\nINTO :nWert";
					using (new SqlContext(l))
					{
						if (!h.PrepareAndExecute(sql) || !h.FetchNext(ref BasisVar.gnSqlFetch))
						{
							sMeldung = BasisInt.NLSTranslate("Die Formel kann nicht geprüft werden.");
							return false;
						}
					}
					if (l.nWert == 0)
					{
						sMeldung = b.Art == '['
							? BasisInt.NLSStrReplaceX(BasisInt.NLSTranslate("Das Konto ##1 der Formel ist nicht vorhanden."), b.Name)
							: BasisInt.NLSStrReplaceX(BasisInt.NLSTranslate("Die Kontogruppe ##1 der Formel ist nicht vorhanden."), b.Name);
						return false;
					}
				}
				// On success sMeldung is set to null.
				sMeldung = SalString.Null;
				return true;
			}
			finally
			{
				if (eigene)
					h.Disconnect();
			}
		}

		private static readonly int GruppenKennung = (int)Basis.Enums.FI_KontogruppeKennung.Bilanz;

		private static string GruppenBedingung(string name)
		{
			// Example: "{12}" gives "i_gruppe = 12", "{Umsatz}" gives "c_gruppe = 'Umsatz'".
			return IsZahl(name) ? "i_gruppe = " + name : "c_gruppe = '" + BasisInt.SqlFormatString(name) + "'";
		}

		private static bool IsZahl(string s)
		{
			// Plain digits only, 1 to 9 characters, so the value fits an int; no sign, no decimal
			// point. Account names in [] must pass this as well.
			return s.Length > 0 && s.Length < 10 && int.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out _);
		}

		#region evaluation
		private decimal? Rechnen(Knoten k)
		{
			switch (k.Art)
			{
				case 'n':
					return k.Zahl;
				case '[':
				case '{':
					return Wert(k);
				case '~':
					decimal? w = Rechnen(k.Links);
					// Sign change; NULL stays NULL.
					return w.HasValue ? -w.Value : (decimal?)null;
				default:
					decimal? a = Rechnen(k.Links);
					decimal? b = Rechnen(k.Rechts);
					if (!a.HasValue || !b.HasValue)
						return null;
					switch (k.Art)
					{
						case '+': return a.Value + b.Value;
						case '-': return a.Value - b.Value;
						case '*': return a.Value * b.Value;
						// '/' is the only operator left. A zero divisor gives NULL: 10/0 is NULL,
						// 10/4 is 2.5.
						default: return b.Value == 0m ? (decimal?)null : a.Value / b.Value;
					}
			}
		}

		private decimal? Wert(Knoten k)
		{
			// The key holds the kind, the name and every period, plan, circle and scenario
			// setting, so changing any of them creates a new entry.
			string schlüssel = k.Art + k.Name + "|" + i_nMyJahrVon + "/" + i_nMyPeriodeVon + "-" + i_nMyJahrBis + "/" + i_nMyPeriodeBis
				+ "|" + i_bRep_MitPlan + "|" + i_nRep_Kreis + "|" + i_nSzenario;
			if (werte.TryGetValue(schlüssel, out decimal gemerkt))
				return gemerkt;
			string konten;
			if (k.Art == '[')
			{
				konten = "i_konto = " + k.Name;
			}
			else
			{
				SalString liste = SalString.Null;
				if (!GruppenKonten(k.Name, ref liste))
					return null;
				konten = ((string)BasisInt.SqlTranslateListX("i_konto", liste)).Trim();
				// An empty account list of the group counts as 0 and is cached.
				if (konten.Length == 0)
				{
					werte[schlüssel] = 0m;
					return 0m;
				}
				// The trimmed list condition begins with "AND ", which is cut off so it can stand
				// inside parentheses.
				konten = konten.Substring(4); // ohne "AND "
			}
			decimal summe = 0m;
			// An empty period range gives a cached sum of 0.
			foreach (JahrPerioden j in Perioden())
			{
				decimal? teil = Summe(konten, j);
				// One failing year makes the whole reference NULL, uncached.
				if (!teil.HasValue)
					return null;
				summe += teil.Value;
			}
			werte[schlüssel] = summe;
			return summe;
		}

		private bool GruppenKonten(string name, ref SalString liste)
		{
			Locals l = new Locals();
			using (new SqlContext(l))
			{
				if (!hSql.PrepareAndExecute("SELECT c_konten FROM fibu_gruppierung WHERE i_firm_refid = " + BasisVar.gsFirmRefID
					+ " AND si_kennung = " + GruppenKennung + " AND " + GruppenBedingung(name) + "\r\nINTO :sText"))
					return false;
				SalNumber fetch = 0;
				// If no row is fetched, the group counts as unreadable.
				if (!hSql.FetchNext(ref fetch))
					return false;
			}
			liste = l.sText;
			return true;
		}

		private decimal? Summe(string konten, JahrPerioden j)
		{
			StringBuilder ausdruck = new StringBuilder();
			// One term per period column. Example: periods 3 to 5 with balances give three "soll
			// minus haben" terms joined by " + ".
			for (int p = j.Von; p <= j.Bis; p++)
			{
				if (ausdruck.Length > 0)
					ausdruck.Append(" + ");
				if (i_bRep_MitPlan)
					ausdruck.Append("COALESCE(dec_plan_").Append(p).Append(", 0)");
				else
					ausdruck.Append("COALESCE(dec_soll_").Append(p).Append(", 0) - COALESCE(dec_haben_").Append(p).Append(", 0)");
			}
			// COALESCE makes the sum 0 when no row matches.
			string sql = "SELECT COALESCE(SUM(" + ausdruck + "), 0)\r\nFROM " + (i_bRep_MitPlan ? "cif_planzahl" : "fibu_periodensaldo")
				+ "\r\nWHERE i_firm_refid = " + BasisVar.gsFirmRefID + " AND si_jahr = " + j.Jahr + " AND (" + konten + ")";
			if (i_bRep_MitPlan)
				sql += " AND i_szenario_refid = " + Szenario().ToString(0);
			if (i_nRep_Kreis > 0)
				sql += "\r\nAND i_buchungskreis IN (SELECT i_buchungskreis FROM fibu_kreiszuordnung WHERE i_firm_refid = "
					+ BasisVar.gsFirmRefID + " AND i_auswertungskreis = " + i_nRep_Kreis.ToString(0) + ")";
			Locals l = new Locals();
			using (new SqlContext(l))
			{
				SalNumber fetch = 0;
				if (!hSql.PrepareAndExecute(sql + "\r\nINTO :nWert") || !hSql.FetchNext(ref fetch))
					return null;
			}
			return l.nWert.Value;
		}

		/// <summary>
		/// First scenario of the client, looked up once and kept for the object's lifetime; Init
		/// and DeInit do not reset it.
		/// </summary>
		private SalNumber szenario = SalNumber.Null;

		private SalNumber Szenario()
		{
			if (i_nSzenario > 0)
				return i_nSzenario;
			if (szenario.IsNull)
			{
				Locals l = new Locals();
				using (new SqlContext(l))
				{
					SalNumber fetch = 0;
					// Without a scenario, or when the query fails, 0 is used.
					szenario = hSql.PrepareAndExecute("SELECT COALESCE(MIN(i_szenario_refid), 0) FROM cif_szenario WHERE i_firm_refid = "
						+ BasisVar.gsFirmRefID + "\r\nINTO :nWert") && hSql.FetchNext(ref fetch) ? l.nWert : (SalNumber)0;
				}
			}
			return szenario;
		}

		private struct JahrPerioden
		{
			public int Jahr, Von, Bis;
		}

		private List<JahrPerioden> Perioden()
		{
			List<JahrPerioden> liste = new List<JahrPerioden>();
			if (i_nMyJahrVon.IsNull || i_nMyJahrVon <= 0 || i_nMyPeriodeVon.IsNull || i_nMyPeriodeVon < 1)
				return liste;
			// Months are turned into fiscal periods clamped to 1..12.
			int jahrVon = i_nMyJahrVon, relVon = FiPeriode_Rel(i_nMyPeriodeVon);
			int jahrBis, relBis;
			if (i_nMyJahrBis.IsNull || i_nMyJahrBis <= 0 || i_nMyPeriodeBis.IsNull || i_nMyPeriodeBis < 1)
			{
				// "per": von der ersten Periode des Geschäftsjahres bis zum Monat
				jahrBis = jahrVon;
				relBis = relVon;
				relVon = 1;
			}
			else
			{
				jahrBis = i_nMyJahrBis;
				relBis = FiPeriode_Rel(i_nMyPeriodeBis);
			}
			// Splits the range per fiscal year. Example: 2022 period 10 to 2023 period 3 gives
			// (2022, 10..12) and (2023, 1..3).
			for (int jahr = jahrVon; jahr <= jahrBis; jahr++)
			{
				int von = jahr == jahrVon ? relVon : 1;
				int bis = jahr == jahrBis ? relBis : 12;
				// A start period after the end period in the same year yields no entry.
				if (von <= bis)
					liste.Add(new JahrPerioden { Jahr = jahr, Von = von, Bis = bis });
			}
			return liste;
		}

		private static int FiPeriode_Rel(SalNumber nMonat)
		{
			int p = Int.FiPeriode_GetRel(nMonat);
			// Clamp: 0 becomes 1, 13 becomes 12.
			return p < 1 ? 1 : p > 12 ? 12 : p;
		}
		#endregion

		#region formula reader
		private sealed class FormelFehler : Exception
		{
			public FormelFehler(string text) : base(text)
			{
			}
		}

		// Art: 'n' Zahl, '[' Konto, '{' Gruppe, '~' Vorzeichenwechsel, sonst der Operator
		private sealed class Knoten
		{
			public char Art;
			public decimal Zahl;
			public string Name;
			public Knoten Links, Rechts;

			/// <summary>
			/// Depth first: the node itself, then its left subtree, then its right one.
			/// </summary>
			public IEnumerable<Knoten> Bezüge()
			{
				if (Art == '[' || Art == '{')
					yield return this;
				if (Links != null)
					foreach (Knoten k in Links.Bezüge())
						yield return k;
				if (Rechts != null)
					foreach (Knoten k in Rechts.Bezüge())
						yield return k;
			}
		}

		// Summe := Produkt {(+|-) Produkt}; Produkt := Faktor {(*|/) Faktor}; Faktor := [-|+] (Zahl | [Konto] | {Gruppe} | (Summe))
		private sealed class Leser
		{
			private readonly string s;
			/// <summary>
			/// Current read position; every reader method advances it past what it consumed.
			/// </summary>
			private int i;

			public Leser(string formel)
			{
				s = formel ?? "";
			}

			public Knoten Lesen()
			{
				if (s.Trim().Length == 0)
					throw new FormelFehler(BasisInt.NLSTranslate("Bitte geben Sie die Formel ein."));
				Knoten k = Summe();
				Leer();
				// Text left after a complete expression is an error. Example: "1 2" fails at
				// position 3.
				if (i < s.Length)
					throw Fehler();
				return k;
			}

			private FormelFehler Fehler()
			{
				// The position is reported 1-based.
				return new FormelFehler(BasisInt.NLSStrReplaceX(BasisInt.NLSTranslate(
					"Die Formel ist fehlerhaft (an Stelle ##1). Operatoren: '+' '-' '*' '/', Kontogruppen in '{}', Konten in '[]'."), (i + 1).ToString()));
			}

			private void Leer()
			{
				while (i < s.Length && char.IsWhiteSpace(s[i]))
					i++;
			}

			private Knoten Summe()
			{
				Knoten k = Produkt();
				// Operators chain to the left: "8-3-2" is (8-3)-2 = 3.
				for (Leer(); i < s.Length && (s[i] == '+' || s[i] == '-'); Leer())
				{
					char op = s[i++];
					k = new Knoten { Art = op, Links = k, Rechts = Produkt() };
				}
				return k;
			}

			private Knoten Produkt()
			{
				Knoten k = Faktor();
				for (Leer(); i < s.Length && (s[i] == '*' || s[i] == '/'); Leer())
				{
					char op = s[i++];
					k = new Knoten { Art = op, Links = k, Rechts = Faktor() };
				}
				return k;
			}

			private Knoten Faktor()
			{
				Leer();
				if (i >= s.Length)
					throw Fehler();
				char c = s[i];
				if (c == '-' || c == '+')
				{
					i++;
					Knoten f = Faktor();
					// Unary plus is dropped and minus wraps the factor in '~'; the recursion
					// allows "--5" = 5.
					return c == '-' ? new Knoten { Art = '~', Links = f } : f;
				}
				if (c == '(')
				{
					i++;
					Knoten k = Summe();
					Leer();
					if (i >= s.Length || s[i] != ')')
						throw Fehler();
					i++;
					return k;
				}
				if (c == '[' || c == '{')
				{
					char ende = c == '[' ? ']' : '}';
					// The name runs to the first closing bracket, so brackets do not nest; "[ 4000
					// ]" yields "4000".
					int zu = s.IndexOf(ende, i + 1);
					if (zu < 0)
						throw Fehler();
					string name = s.Substring(i + 1, zu - i - 1).Trim();
					// An empty name, or an account name that is not plain digits, is an error.
					if (name.Length == 0 || (c == '[' && !IsZahl(name)))
						throw Fehler();
					i = zu + 1;
					return new Knoten { Art = c, Name = name };
				}
				if (char.IsDigit(c) || c == ',' || c == '.')
				{
					int start = i;
					while (i < s.Length && (char.IsDigit(s[i]) || s[i] == ',' || s[i] == '.'))
						i++;
					// Comma and dot both act as the decimal point: "1,5" is 1.5. "1.2.3" fails and
					// is reported at the start of the number.
					string zahl = s.Substring(start, i - start).Replace(',', '.');
					if (!decimal.TryParse(zahl, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decimal d))
					{
						i = start;
						throw Fehler();
					}
					return new Knoten { Art = 'n', Zahl = d };
				}
				throw Fehler();
			}
		}
		#endregion
	}
}

using System;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BasisInt = Pelsaria.PelsaLin.Basis.Int;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Functions of the General module for the reports: the report preview, periods, key-figure formulas, the liquidity planning.</summary>
	public static partial class Int
	{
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
		/// <summary>
		/// An amount as the liquidity report keeps it: text in the format gsDecimalFormat (with the user's group and
		/// decimal separators) back to the number; 0 for an empty text, Null for a text that is no amount.
		/// </summary>
		public static SalNumber CifBetragX(SalString sBetrag)
		{
			string s = ((string)sBetrag).Trim();
			if (s.Length == 0)
				return 0;
			decimal d;
			if (decimal.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out d))
				return d;
			return SalNumber.Null;
		}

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

/*
 * Holds the period range of an evaluation as absolute periods with calendar years, plus the first
 * and last day derived from them and the output settings. SetzeGeschäftsjahrPerioden converts
 * fiscal year and period through Basis and Int helpers and hands the result to SetzePerioden,
 * which fills all range fields. The account-sheet field uses Text as part of its window key.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// Zeitraum und Ausgabe einer FIBU-Auswertung (GuV, Bilanz, Kontoblatt)
	public class fcFi_ZeitAus
	{
		// 3 Perioden von / bis, 4 eine Periode ("per")
		public SalNumber nZeitArt = 0;
		/// <summary>
		/// All period fields are null until SetzePerioden runs, and Clear sets them back to null.
		/// </summary>
		public SalNumber nAbsPeriodeVon = SalNumber.Null;
		public SalNumber nKaJahrVon = SalNumber.Null;
		public SalNumber nAbsPeriodeBis = SalNumber.Null;
		public SalNumber nKaJahrBis = SalNumber.Null;
		public SalNumber nGeJahrVon = SalNumber.Null;
		public SalDateTime dtVon = SalDateTime.Null;
		public SalDateTime dtBis = SalDateTime.Null;
		public SalNumber i_nAuswertungskreis = 0;
		public SalNumber nAufbauID = SalNumber.Null;
		// 1 Formularfenster, 4 Tabellenfenster
		public SalNumber nAusgabeArt = 1;
		// Mandant des Drilldowns eines konsolidierten Reports (0: der offene)
		public SalNumber nDrilldownMandant = 0;

		/// <summary>
		/// Restores the same values the field initializers give, including i_nAuswertungskreis 0
		/// and nAusgabeArt 1.
		/// </summary>
		public void Clear()
		{
			nZeitArt = 0;
			nAbsPeriodeVon = SalNumber.Null;
			nKaJahrVon = SalNumber.Null;
			nAbsPeriodeBis = SalNumber.Null;
			nKaJahrBis = SalNumber.Null;
			nGeJahrVon = SalNumber.Null;
			dtVon = SalDateTime.Null;
			dtBis = SalDateTime.Null;
			i_nAuswertungskreis = 0;
			nAufbauID = SalNumber.Null;
			nAusgabeArt = 1;
			nDrilldownMandant = 0;
		}

		public void SetzePerioden(SalNumber jahrVon, SalNumber periodeVon, SalNumber jahrBis, SalNumber periodeBis)
		{
			// This always sets the from/to type 3, even when start and end are the same period.
			nZeitArt = 3;
			nKaJahrVon = jahrVon;
			nAbsPeriodeVon = periodeVon;
			nKaJahrBis = jahrBis;
			nAbsPeriodeBis = periodeBis;
			// nGeJahrVon takes the same year value as nKaJahrVon.
			nGeJahrVon = jahrVon;
			// A null year or period gives a null date; otherwise, e.g., year 2024 and period 3
			// give 1.3.2024.
			dtVon = jahrVon.IsNull || periodeVon.IsNull ? SalDateTime.Null : new SalDateTime((int)jahrVon, Monat(periodeVon), 1);
			// The end date is the last day of the end month, as computed by Basis.Int.DateMonthEnd
			// from the first of that month.
			dtBis = jahrBis.IsNull || periodeBis.IsNull ? SalDateTime.Null : Basis.Int.DateMonthEnd(new SalDateTime((int)jahrBis, Monat(periodeBis), 1));
		}

		// Geschäftsjahr und Periode (gnFi_VariabelPer*) als Kalenderjahr und Monat
		public void SetzeGeschäftsjahrPerioden(SalNumber jahrVon, SalNumber periodeVon, SalNumber jahrBis, SalNumber periodeBis)
		{
			SetzePerioden(Basis.Int.GlobalErmKalenderjahr(jahrVon, periodeVon), Int.FiPeriode_GetAbs(periodeVon),
				Basis.Int.GlobalErmKalenderjahr(jahrBis, periodeBis), Int.FiPeriode_GetAbs(periodeBis));
		}

		/// <summary>
		/// Clamps the period to a month so that a date can always be built, e.g. 0 gives 1 and 13
		/// gives 12.
		/// </summary>
		private static int Monat(SalNumber periode)
		{
			int p = (int)periode;
			return p < 1 ? 1 : p > 12 ? 12 : p;
		}

		public SalString Text()
		{
			string von = nAbsPeriodeVon.ToString() + "/" + nKaJahrVon.ToString();
			// Gives only "period/year" when no end is set or the end equals the start, e.g.
			// "3/2024". Otherwise it gives "1/2024 - 12/2024".
			if (nAbsPeriodeBis.IsNull || (nAbsPeriodeBis == nAbsPeriodeVon && nKaJahrBis == nKaJahrVon))
			{
				return von;
			}
			return von + " - " + nAbsPeriodeBis.ToString() + "/" + nKaJahrBis.ToString();
		}
	}
}

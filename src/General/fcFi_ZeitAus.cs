using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Time range and output of a FIBU evaluation (GuV, Bilanz, account sheet): the periods (absolute period and
	/// calendar year from / to, business year), the first date, the kind of range, the Auswertungskreis, the layout
	/// (Aufbau) and how it is shown (1 form window, 4 table window); in a drill-down the firm it is for.
	/// </summary>
	public class fcFi_ZeitAus
	{
		/// <summary>Kind of range: 3 periods from / to, 4 one period ("per").</summary>
		public SalNumber nZeitArt = 0;
		public SalNumber nAbsPeriodeVon = SalNumber.Null;
		public SalNumber nKaJahrVon = SalNumber.Null;
		public SalNumber nAbsPeriodeBis = SalNumber.Null;
		public SalNumber nKaJahrBis = SalNumber.Null;
		public SalNumber nGeJahrVon = SalNumber.Null;
		public SalDateTime dtVon = SalDateTime.Null;
		public SalDateTime dtBis = SalDateTime.Null;
		public SalNumber i_nAuswertungskreis = 0;
		public SalNumber nAufbauID = SalNumber.Null;
		/// <summary>1: form window, 4: table window.</summary>
		public SalNumber nAusgabeArt = 1;
		/// <summary>The firm a drill-down of a consolidated report is for (0: the open firm).</summary>
		public SalNumber nDrilldownMandant = 0;

		/// <summary>Back to "no range".</summary>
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

		/// <summary>Sets the range to the periods jahrVon/periodeVon .. jahrBis/periodeBis (calendar months).</summary>
		public void SetzePerioden(SalNumber jahrVon, SalNumber periodeVon, SalNumber jahrBis, SalNumber periodeBis)
		{
			nZeitArt = 3;
			nKaJahrVon = jahrVon;
			nAbsPeriodeVon = periodeVon;
			nKaJahrBis = jahrBis;
			nAbsPeriodeBis = periodeBis;
			nGeJahrVon = jahrVon;
			dtVon = jahrVon.IsNull || periodeVon.IsNull ? SalDateTime.Null : new SalDateTime((int)jahrVon, Monat(periodeVon), 1);
			dtBis = jahrBis.IsNull || periodeBis.IsNull ? SalDateTime.Null : Basis.Int.DateMonthEnd(new SalDateTime((int)jahrBis, Monat(periodeBis), 1));
		}

		private static int Monat(SalNumber periode)
		{
			int p = (int)periode;
			return p < 1 ? 1 : p > 12 ? 12 : p;
		}

		/// <summary>The range as text ("1/2024 - 12/2024").</summary>
		public SalString Text()
		{
			string von = nAbsPeriodeVon.ToString() + "/" + nKaJahrVon.ToString();
			if (nAbsPeriodeBis.IsNull || (nAbsPeriodeBis == nAbsPeriodeVon && nKaJahrBis == nKaJahrVon))
			{
				return von;
			}
			return von + " - " + nAbsPeriodeBis.ToString() + "/" + nKaJahrBis.ToString();
		}
	}
}

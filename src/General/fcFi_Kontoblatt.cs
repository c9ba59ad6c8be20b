/*
 * Resets a ZeitAus for an account-sheet drilldown and sets its range from fiscal-year periods,
 * keeping only the Auswertungskreis.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class fcFi_Kontoblatt
	{
		public SalBoolean InitZeitraumAuswahlCif(fcFi_ZeitAus zeitAus, SalNumber konto, SalNumber jahrVon, SalNumber periodeVon, SalNumber jahrBis, SalNumber periodeBis)
		{
			// Clear sets i_nAuswertungskreis to 0, so it is saved first and written back
			// afterwards.
			SalNumber auswertungskreis = zeitAus.i_nAuswertungskreis;
			zeitAus.Clear();
			zeitAus.i_nAuswertungskreis = auswertungskreis;
			zeitAus.SetzeGeschäftsjahrPerioden(jahrVon, periodeVon, jahrBis, periodeBis);
			return true;
		}
	}
}

using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>The account sheet (Kontoblatt) an MDI field opens: which account, for which time range.</summary>
	public class fcFi_Kontoblatt
	{
		/// <summary>
		/// Sets the time range of an account sheet opened from Chefinfo: the account, and the periods from / to
		/// of the Chefinfo report (the variable period).
		/// </summary>
		public SalBoolean InitZeitraumAuswahlCif(fcFi_ZeitAus zeitAus, SalNumber konto, SalNumber jahrVon, SalNumber periodeVon, SalNumber jahrBis, SalNumber periodeBis)
		{
			SalNumber auswertungskreis = zeitAus.i_nAuswertungskreis;
			zeitAus.Clear();
			zeitAus.i_nAuswertungskreis = auswertungskreis;
			zeitAus.SetzePerioden(jahrVon, periodeVon, jahrBis, periodeBis);
			return true;
		}
	}
}

using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class fcFi_Kontoblatt
	{
		public SalBoolean InitZeitraumAuswahlCif(fcFi_ZeitAus zeitAus, SalNumber konto, SalNumber jahrVon, SalNumber periodeVon, SalNumber jahrBis, SalNumber periodeBis)
		{
			SalNumber auswertungskreis = zeitAus.i_nAuswertungskreis;
			zeitAus.Clear();
			zeitAus.i_nAuswertungskreis = auswertungskreis;
			zeitAus.SetzePerioden(Basis.Int.GlobalErmKalenderjahr(jahrVon, periodeVon), Int.FiPeriode_GetAbs(periodeVon), Basis.Int.GlobalErmKalenderjahr(jahrBis, periodeBis), Int.FiPeriode_GetAbs(periodeBis));
			return true;
		}
	}
}

using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// Zeitraum eines Chefinfo-Reports; JahrBis / PeriodeBis 0: "per" den Monat, ab Beginn des Geschäftsjahres
	public class fcCif_DrilldownPeriode
	{
		public SalNumber nMyJahrVon = 0;
		public SalNumber nMyPeriodeVon = 0;
		public SalNumber nMyJahrBis = 0;
		public SalNumber nMyPeriodeBis = 0;

		public SalBoolean InitMyPeriode(SalNumber nJahrVon, SalNumber nPeriodeVon, SalNumber nJahrBis, SalNumber nPeriodeBis)
		{
			nMyJahrVon = nJahrVon;
			nMyPeriodeVon = nPeriodeVon;
			nMyJahrBis = nJahrBis;
			nMyPeriodeBis = nPeriodeBis;
			return true;
		}
	}
}

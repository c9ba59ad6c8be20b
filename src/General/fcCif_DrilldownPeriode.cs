using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>The period a Chefinfo report runs for: business year and month from / to (to 0: "per" the month, from the year's start).</summary>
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

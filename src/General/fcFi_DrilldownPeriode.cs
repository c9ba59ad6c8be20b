namespace Pelsaria.PelsaLin.General
{
	// Periode eines Report-Drilldowns: es wird keine globale Periode gesichert, also auch keine zurückgeschrieben
	public class fcFi_DrilldownPeriode
	{
		public void GetMyPeriodeFromGlobal()
		{
		}

		public void RestoreGlobalPeriode()
		{
		}
	}
}

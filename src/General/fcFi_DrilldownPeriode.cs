namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// The global variable period (gnFi_VariabelPer*) during a report drill-down: the window opened takes it over as
	/// its own (GetMyPeriodeFromGlobal); nothing here keeps the global period, so there is none to put back
	/// (RestoreGlobalPeriode).
	/// </summary>
	public class fcFi_DrilldownPeriode
	{
		/// <summary>Takes the global period as the drill-down's own.</summary>
		public void GetMyPeriodeFromGlobal()
		{
		}

		/// <summary>Puts back the global period a drill-down kept: no caller keeps one, so there is nothing to do.</summary>
		public void RestoreGlobalPeriode()
		{
		}
	}
}

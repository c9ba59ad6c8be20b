using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// The global variable period (gnFi_VariabelPer*) during a report drill-down: the window opened takes it over as
	/// its own (GetMyPeriodeFromGlobal); nothing here keeps the global period, so there is none to put back
	/// (RestoreGlobalPeriode).
	/// </summary>
	public class fcFi_DrilldownPeriode
	{
		public SalNumber nMyJahrVon = SalNumber.Null;
		public SalNumber nMyPeriodeVon = SalNumber.Null;
		public SalNumber nMyJahrBis = SalNumber.Null;
		public SalNumber nMyPeriodeBis = SalNumber.Null;

		/// <summary>Takes the global period as the drill-down's own.</summary>
		public void GetMyPeriodeFromGlobal()
		{
			nMyJahrVon = Var.Statics.gnFi_VariabelPerJahrVon;
			nMyPeriodeVon = Var.Statics.gnFi_VariabelPerPeriodeVon;
			nMyJahrBis = Var.Statics.gnFi_VariabelPerJahrBis;
			nMyPeriodeBis = Var.Statics.gnFi_VariabelPerPeriodeBis;
		}

		/// <summary>Puts back the global period a drill-down kept: no caller keeps one, so there is nothing to do.</summary>
		public void RestoreGlobalPeriode()
		{
		}
	}
}

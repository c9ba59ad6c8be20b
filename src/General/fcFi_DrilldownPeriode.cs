using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// The global variable period (gnFi_VariabelPer*) during a report drill-down: the drill-down sets the global
	/// period to the report column's (after SaveGlobalPeriode); the window opened takes it over as its own
	/// (GetMyPeriodeFromGlobal) and the global period is put back (RestoreGlobalPeriode).
	/// </summary>
	public class fcFi_DrilldownPeriode
	{
		public SalNumber nMyJahrVon = SalNumber.Null;
		public SalNumber nMyPeriodeVon = SalNumber.Null;
		public SalNumber nMyJahrBis = SalNumber.Null;
		public SalNumber nMyPeriodeBis = SalNumber.Null;

		private bool gesichert;
		private SalNumber jahrVon, periodeVon, jahrBis, periodeBis;

		/// <summary>Keeps the global period to put it back after the drill-down.</summary>
		public void SaveGlobalPeriode()
		{
			jahrVon = Var.Statics.gnFi_VariabelPerJahrVon;
			periodeVon = Var.Statics.gnFi_VariabelPerPeriodeVon;
			jahrBis = Var.Statics.gnFi_VariabelPerJahrBis;
			periodeBis = Var.Statics.gnFi_VariabelPerPeriodeBis;
			gesichert = true;
		}

		/// <summary>Takes the global period as the drill-down's own.</summary>
		public void GetMyPeriodeFromGlobal()
		{
			nMyJahrVon = Var.Statics.gnFi_VariabelPerJahrVon;
			nMyPeriodeVon = Var.Statics.gnFi_VariabelPerPeriodeVon;
			nMyJahrBis = Var.Statics.gnFi_VariabelPerJahrBis;
			nMyPeriodeBis = Var.Statics.gnFi_VariabelPerPeriodeBis;
		}

		/// <summary>Puts back the global period kept by SaveGlobalPeriode (nothing when none was kept).</summary>
		public void RestoreGlobalPeriode()
		{
			if (!gesichert)
			{
				return;
			}
			Var.Statics.gnFi_VariabelPerJahrVon = jahrVon;
			Var.Statics.gnFi_VariabelPerPeriodeVon = periodeVon;
			Var.Statics.gnFi_VariabelPerJahrBis = jahrBis;
			Var.Statics.gnFi_VariabelPerPeriodeBis = periodeBis;
			gesichert = false;
		}
	}
}

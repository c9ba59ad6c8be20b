namespace Pelsaria.PelsaLin.General
{
	/// <summary>Which data a data line uses in relation to the plan limit (cif_li_zeilenaufbau.si_gueltigkeit).</summary>
	public enum CI_LIQUI_ZeilenGültigkeit
	{
		/// <summary>Data of the merchandise system up to the plan limit.</summary>
		WWSDaten = 1,
		nurOffen = WWSDaten,
		/// <summary>Plan figures from the plan limit on.</summary>
		PlanDaten = 2,
		nurPlan = PlanDaten,
		/// <summary>Plan figures always.</summary>
		PlanImmer = 3,
	}
}

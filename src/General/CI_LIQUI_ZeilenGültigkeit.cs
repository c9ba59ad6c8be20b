namespace Pelsaria.PelsaLin.General
{
	// welche Daten eine Datenzeile bezogen auf die Plangrenze nimmt (cif_li_zeilenaufbau.si_gueltigkeit)
	public enum CI_LIQUI_ZeilenGültigkeit
	{
		WWSDaten = 1,
		nurOffen = WWSDaten,
		PlanDaten = 2,
		nurPlan = PlanDaten,
		PlanImmer = 3,
	}
}

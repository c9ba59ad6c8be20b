namespace Pelsaria.PelsaLin.General
{
	// Zahltag eines geplanten Monatsbetrags (cif_li_zeilenaufbau.si_zahltag)
	public enum CI_LIQUI_ZahlTag
	{
		Monatsanfang = 1,
		Monatsmitte = 2,
		Monatsende = 3,
		Wochenmitte = 4,
	}
}

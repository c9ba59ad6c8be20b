namespace Pelsaria.PelsaLin.General
{
	/// <summary>Day on which a planned monthly amount is paid (cif_li_zeilenaufbau.si_zahltag).</summary>
	public enum CI_LIQUI_ZahlTag
	{
		Monatsanfang = 1,
		Monatsmitte = 2,
		Monatsende = 3,
		/// <summary>The amount is spread over the month's weeks, paid on their Wednesdays.</summary>
		Wochenmitte = 4,
	}
}

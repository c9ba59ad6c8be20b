namespace Pelsaria.PelsaLin.General
{
	/// <summary>Kind of a line of the liquidity line structure (cif_li_zeilenaufbau.i_art), under both names the code uses.</summary>
	public enum CI_LIQUI_ZeilenArt
	{
		Ueberschrift = 1,
		Leerzeile = Ueberschrift,
		Daten = 2,
		Konto = Daten,
		Summe = 3,
		Summenzeile = Summe,
	}
}

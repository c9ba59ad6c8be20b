namespace Pelsaria.PelsaLin.General
{
	// Art einer Zeile des Liquiditäts-Zeilenaufbaus (cif_li_zeilenaufbau.i_art), unter beiden Namen des Codes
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

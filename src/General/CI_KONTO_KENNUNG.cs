namespace Pelsaria.PelsaLin.General
{
	// Kontokennungen (fibu_konto.i_kennung), die der Liquiditäts-Zeilenaufbau prüft
	public enum CI_KONTO_KENNUNG
	{
		FORDERUNG = 1,
		VERBINDLICHKEIT = 2,
	}
}

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Account codes (fibu_konto.i_kennung) the liquidity line structure checks.</summary>
	public enum CI_KONTO_KENNUNG
	{
		FORDERUNG = 1,
		VERBINDLICHKEIT = 2,
	}
}

namespace Pelsaria.PelsaLin.Basis.Enums
{
	/// <summary>Module numbers of the PelsaLin programs (PRODUKT_Modul).</summary>
	public enum Module
	{
		CIF = 1037,
	}
}

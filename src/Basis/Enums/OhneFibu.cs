namespace Pelsaria.PelsaLin.Basis.Enums
{
	// weitere Editionsbits in Var.Statics.gbOhneFibu (1 eingeschränkte Lizenz, 2 ohne FiBu)
	public enum OhneFibu
	{
		Cod_Mini = 4,
		Cod_Compact = 8,
	}
}

namespace Pelsaria.PelsaLin.Basis.Enums
{
	/// <summary>Edition bits in Var.Statics.gbOhneFibu beyond 1 (limited licence) and 2 (without FiBu).</summary>
	public enum OhneFibu
	{
		Cod_Mini = 4,
		Cod_Compact = 8,
	}
}

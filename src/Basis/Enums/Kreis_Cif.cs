/*
 * Enum with one member, Kennzahlen, whose integer value 16 callers cast or compare.
 */
namespace Pelsaria.PelsaLin.Basis.Enums
{
	public enum Kreis_Cif
	{
		Kennzahlen = 16,
	}
}

/*
 * Enum holding one module number, CIF, whose value 1037 Hilfe_Cif's comment also names.
 */
namespace Pelsaria.PelsaLin.Basis.Enums
{
	public enum Module
	{
		CIF = 1037,
	}
}

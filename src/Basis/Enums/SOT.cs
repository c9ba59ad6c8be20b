/*
 * Enum of two members with explicit, non-adjacent integer values, 24 and 69.
 */
namespace Pelsaria.PelsaLin.Basis.Enums
{
	public enum SOT
	{
		GlobalDesigner = 24,
		NummernAnzeigen = 69,
	}
}

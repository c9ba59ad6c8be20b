/*
 * Static class holding a single integer constant, RECHT_FIEs, with the value 10.
 */
namespace Pelsaria.PelsaLin.Basis.Enums
{
	public static class ClwrFens
	{
		public const int RECHT_FIEs = 10;
	}
}

/*
 * Nested static class of three integer constants. The value of beides equals eigene | euro as
 * bits.
 */
namespace Pelsaria.PelsaLin.Basis.Enums
{
	public static class MWSTEURO
	{
		public static class MW_EWS_BEIDES
		{
			public const int eigene = 1;
			public const int euro = 2;
			public const int beides = 3;
		}
	}
}

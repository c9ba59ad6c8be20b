namespace Pelsaria.PelsaLin.Basis.Enums
{
	/// <summary>Currency display of amounts for firms of the European Monetary System.</summary>
	public static class MWSTEURO
	{
		/// <summary>Which amounts are shown: own currency (bit 1), Euro (bit 2) or both.</summary>
		public static class MW_EWS_BEIDES
		{
			public const int eigene = 1;
			public const int euro = 2;
			public const int beides = 3;
		}
	}
}

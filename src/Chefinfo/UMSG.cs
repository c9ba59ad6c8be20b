namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>The messages the Basis windows send themselves after SAM_Create and at SAM_Destroy.</summary>
	public static class UMSG
	{
		public const int Create = 16393;
		public const int Destroy = 16394;
	}
}

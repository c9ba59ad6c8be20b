namespace Pelsaria.PelsaLin.Basis.Enums
{
	/// <summary>Rights of windows asked with CiFenster.Recht (numbers of the window list).</summary>
	public static class ClwrFens
	{
		/// <summary>Entering plan figures (window 10).</summary>
		public const int RECHT_FIEs = 10;
	}
}

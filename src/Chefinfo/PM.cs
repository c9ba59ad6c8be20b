namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>The program's own messages (PM_*) under the names of the line structure and column windows.</summary>
	public static class PM
	{
		public const int Sql = 16584;
		public const int Populate = 16585;
		public const int Hallo = 16686;
		public const int Edit = 16709;
		public const int Enter = 16716;
	}
}

namespace Pelsaria.PelsaLin.Chefinfo
{
	// eigene Nachrichten (PM_*) unter den Namen, die tblVCiLiquiZeilenAufbau und tblFDarSpalte verwenden
	public static class PM
	{
		public const int Sql = 16584;
		public const int Populate = 16585;
		public const int Hallo = 16686;
		public const int Edit = 16709;
		public const int Enter = 16716;
	}
}

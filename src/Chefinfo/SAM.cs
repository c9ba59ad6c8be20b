namespace Pelsaria.PelsaLin.Chefinfo
{
	// SAL-Nachrichten unter den Namen, die tblFDarSpalte verwendet
	public static class SAM
	{
		public const int Create = 8193;
		public const int Click = 8198;
		public const int RowValidate = 8221;
		public const int CreateComplete = 8248;
	}
}

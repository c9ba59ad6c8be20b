namespace Pelsaria.PelsaLin.Chefinfo
{
	// Nachrichten unter den Namen, die tblVDarstellung verwendet
	public static class WinMsg
	{
		public const int SAM_Click = 8198;
	}
}

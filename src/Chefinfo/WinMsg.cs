namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>Windows messages tblVDarstellung sends by name.</summary>
	public static class WinMsg
	{
		public const int SAM_Click = 8198;
	}
}

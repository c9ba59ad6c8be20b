namespace Pelsaria.PelsaLin.Chefinfo
{
	// Zeilen-Flags unter den Namen, die tblVDarstellung verwendet: ROW_Selected, ROW_Edited, ROW_New, ROW_MarkDeleted
	public static class WinRows
	{
		public const int Selected = 2;
		public const int Changed = 4;
		public const int Read = 8;
		public const int All = 0x20;
	}
}

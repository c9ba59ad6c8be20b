namespace Pelsaria.PelsaLin.Chefinfo
{
	// Nachrichtennummern, nach denen tblVDarstellung verteilt (case-Marken, daher Konstanten)
	public static class WindowActionType
	{
		public const int SAM_Close = 16;
		public const int SAM_Create = 8193;
		public const int SAM_Click = 8198;
		public const int SAM_DoubleClick = 8201;
		public const int SAM_RowHeaderDoubleClick = 8213;
		public const int SAM_EndCellTab = 8216;
		public const int SAM_RowValidate = 8221;
		public const int SAM_FetchRowDone = 8237;
		public const int SAM_CreateComplete = 8248;
		public const int UMsgCreate = 16393;
		public const int UMsgDestroy = 16394;
		public const int PM_Sql = 16584;
		public const int PM_Populate = 16585;
		public const int PM_Edit = 16709;
		public const int PM_Enter = 16716;
	}
}

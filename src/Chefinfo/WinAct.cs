namespace Pelsaria.PelsaLin.Chefinfo
{
	// Nachrichten und Zeilenpositionen unter den Namen, die tblVDarstellung verwendet
	public static class WinAct
	{
		public const int SAM_Close = 16;
		public const int SAM_RowHeaderDoubleClick = 8213;
		public const int SAM_RowValidate = 8221;
		public const int SAM_FetchRowDone = 8237;
		public const int SAM_CreateComplete = 8248;
		public const int UMsgCreate = 16393;
		public const int UMsgDestroy = 16394;
		public const int PM_Sql = 16584;
		public const int PM_Populate = 16585;
		// PM_Hallo: der gewählte Aufbau an den Aufrufer
		public const int ForceRead = 16686;
		public const int PM_Edit = 16709;
		// TBL_MinRow und TBL_MaxRow
		public const int AP_First = -2147423632;
		public const int AP_Last = 2147423632;
	}
}

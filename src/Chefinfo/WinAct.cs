namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>Messages and row positions tblVDarstellung sends and uses.</summary>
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
		/// <summary>
		/// "Read it again": the chosen layout to the caller, and to pbEsc "look at the changes again". It is PM_Hallo,
		/// the message the caller dlgAufbauAuswahl and the base's pbEsc answer.
		/// </summary>
		public const int ForceRead = 16686;
		public const int PM_Edit = 16709;
		/// <summary>Before the first row (TBL_MinRow): FindNextRow starts at the top.</summary>
		public const int AP_First = -2147423632;
		/// <summary>After the last row (TBL_MaxRow): InsertRow appends.</summary>
		public const int AP_Last = 2147423632;
	}
}

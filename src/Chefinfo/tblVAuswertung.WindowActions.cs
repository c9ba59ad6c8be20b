namespace Pelsaria.PelsaLin.Chefinfo
{
	public partial class tblVAuswertung
	{
		// die Nachrichtennummern, die tblVAuswertung als WindowActions.X nennt; der Name verdeckt dort das geerbte
		// Ereignis, die Klasse meldet sich über base.WindowActions an
		public static class WindowActions
		{
			public const int SAM_Close = 16;
			public const int SAM_Create = 8193;
			public const int SAM_AnyEdit = 8196;
			public const int SAM_Click = 8198;
			public const int SAM_DoubleClick = 8201;
			public const int SAM_RowHeaderDoubleClick = 8213;
			public const int SAM_EndCellTab = 8216;
			public const int SAM_RowValidate = 8221;
			public const int SAM_FetchRowDone = 8237;
			public const int SAM_CreateComplete = 8248;
			public const int SAM_FetchDone = 8261;
			public const int UMSG_Create = 16393;
			public const int UMSG_Destroy = 16394;
			public const int PM_Sql = 16584;
			public const int PM_Populate = 16585;
			// PM_Hallo
			public const int PM_Refresh = 16686;
			public const int PM_Ciao = 16687;
			public const int PM_Edit = 16709;
			public const int PM_Enter = 16716;
		}
	}
}

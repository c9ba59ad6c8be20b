namespace Pelsaria.PelsaLin.Chefinfo
{
	public partial class tblVAuswertung
	{
		/// <summary>
		/// The message numbers tblVAuswertung names as WindowActions.X (case labels, so constants). Declared in the class,
		/// the name hides the inherited event WindowActions there; the class subscribes through base.WindowActions.
		/// </summary>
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
			/// <summary>The class posts it to itself after PM_Populate (the load then is done); no other window uses it.</summary>
			public const int SAM_FetchDone = 8261;
			public const int UMSG_Create = 16393;
			public const int UMSG_Destroy = 16394;
			public const int PM_Sql = 16584;
			public const int PM_Populate = 16585;
			/// <summary>
			/// The chosen row to the caller (and, to pbEsc, "look at the changes again"): PM_Hallo, the message the
			/// caller dlgAufbauAuswahl and the base's pbEsc answer.
			/// </summary>
			public const int PM_Refresh = 16686;
			/// <summary>Sets the caller (lParam); mdiMain sends it when the window is open already.</summary>
			public const int PM_Ciao = 16687;
			public const int PM_Edit = 16709;
			public const int PM_Enter = 16716;
		}
	}
}

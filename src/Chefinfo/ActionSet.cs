/*
 * Gives message numbers the names frmReportSelektion uses. SAL system messages map to Sys, and the
 * rest map to fixed numbers or to constants of other windows and classes.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Chefinfo
{
	// Nachrichtennummern unter den Namen, die frmReportSelektion verwendet
	public static class ActionSet
	{
		public static class SalAction
		{
			public const int SAM_SetFocus = Sys.SAM_SetFocus;
			public const int SAM_Create = Sys.SAM_Create;
			public const int SAM_Click = Sys.SAM_Click;
			public const int SAM_Validate = Sys.SAM_Validate;
			public const int SAM_CreateComplete = Sys.SAM_CreateComplete;
			public const int SAM_Help = Sys.SAM_Help;
			public const int WM_KEYUP = Sys.WM_KEYUP;
			/// <summary>
			/// These two have the same values as UMSG.Create and UMSG.Destroy.
			/// </summary>
			public const int UMSG_Create = 16393;
			public const int UMSG_Destroy = 16394;
			public const int PM_Validate = 16685;
			/// <summary>
			/// Same value as PM.Hallo.
			/// </summary>
			public const int PM_Hallo = 16686;
			public const int PM_F2 = 16690;
			// F10 an das MDI-Fenster: Periodenauswahl für das Feld (wParam)
			public const int PM_DoWZRInit = mdiMain.PM_F10;
			public const int PM_ShowLabel = General.clsFrmReport.PM_ShowLabel;
			public const int PM_HideLabel = General.clsFrmReport.PM_HideLabel;
			public const int PM_AnKrCif = General.clsPbRS.PM_AnKrCif;
		}
	}
}

// Ersatz für Pelsaria.PPJ.Runtime: SALs Systemvariablen und Konstanten.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PPJ.Runtime {
	public static class Sys {
		// Nachrichten (Werte, wie der konvertierte Code sie schreibt)
		public const int SAM_Destroy = 2;
		public const int SAM_Close = 16;
		public const int SAM_SetFocus = 4103;
		public const int SAM_KillFocus = 4104;
		public const int SAM_Create = 8193;
		public const int SAM_AnyEdit = 8196;
		public const int SAM_Click = 8198;
		public const int SAM_DoubleClick = 8201;
		public const int SAM_Validate = 8204;
		public const int SAM_RowHeaderClick = 8212;
		public const int SAM_RowHeaderDoubleClick = 8213;
		public const int SAM_EndCellTab = 8216;
		public const int SAM_RowValidate = 8221;
		public const int SAM_RowSetContext = 8222;
		public const int SAM_FetchRowDone = 8237;
		public const int SAM_Help = 8220;
		public const int SAM_CreateComplete = 8248;
		public const int SAM_ContextMenu = 8264;
		public const int SAM_User = 16384;
		public const int WM_KEYUP = 0x0101;

		public const int TBL_MaxRow = 2147423632;
		public const int TBL_MinRow = -2147423632;
		public const int TBL_Error = -1;
		public const int ROW_Selected = 2;
		public const int ROW_Edited = 4;
		public const int ROW_New = 8;
		public const int ROW_MarkDeleted = 0x20;
		public const int ROW_Hidden = 0x40;
		public const int COL_Editable = 2;
		public const int FETCH_Ok = 0;
		public const int FETCH_EOF = 1;

		public const int MB_Ok = 0;
		public const int MB_OkCancel = 1;
		public const int MB_YesNoCancel = 3;
		public const int MB_YesNo = 4;
		public const int MB_IconStop = 16;
		public const int MB_IconQuestion = 32;
		public const int MB_IconExclamation = 48;
		public const int MB_IconAsterisk = 64;
		public const int IDOK = 1;
		public const int IDCANCEL = 2;
		public const int IDYES = 6;
		public const int IDNO = 7;

		public static readonly SalNumber NUMBER_Null = SalNumber.Null;
		public static readonly SalString STRING_Null = SalString.Null;
		public static readonly SalWindowHandle hWndNULL = SalWindowHandle.Null;

		public static SalNumber wParam => SalMessaging.CurrentWParam;
		public static SalNumber lParam => SalMessaging.CurrentLParam;
		public static SalWindowHandle hWndItem => SalMessaging.CurrentTarget;
		public static SalWindowHandle hWndForm => SalWindowTree.FormOf(SalMessaging.CurrentTarget);
		public static SalWindowHandle hWndMDI {
			get {
				foreach (Form f in Application.OpenForms) {
					if (f.IsMdiContainer) {
						return f;
					}
				}
				return SalWindowHandle.Null;
			}
		}

		public static SalArray<SalString> strArgArray = new SalArray<SalString>();
	}
}

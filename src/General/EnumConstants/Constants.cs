/*
 * The SAM_ values and NEW_ROW_APPEND are taken from Sys; the rest are literal numbers. PM_SQL
 * equals clsCif_cnPlanproz.PM_Sql, and UMSG_CREATE and UMSG_DESTROY are the numbers
 * clsCif_frmAufbau handles on create and destroy.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General.EnumConstants
{
	// Nachrichten und Tabellenkonstanten unter den Namen des Fensters der Liquiditätselemente
	public static class Constants
	{
		public const int SAM_CREATE = Sys.SAM_Create;
		public const int SAM_ANYEDIT = Sys.SAM_AnyEdit;
		public const int SAM_CLICK = Sys.SAM_Click;
		public const int SAM_ROWVALIDATE = Sys.SAM_RowValidate;
		public const int SAM_FETCHROWDONE = Sys.SAM_FetchRowDone;
		public const int UMSG_CREATE = 16393;
		public const int UMSG_DESTROY = 16394;
		public const int PM_SQL = 16584;
		public const int PM_POPULATE = 16585;
		public const int PM_EDIT = 16709;
		public const int PMFI_SETVALUE = 16791;
		public const int NEW_ROW_APPEND = Sys.TBL_MaxRow;
	}
}

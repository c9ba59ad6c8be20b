using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General.Var
{
	/// <summary>Globals of the reports: the selection handed between a report and its selection form, the liquidity settings.</summary>
	public static partial class Statics
	{
		/// <summary>The selection of the last report (set by the report before its selection form opens, and by the form when it closes).</summary>
		public static fcReportSelektion g_ReportSelektion = new fcReportSelektion();
		/// <summary>Parameters of the MDI's PM_AnKrCif 2 (the ORDER BY of a report).</summary>
		public static fcReportGetOrder g_ReportGetOrder = new fcReportGetOrder();
		/// <summary>Answer of the MDI's PM_AnKrCif 4: the text of a report's sort order.</summary>
		public static SalString g_sReportSortText = "";
		/// <summary>A report selection form (frmReportSelektion) is open.</summary>
		public static SalBoolean gbReport_ZeigeSelektion = false;
		/// <summary>Settings of the liquidity planning of the open firm (cif_li_einstellung).</summary>
		public static fcCif_LiEinstellung gLiEinstellung = new fcCif_LiEinstellung();
	}
}

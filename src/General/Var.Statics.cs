using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General.Var
{
	/// <summary>Globals of the General module: window registers, FIBU periods and drill-downs, report and liquidity settings.</summary>
	public static class Statics
	{
		#region Window registers
		/// <summary>The Chefinfo windows (numbers of Basis.Enums.Ci_List).</summary>
		public static fcCif_Fenster CiFenster = new fcCif_Fenster();
		/// <summary>The FIBU windows (12: Sachkonten).</summary>
		public static fcGlobal_Fenster FiFenster = new fcGlobal_Fenster();
		/// <summary>The list windows Chefinfo opens for its actions (Buchungskreise, Auswertungskreise, Zuordnung).</summary>
		public static fcGlobal_ListWindow gCifListWindow = new fcGlobal_ListWindow(fcGlobal_ListWindow.CifAktionen);
		/// <summary>The FIBU actions of the report drill-downs (465: Buchungsjournal).</summary>
		public static fcGlobal_ListWindow gFibuListWindow = new fcGlobal_ListWindow(fcGlobal_ListWindow.FibuAktionen);
		#endregion

		#region Open single windows
		public static SalWindowHandle ghWnd_KoArt = SalWindowHandle.Null;
		public static SalWindowHandle ghWnd_KSt = SalWindowHandle.Null;
		public static SalWindowHandle ghWnd_KoTr = SalWindowHandle.Null;
		public static SalWindowHandle ghWnd_Sammelauswertung = SalWindowHandle.Null;
		/// <summary>The caller handed to a window that answers nobody.</summary>
		public static SalWindowHandle ghWindowDummy = SalWindowHandle.Null;
		/// <summary>The Kontogruppen window is open (General.App.Statics.tblKontogruppen).</summary>
		public static SalBoolean gbKontogruppe = false;
		/// <summary>The firm's cost accounting has cost objects (Kostenträger, KORE Plus).</summary>
		public static SalBoolean gbKore_KoTr = false;
		#endregion

		#region Period windows (F10) and the periods they set
		public static SalBoolean gbFi_VariabelPerZeige = false;
		public static SalBoolean gbFi_PerDatumZeige = false;
		public static SalBoolean gbFi_PerPeriodeZeige = false;
		public static SalBoolean gbFi_SteuerZeige = false;
		public static SalBoolean gbFi_ZeitraumZeige = false;
		/// <summary>Variable period: business year and period from / to.</summary>
		public static SalNumber gnFi_VariabelPerJahrVon = 0;
		public static SalNumber gnFi_VariabelPerPeriodeVon = 0;
		public static SalNumber gnFi_VariabelPerJahrBis = 0;
		public static SalNumber gnFi_VariabelPerPeriodeBis = 0;
		/// <summary>Period "per": business year and period.</summary>
		public static SalNumber gnFi_PerPeriodeJahr = 0;
		public static SalNumber gnFi_PerPeriodePeriode = 0;
		/// <summary>Tax period: year and period (month, or quarter 41..44).</summary>
		public static SalNumber gnFi_SteuerJahr = 0;
		public static SalNumber gnFi_SteuerPeriode = 0;
		/// <summary>Evaluation date ("per Datum").</summary>
		public static SalDateTime gdtFi_PerDatum = SalDateTime.Null;
		#endregion

		#region Drill-down from reports
		/// <summary>The period a report drill-down hands to the window it opens.</summary>
		public static fcFi_ZeitAus gFiDrillDownZeitAus = new fcFi_ZeitAus();
		/// <summary>The global period saved during a drill-down, and the drill-down's own.</summary>
		public static fcFi_DrilldownPeriode DrilldownPeriode = new fcFi_DrilldownPeriode();
		/// <summary>The action of the running drill-down (424: account sheet), 0 when none runs.</summary>
		public static SalNumber gnFiDrillDownAktion = 0;
		#endregion

		/// <summary>The FiBu's account codes (Kontokennungen).</summary>
		public static fcFi_KtoKennung FiKtoKennung = new fcFi_KtoKennung();
		/// <summary>The "please wait" notice of long runs.</summary>
		public static fcFi_Hinweis FiHinweis = new fcFi_Hinweis();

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

/*
 * Program-wide state of the general module: window registers, list windows, handles of single
 * windows, the flags and values of the period windows, drill-down state and report selection.
 * Everything is static and shared, so a value one window changes is what every later reader sees.
 * Handles start as SalWindowHandle.Null, numbers at 0, flags false and strings empty.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General.Var
{
	public static class Statics
	{
		#region Window registers
		/// <summary>
		/// CI_FENSTERLISTE numbers the windows in this register; clsCif_frmAufbau reads its rights
		/// from it with Recht(2).
		/// </summary>
		public static fcCif_Fenster CiFenster = new fcCif_Fenster();
		public static fcGlobal_Fenster FiFenster = new fcGlobal_Fenster();
		/// <summary>
		/// Both list windows use one class and differ only in the action set given to the
		/// constructor.
		/// </summary>
		public static fcGlobal_ListWindow gCifListWindow = new fcGlobal_ListWindow(fcGlobal_ListWindow.CifAktionen);
		public static fcGlobal_ListWindow gFibuListWindow = new fcGlobal_ListWindow(fcGlobal_ListWindow.FibuAktionen);
		#endregion

		#region Open single windows
		public static SalWindowHandle ghWnd_KoArt = SalWindowHandle.Null;
		public static SalWindowHandle ghWnd_KSt = SalWindowHandle.Null;
		public static SalWindowHandle ghWnd_KoTr = SalWindowHandle.Null;
		public static SalWindowHandle ghWnd_Sammelauswertung = SalWindowHandle.Null;
		// Aufrufer für ein Fenster, das niemandem antwortet
		public static SalWindowHandle ghWindowDummy = SalWindowHandle.Null;
		public static SalBoolean gbKontogruppe = false;
		public static SalBoolean gbKore_KoTr = false;
		#endregion

		#region Period windows (F10) and the periods they set
		public static SalBoolean gbFi_VariabelPerZeige = false;
		public static SalBoolean gbFi_PerDatumZeige = false;
		public static SalBoolean gbFi_PerPeriodeZeige = false;
		public static SalBoolean gbFi_SteuerZeige = false;
		public static SalBoolean gbFi_ZeitraumZeige = false;
		/// <summary>
		/// Plain numbers that stay 0 until a period window sets them.
		/// </summary>
		public static SalNumber gnFi_VariabelPerJahrVon = 0;
		public static SalNumber gnFi_VariabelPerPeriodeVon = 0;
		public static SalNumber gnFi_VariabelPerJahrBis = 0;
		public static SalNumber gnFi_VariabelPerPeriodeBis = 0;
		public static SalNumber gnFi_PerPeriodeJahr = 0;
		public static SalNumber gnFi_PerPeriodePeriode = 0;
		// Steuerperiode: Jahr und Monat oder Quartal 41..44
		public static SalNumber gnFi_SteuerJahr = 0;
		public static SalNumber gnFi_SteuerPeriode = 0;
		/// <summary>
		/// Starts as SalDateTime.Null, not as a date, until set.
		/// </summary>
		public static SalDateTime gdtFi_PerDatum = SalDateTime.Null;
		#endregion

		#region Drill-down from reports
		public static fcFi_ZeitAus gFiDrillDownZeitAus = new fcFi_ZeitAus();
		public static fcFi_DrilldownPeriode DrilldownPeriode = new fcFi_DrilldownPeriode();
		// Aktion des laufenden Drilldowns (424: Kontoblatt), 0 ohne Drilldown
		public static SalNumber gnFiDrillDownAktion = 0;
		#endregion

		/// <summary>
		/// clsCif_frmAufbau calls FiHinweis.Oben before its check for missing accounts and
		/// FiHinweis.Ende after it.
		/// </summary>
		public static fcFi_KtoKennung FiKtoKennung = new fcFi_KtoKennung();
		public static fcFi_Hinweis FiHinweis = new fcFi_Hinweis();

		public static fcReportSelektion g_ReportSelektion = new fcReportSelektion();
		// Ein- und Ausgaben von PM_AnKrCif 2 und 4 der MDI
		public static fcReportGetOrder g_ReportGetOrder = new fcReportGetOrder();
		/// <summary>
		/// Starts empty, so no sort text shows until one is set.
		/// </summary>
		public static SalString g_sReportSortText = "";
		public static SalBoolean gbReport_ZeigeSelektion = false;
		public static fcCif_LiEinstellung gLiEinstellung = new fcCif_LiEinstellung();
	}
}

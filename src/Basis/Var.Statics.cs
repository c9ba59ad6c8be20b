using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.Basis.Var
{
	/// <summary>
	/// Global variables of the Basis module. GlobalStartup fills the firm's values from the database;
	/// they are registered as SQL bind variables (":gsFirmRefID" etc.).
	/// </summary>
	public static class Statics
	{
		#region Product
		/// <summary>Name of the running product (set by the application at start).</summary>
		public static SalString PRODUKT_Name = "";
		/// <summary>Module number of the running product (Chefinfo: 1037).</summary>
		public static SalNumber PRODUKT_Modul = 0;
		/// <summary>Product type (the MDI opens its period windows without owner for type 5); Chefinfo runs as a program of its own: 0.</summary>
		public static SalNumber PRODUKT_Typ = 0;
		#endregion

		#region Licence and edition flags (plain fields at their defaults, see DESIGN.md)
		/// <summary>Edition bits: 1 = limited licence, 2 = without FiBu ("Global" mode); 0 = full edition.</summary>
		public static SalNumber gbOhneFibu = 0;
		/// <summary>Read-only licence.</summary>
		public static SalBoolean gbNurLeselizenz = false;
		#endregion

		#region SQL
		/// <summary>Working variable for SQL texts.</summary>
		public static SalString gsSqlString = "";
		/// <summary>Fetch indicator of the last FetchNext (0 row, 1 end).</summary>
		public static SalNumber gnSqlFetch = 0;
		/// <summary>Column list built by SqlStart/SqlBuild.</summary>
		public static SalString gsSqlColumns = "";
		/// <summary>Bind list built by SqlStart/SqlBuild.</summary>
		public static SalString gsSqlIntoVars = "";
		/// <summary>The application's main cursor (connected by GlobalStartup).</summary>
		public static SalSqlHandle ghSqlGlobal = SalSqlHandle.Null;
		/// <summary>Cursor for look-ups (connected by GlobalStartup).</summary>
		public static SalSqlHandle ghSqlFind = SalSqlHandle.Null;
		/// <summary>Database brand as SAL numbers them (DBV_BRAND_*); PostgreSQL is none of them: 0.</summary>
		public static SalNumber gnDatabaseBrand = 0;
		#endregion

		#region User and rights
		/// <summary>Name of the signed-in user (the database user).</summary>
		public static SalString gsFibuBenutzer = "";
		/// <summary>Chefinfo rights of the user (bit 1: sees the reports of all users).</summary>
		public static SalNumber gnCifRechte = 0;
		/// <summary>KORE rights of the user (bit 0x1000000: copy layouts).</summary>
		public static SalNumber gnKoreRechte = 0;
		#endregion

		#region Firm
		/// <summary>The open firm's number as SQL text.</summary>
		public static SalString gsFirmRefID = "";
		/// <summary>The open firm's number.</summary>
		public static SalNumber gnFirmRefID = 0;
		/// <summary>Firm name (name line 1 and 2).</summary>
		public static SalString gsFirmaMandantenname = "";
		/// <summary>Currency of the firm (ISO code, e.g. EUR).</summary>
		public static SalString gsFirmaWährung = "";
		/// <summary>Start of the firm's bookkeeping.</summary>
		public static SalDateTime gdtFirmaStart = SalDateTime.Null;
		/// <summary>Date from which the firm books in Euro.</summary>
		public static SalDateTime gdtFirmaInEuro = SalDateTime.Null;
		/// <summary>Begin of the current business year.</summary>
		public static SalDateTime gdtGeschäftsjahresbeginn = SalDateTime.Null;
		/// <summary>Date of the last year-end closing.</summary>
		public static SalDateTime gdtFirmaLetzterAbschluß = SalDateTime.Null;
		/// <summary>First month of a business year that differs from the calendar year (0 = calendar year).</summary>
		public static SalNumber gbFirmaAbweichGeschäftsjahr = 0;
		/// <summary>Periods open for posting.</summary>
		public static SalDateTime gdtBebuchbarePeriodeVon = SalDateTime.Null;
		public static SalDateTime gdtBebuchbarePeriodeBis = SalDateTime.Null;
		/// <summary>The firm's current period.</summary>
		public static SalDateTime gdtFirmaAktuellePeriodeVon = SalDateTime.Null;
		public static SalDateTime gdtFirmaAktuellePeriodeBis = SalDateTime.Null;
		/// <summary>The posting periods are set explicitly (not derived from the current date).</summary>
		public static SalNumber gbFirmaPeriodenBestimmt = 0;
		/// <summary>Firm works with KORE (cost accounting; 257 = KORE Plus).</summary>
		public static SalNumber gbFirmaMitKore = 0;
		/// <summary>Start of the cost accounting.</summary>
		public static SalDateTime gdtKore_Start = SalDateTime.Null;
		/// <summary>Firm works with ANBU (asset accounting).</summary>
		public static SalNumber gbFirmaMitAnbu = 0;
		/// <summary>Start of the asset accounting.</summary>
		public static SalDateTime gdtAnbu_Start = SalDateTime.Null;
		/// <summary>Special status of open items (OP_Sonderstatus).</summary>
		public static SalNumber gbOPosSonderstatus = 0;
		/// <summary>Start of the Euro (fixed conversion rates).</summary>
		public static SalDateTime FIEU_dtEuroStart = new SalDateTime(1999, 1, 1);
		#endregion

		#region Directories and formats
		/// <summary>Directory of the program.</summary>
		public static SalString gsHeraVerzeichnis = "";
		/// <summary>Directory of the firm (report templates, import files).</summary>
		public static SalString gsFirmaVerzeichnis = "";
		/// <summary>Directory for error logs.</summary>
		public static SalString gsFehlerVerzeichnis = "";
		/// <summary>Error logs are emptied when opened.</summary>
		public static SalBoolean gbFehlerLöschen = true;
		/// <summary>Display formats.</summary>
		public static SalString gsDecimalFormat = "#,##0.00";
		public static SalString gsDateFormat = "dd.MM.yyyy";
		public static SalString gsTimeFormat = "HH:mm:ss";
		#endregion

		#region Objects
		/// <summary>The firm group (Zentralmandant, Konsolidierer, areas) of the open firm.</summary>
		public static fcGlobal_Mandant GlobalMandant = new fcGlobal_Mandant();
		/// <summary>The user's program options.</summary>
		public static fcGlobal_Option GlobalOption = new fcGlobal_Option();
		/// <summary>The program's colours.</summary>
		public static fcGlobal_Farbe GlobalFarbe = new fcGlobal_Farbe();
		/// <summary>The "please wait" hint window.</summary>
		public static fcGlobal_Hinweis gGlobalHinweis = new fcGlobal_Hinweis();
		/// <summary>Progress display of long runs (shown in the hint window).</summary>
		public static fcGlobal_Progress g_Progress = new fcGlobal_Progress();
		/// <summary>All Buchungskreise (posting circles) of the firm.</summary>
		public static fcGlobal_KreisListe gListBuchungskreisAll = new fcGlobal_KreisListe("fibu_buchungskreis", "i_buchungskreis");
		/// <summary>All Auswertungskreise (report circles) of the firm.</summary>
		public static fcGlobal_KreisListe gListAuswertungskreis = new fcGlobal_KreisListe("fibu_auswertungskreis", "i_auswertungskreis");
		/// <summary>Report menu (user-defined reports) filled by the MDI.</summary>
		public static SalArray<SalNumber> gnaMenuReport = new SalArray<SalNumber>();
		public static SalArray<SalString> gsaMenuText = new SalArray<SalString>();
		#endregion

		#region Texts
		public static SalString SAKO_Klasse_BilanzAktiv_Str = Int.NLSTranslate("Bilanz aktiv");
		public static SalString SAKO_Klasse_BilanzPassiv_Str = Int.NLSTranslate("Bilanz passiv");
		public static SalString SAKO_Klasse_GuV_Str = Int.NLSTranslate("GuV");
		public static SalString CIF_DarstSpalte_Leer_Str = Int.NLSTranslate("<leer>");
		public static SalString CIF_DarstSpalte_Anzeige_Str = Int.NLSTranslate("Anzeige");
		public static SalString CIF_Plan_Füll_Vorjahr_Str = Int.NLSTranslate("Istwerte Vorjahr");
		public static SalString CIF_Plan_Füll_PlanVJ_Str = Int.NLSTranslate("Planwerte Vorjahr");
		public static SalString CIF_Plan_Füll_Kore_Str = Int.NLSTranslate("Planwerte KORE");
		public static SalString CIF_Plan_Füll_Szenario_Str = Int.NLSTranslate("Planwerte Szenario");
		public static SalString BUCH_Periode1_Str = Int.NLSTranslate("Januar");
		public static SalString BUCH_Periode2_Str = Int.NLSTranslate("Februar");
		public static SalString BUCH_Periode3_Str = Int.NLSTranslate("März");
		public static SalString BUCH_Periode4_Str = Int.NLSTranslate("April");
		public static SalString BUCH_Periode5_Str = Int.NLSTranslate("Mai");
		public static SalString BUCH_Periode6_Str = Int.NLSTranslate("Juni");
		public static SalString BUCH_Periode7_Str = Int.NLSTranslate("Juli");
		public static SalString BUCH_Periode8_Str = Int.NLSTranslate("August");
		public static SalString BUCH_Periode9_Str = Int.NLSTranslate("September");
		public static SalString BUCH_Periode10_Str = Int.NLSTranslate("Oktober");
		public static SalString BUCH_Periode11_Str = Int.NLSTranslate("November");
		public static SalString BUCH_Periode12_Str = Int.NLSTranslate("Dezember");
		#endregion
	}
}

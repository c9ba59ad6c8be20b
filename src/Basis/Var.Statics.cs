/*
 * Holds program-wide state as public static fields: product and license flags, SQL scratch values
 * and handles, the user's rights, the current firm's data, periods, folders and formats, shared
 * helper objects and translated texts. Every field is mutable and shared by the whole process, so
 * a value one window sets is the value every other reader sees. The initializers run once, when
 * the class is first used. cbcGlobal_Buchungskreis reads gsFirmRefID from here when it fills its
 * list.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.Basis.Var
{
	// GlobalStartup füllt die Werte des Mandanten; alle sind Bindevariablen der SQL-Anweisungen (":gsFirmRefID")
	public static class Statics
	{
		#region Produkt
		public static SalString PRODUKT_Name = "";
		public static SalNumber PRODUKT_Modul = 0;
		// Typ 5 öffnet die Periodenfenster ohne Besitzer; Chefinfo läuft als eigenes Programm: 0
		public static SalNumber PRODUKT_Typ = 0;
		#endregion

		#region Lizenz und Edition
		// Bit 1 eingeschränkte Lizenz, Bit 2 ohne FiBu; 0 volle Edition
		public static SalNumber gbOhneFibu = 0;
		/// <summary>
		/// A plain true/false flag, unlike the bit-coded gbOhneFibu; it starts false.
		/// </summary>
		public static SalBoolean gbNurLeselizenz = false;
		#endregion

		#region SQL
		/// <summary>
		/// Scratch values for building and fetching dynamic SQL. They start empty or zero and,
		/// being shared, hold whatever the last user left in them.
		/// </summary>
		public static SalString gsSqlString = "";
		public static SalNumber gnSqlFetch = 0;
		public static SalString gsSqlColumns = "";
		public static SalString gsSqlIntoVars = "";
		/// <summary>
		/// Both handles start as the null handle. cbcGlobal_Buchungskreis opens its own handle and
		/// does not use them.
		/// </summary>
		public static SalSqlHandle ghSqlGlobal = SalSqlHandle.Null;
		public static SalSqlHandle ghSqlFind = SalSqlHandle.Null;
		// DBV_BRAND_* von SAL; PostgreSQL ist keine davon: 0
		public static SalNumber gnDatabaseBrand = 0;
		#endregion

		#region Benutzer und Rechte
		public static SalString gsFibuBenutzer = "";
		// Bit 1: sieht die Berichte aller Benutzer
		public static SalNumber gnCifRechte = 0;
		// Bit 0x1000000: Aufbauten kopieren
		public static SalNumber gnKoreRechte = 0;
		#endregion

		#region Mandant
		/// <summary>
		/// cbcGlobal_Buchungskreis.Füllen appends this text directly into its WHERE clause, so it
		/// has to be set before such a list is created.
		/// </summary>
		public static SalString gsFirmRefID = "";
		public static SalNumber gnFirmRefID = 0;
		public static SalString gsFirmaMandantenname = "";
		public static SalString gsFirmaWährung = "";
		/// <summary>
		/// The firm dates start as SalDateTime.Null, so code that runs before they are set reads
		/// Null.
		/// </summary>
		public static SalDateTime gdtFirmaStart = SalDateTime.Null;
		public static SalDateTime gdtFirmaInEuro = SalDateTime.Null;
		public static SalDateTime gdtGeschäftsjahresbeginn = SalDateTime.Null;
		public static SalDateTime gdtFirmaLetzterAbschluß = SalDateTime.Null;
		// erster Monat eines abweichenden Geschäftsjahrs (0 Kalenderjahr)
		public static SalNumber gbFirmaAbweichGeschäftsjahr = 0;
		public static SalDateTime gdtBebuchbarePeriodeVon = SalDateTime.Null;
		public static SalDateTime gdtBebuchbarePeriodeBis = SalDateTime.Null;
		public static SalDateTime gdtFirmaAktuellePeriodeVon = SalDateTime.Null;
		public static SalDateTime gdtFirmaAktuellePeriodeBis = SalDateTime.Null;
		public static SalNumber gbFirmaPeriodenBestimmt = 0;
		// 257: KORE Plus
		public static SalNumber gbFirmaMitKore = 0;
		public static SalDateTime gdtKore_Start = SalDateTime.Null;
		public static SalNumber gbFirmaMitAnbu = 0;
		public static SalDateTime gdtAnbu_Start = SalDateTime.Null;
		public static SalNumber gbOPosSonderstatus = 0;
		/// <summary>
		/// The only date here with a fixed non-null initial value, so it is available before any
		/// firm data is set.
		/// </summary>
		public static SalDateTime FIEU_dtEuroStart = new SalDateTime(1999, 1, 1);
		#endregion

		#region Verzeichnisse und Formate
		public static SalString gsHeraVerzeichnis = "";
		public static SalString gsFirmaVerzeichnis = "";
		public static SalString gsFehlerVerzeichnis = "";
		/// <summary>
		/// Defaults to true, while gbNurLeselizenz starts false.
		/// </summary>
		public static SalBoolean gbFehlerLöschen = true;
		/// <summary>
		/// Two decimal places with thousands grouping; the date and time patterns give
		/// day.month.four-digit year and 24-hour time.
		/// </summary>
		public static SalString gsDecimalFormat = "#,##0.00";
		public static SalString gsDateFormat = "dd.MM.yyyy";
		public static SalString gsTimeFormat = "HH:mm:ss";
		#endregion

		#region Objekte
		/// <summary>
		/// Static initialization creates these once per process, and every window shares the same
		/// instances.
		/// </summary>
		public static fcGlobal_Mandant GlobalMandant = new fcGlobal_Mandant();
		public static fcGlobal_Option GlobalOption = new fcGlobal_Option();
		public static fcGlobal_Farbe GlobalFarbe = new fcGlobal_Farbe();
		public static fcGlobal_Hinweis gGlobalHinweis = new fcGlobal_Hinweis();
		public static fcGlobal_Progress g_Progress = new fcGlobal_Progress();
		/// <summary>
		/// gListBuchungskreisAll names the same table and column that cbcGlobal_Buchungskreis
		/// queries; the second list uses fibu_auswertungskreis.
		/// </summary>
		public static fcGlobal_KreisListe gListBuchungskreisAll = new fcGlobal_KreisListe("fibu_buchungskreis", "i_buchungskreis");
		public static fcGlobal_KreisListe gListAuswertungskreis = new fcGlobal_KreisListe("fibu_auswertungskreis", "i_auswertungskreis");
		/// <summary>
		/// Both arrays start empty.
		/// </summary>
		public static SalArray<SalNumber> gnaMenuReport = new SalArray<SalNumber>();
		public static SalArray<SalString> gsaMenuText = new SalArray<SalString>();
		#endregion

		#region Texte
		/// <summary>
		/// Each text passes through Int.NLSTranslate once, when Statics is first used. The fields
		/// keep that result, and later calls do not refresh them.
		/// </summary>
		public static SalString SAKO_Klasse_BilanzAktiv_Str = Int.NLSTranslate("Bilanz aktiv");
		public static SalString SAKO_Klasse_BilanzPassiv_Str = Int.NLSTranslate("Bilanz passiv");
		public static SalString SAKO_Klasse_GuV_Str = Int.NLSTranslate("GuV");
		public static SalString CIF_DarstSpalte_Leer_Str = Int.NLSTranslate("<leer>");
		public static SalString CIF_DarstSpalte_Anzeige_Str = Int.NLSTranslate("Anzeige");
		public static SalString CIF_Plan_Füll_Vorjahr_Str = Int.NLSTranslate("Istwerte Vorjahr");
		public static SalString CIF_Plan_Füll_PlanVJ_Str = Int.NLSTranslate("Planwerte Vorjahr");
		public static SalString CIF_Plan_Füll_Kore_Str = Int.NLSTranslate("Planwerte KORE");
		public static SalString CIF_Plan_Füll_Szenario_Str = Int.NLSTranslate("Planwerte Szenario");
		/// <summary>
		/// Month names, numbered 1 for January through 12 for December as in the field names.
		/// </summary>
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

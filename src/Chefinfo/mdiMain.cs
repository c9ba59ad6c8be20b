/*
 * Provides the main MDI window of the Chefinfo module, built on clsMDIHera, and wires up its
 * ribbon. The constructor registers the instance in App.Statics.mdiMain, builds the controls and
 * selects the Auswertungen tab. InitRibbonBar gives each ribbon button a ClickEventData tag,
 * translates two group captions, refreshes the user's own reports and sets key tips before handing
 * over to the base class. MDIGetMenuText fills the global arrays gnaMenuReport and gsaMenuText
 * from the fibu_report table, filtered by firm, module and, unless a rights bit is set, by user.
 * AktionIstZulässig passes permission checks on to the global list window.
 */
namespace Pelsaria.PelsaLin.Chefinfo
{
	using System.Windows.Forms;
	using Pelsaria.PelsaLin.Basis;
	using Pelsaria.PelsaLin.General;
	using Pelsaria.PelsaLin.General.Shortcuts;
	using Var = Pelsaria.PelsaLin.Basis.Var;
	using Pelsaria.PPJ.Runtime;
	using Pelsaria.PPJ.Runtime.Windows;
	using Pelsaria.PPJ.Runtime.Vis.Dll;
	using Pelsaria.PPJ.Runtime.Sql;
	using Pelsaria.PPJ.Runtime.XSal.R49Dll;

	/// <summary>
	///  MDI window class
	/// </summary>
	public partial class mdiMain
	: Pelsaria.PelsaLin.General.clsMDIHera
	{

		#region Additional Declaration

		//** ...1... local variable **
		public SalNumber nHilfe = (SalNumber)0;

		//** ...2... local variable **
		public SalNumber nX = (SalNumber)0;

		//** ...3... local variable **
		public SalNumber nY = (SalNumber)0;

		//** ...4... local variable **
		public fcFi_ZeitAus ZeitAus = new Pelsaria.PelsaLin.General.fcFi_ZeitAus();

		//** ...5... local variable **
		public fcFi_Kontoblatt Kontoblatt = new Pelsaria.PelsaLin.General.fcFi_Kontoblatt();

		//** ...6... local variable **
		public fcFi_Konto Konto = new Pelsaria.PelsaLin.General.fcFi_Konto();

		//** ...7... local variable **
		public fcFi_GuVBilanz GuVBilanz = new Pelsaria.PelsaLin.General.fcFi_GuVBilanz();

		//** ...8... local variable **
		public SalArray<SalString> saToken = new Pelsaria.PPJ.Runtime.SalArray<Pelsaria.PPJ.Runtime.SalString>();

		//** ...9... local variable **
		public SalNumber nToken = (SalNumber)0;

		//** ...14... local variable **
		public SalSqlHandle hSqlReorg = SalSqlHandle.Null;

		//** ...17... local variable **
		public SalWindowHandle w_hPbRS = SalWindowHandle.Null;

		
		#endregion
		// ************************************************************************************
		#region control's
		

		#region field's and sub-object's

		private System.ComponentModel.IContainer components;

		//** ...1... Data Field cif_aufbau **
		public SalDataField dfCiAufbau;

		//** ...2... Data Field CI_DarstSpalte **
		public SalDataField dfCiDarstSpalte;

		//** ...3... Data Field cif_einzelspalte **
		public SalDataField dfCiEinzelspalte;

		//** ...4... Data Field CI_Null_Spalte **
		public SalDataField dfCiNullSpalte;

		//** ...5... Data Field cif_kennzahl **
		public SalDataField dfCiKennzahl;

		//** ...6... Data Field cif_schablone **
		public SalDataField dfCiSchablone;

		//** ...9... Data Field cif_plan_zahl **
		public SalDataField dfCiPlanzahl;

		//** ...10... Data Field cif_per_salden **
		public SalDataField dfCiPerSalden;

		//** ...12... Data Field cif_plan_import **
		public SalDataField dfCiPlanImport;

		//** ...13... Data Field cif_liqui_element **
		public SalDataField dfCiLiquiElement;

		//** ...14... Data Field cif_liqui_zahlungen **
		public SalDataField dfCiLiquiZahlungen;

		//** ...15... Data Field cif_liqui_zeilenaufbau **
		public SalDataField dfCiLiquiZeilenAufbau;

		//** ...16... Data Field bcpit_kennzahl **
		public SalDataField dfBcpitKennzahl;

		//** ...17... Data Field cif_mand_bereich **
		public SalDataField dfCiMandBereich;

		//** ...18... Data Field cif_mb_zuordnung **
		public SalDataField dfCiMBZuordnung;

		//** ...19... Data Field cif_bwa **
		public SalDataField dfCiBWA;

		//** ...22... Data Field AnzKtoblatt **
		public SalDataField dfAnzKtoblatt;

		//** ...24... Data Field ZeitAnz_Kontoblatt **
		public Pelsaria.PelsaLin.General.clsFi_dfZeitAnzKontoblatt dfZeitAnzKontoblatt;

		//** ...25... Data Field PB_RS_Kennzahl **
		public clsPbRSKennzahl pbRepKennzahl;

		//** ...27... Data Field fi_SAKo_Plan **
		public Pelsaria.PelsaLin.General.clsFi_dfRSKtoPlan dfSakoPlan;

		//** ...28... Data Field Fi_GuVBilanzAufbau **
		public Pelsaria.PelsaLin.General.clsFiCi_GuVBilanzAufbau dfFiGuVBilanzAufbau;

		//** ...29... Data Field Fi_GuVAktuell **
		public Pelsaria.PelsaLin.General.clsFiCi_GuVBilanz GuVAkt;

		//** ...30... Data Field Fi_GuVPeriode **
		public Pelsaria.PelsaLin.General.clsFiCi_GuVBilanz GuVPer;

		//** ...31... Data Field Fi_BilanzAktuell **
		public Pelsaria.PelsaLin.General.clsFiCi_GuVBilanz BilanzAkt;

		//** ...32... Data Field Fi_BilanzPeriode **
		public Pelsaria.PelsaLin.General.clsFiCi_GuVBilanz BilanzPer;

		//** ...33... Data Field fi_BilanzEroeff **
		public Pelsaria.PelsaLin.General.clsFiCi_GuVBilanz BilanzEröff;

		//** ...34... Data Field fi_USTVAMandB **
		public Pelsaria.PelsaLin.General.clsFi_dfRSUStVAMandB dfFiUStVAMandB;

		//** ...35... Data Field fi_ZMMandB **
		public Pelsaria.PelsaLin.General.clsFi_dfRSZM dfFiZMMandB;

		//** ...50... Data Field Buchtext **
		public Pelsaria.PelsaLin.General.clsFi_dfAnzeige BuchText;

		//** ...51... Data Field Steuerart **
		public Pelsaria.PelsaLin.General.clsFi_dfAnzeige Steuerart;

		//** ...52... Data Field Steuerklasse **
		public Pelsaria.PelsaLin.General.clsFi_dfAnzeige Steuerklasse;

		//** ...53... Data Field Steuertabelle **
		public Pelsaria.PelsaLin.General.clsFi_dfAnzeige Steuertabelle;

		//** ...54... Data Field fi_Sa_Sa **
		public Pelsaria.PelsaLin.General.clsFi_dfRSSuSa dfFiSuSa;

		//** ...55... Data Field Fi_EBilanz **
		public Pelsaria.PelsaLin.General.clsFi_dfRSEBilanz dfFiEBilanz;

		//** ...57... Data Field Fi_RSLiqui **
		public clsCif_dfRSLiqui dfRSLiquiditaet;

		//** ...59... Data Field Kontenblatt **
		public Pelsaria.PelsaLin.General.clsFi_dfZeitAnzKontoblatt Kontenblatt;

		//** ...39... Data Field fi_BuJo **
		public Pelsaria.PelsaLin.General.clsFi_dfRSBuJo dfFiBuJo;

		//** ...46... Param to Printbase Journal **
		public Pelsaria.PelsaLin.General.clsPbRS pbJournal;

		#endregion
		// ************************************************************************************

		#region ribbon items

		private C1.Win.C1Ribbon.RibbonTab rtHauptsitzverw;
		/// <summary>
		/// Group on the Hauptsitzverw tab; its two buttons are tagged at the start of
		/// InitRibbonBar.
		/// </summary>
		private C1.Win.C1Ribbon.RibbonGroup rgMandbereiche;
		private C1.Win.C1Ribbon.RibbonButton rbMandbereiche;
		private C1.Win.C1Ribbon.RibbonButton rbZentralMandant;
		private C1.Win.C1Ribbon.RibbonGroup rgBuchhaltung;
		private C1.Win.C1Ribbon.RibbonButton rbBuchtexte;
		private C1.Win.C1Ribbon.RibbonButton rbSteuerklassen;
		private C1.Win.C1Ribbon.RibbonButton rbSteuerarten;
		private C1.Win.C1Ribbon.RibbonButton rbSteuersätze;
		private C1.Win.C1Ribbon.RibbonButton rbSachkonten;
		private C1.Win.C1Ribbon.RibbonButton rbKontogruppen;
		private C1.Win.C1Ribbon.RibbonButton rbReorgSachkonten;
		private C1.Win.C1Ribbon.RibbonGroup rgKostenrechnung;
		private C1.Win.C1Ribbon.RibbonButton rbKoArt;
		private C1.Win.C1Ribbon.RibbonButton rbKoArtGruppen;
		private C1.Win.C1Ribbon.RibbonButton rbKSt;
		private C1.Win.C1Ribbon.RibbonButton rbKoTr;
		private C1.Win.C1Ribbon.RibbonGroup rgBuchungskreise;
		private C1.Win.C1Ribbon.RibbonButton rbBuchungskreise;
		private C1.Win.C1Ribbon.RibbonButton rbAuswertKreise;
		private C1.Win.C1Ribbon.RibbonButton rbZuordnung;
		private C1.Win.C1Ribbon.RibbonTab rtStammdaten;
		/// <summary>
		/// Second Buchhaltung group, placed on the Stammdaten tab; unlike rgKostenrechnung, its
		/// caption is not run through NLSTranslate in InitRibbonBar.
		/// </summary>
		private C1.Win.C1Ribbon.RibbonGroup rgBuchhaltung2;
		private C1.Win.C1Ribbon.RibbonButton rbAufbauBilanzAktiv;
		private C1.Win.C1Ribbon.RibbonButton rbAufbauBilanzPassiv;
		private C1.Win.C1Ribbon.RibbonButton rbAufbauGuV;
		private C1.Win.C1Ribbon.RibbonButton rbKennzahlFormel;
		private C1.Win.C1Ribbon.RibbonButton rbAltePeriodenSalden;
		private C1.Win.C1Ribbon.RibbonGroup rgKostenrechnung2;
		private C1.Win.C1Ribbon.RibbonButton rbPlanschablonen;
		private C1.Win.C1Ribbon.RibbonButton rbPlanszenarien;
		private C1.Win.C1Ribbon.RibbonGroup rgEigAuswertung;
		private C1.Win.C1Ribbon.RibbonButton rbZeilenaufbauten;
		private C1.Win.C1Ribbon.RibbonButton rbSpaltenaufbauten;
		private C1.Win.C1Ribbon.RibbonButton rbEinzelspalten;
		private C1.Win.C1Ribbon.RibbonButton rbZusatzspalten;
		private C1.Win.C1Ribbon.RibbonButton rbAufbauAktualisieren;
		private C1.Win.C1Ribbon.RibbonButton rbSammelauswertung;
		private C1.Win.C1Ribbon.RibbonGroup rgImExport;
		private C1.Win.C1Ribbon.RibbonButton rbPlanwerte;
		private C1.Win.C1Ribbon.RibbonTab rtAuswertungen;
		private C1.Win.C1Ribbon.RibbonGroup rgSteuern;
		private C1.Win.C1Ribbon.RibbonButton rbUStVoranmeld;
		private C1.Win.C1Ribbon.RibbonButton rbUStVerprob;
		private C1.Win.C1Ribbon.RibbonButton rbUStDauerfristVerl;
		private C1.Win.C1Ribbon.RibbonButton rbZusammfassMeldung;
		private C1.Win.C1Ribbon.RibbonButton rbZMVerprobung;
		private C1.Win.C1Ribbon.RibbonGroup rgAbschluss;
		private C1.Win.C1Ribbon.RibbonButton rbAktuelleGuV;
		private C1.Win.C1Ribbon.RibbonButton rbPeriodenGuV;
		private C1.Win.C1Ribbon.RibbonButton rbAktuelleBilanz;
		private C1.Win.C1Ribbon.RibbonButton rbPeriodenBilanz;
		private C1.Win.C1Ribbon.RibbonButton rbEröffBilanz;
		private C1.Win.C1Ribbon.RibbonButton rbÜbergabeEBilanz;
		private C1.Win.C1Ribbon.RibbonGroup rgSonstige;
		private C1.Win.C1Ribbon.RibbonButton rbKontenplan;
		private C1.Win.C1Ribbon.RibbonButton rbKontenblatt;
		private C1.Win.C1Ribbon.RibbonButton rbKennzahlenReport;
		private C1.Win.C1Ribbon.RibbonButton rbSuSa;
		private C1.Win.C1Ribbon.RibbonButton rbStOP_Deb;
		private C1.Win.C1Ribbon.RibbonButton rbStOP_Kred;
		/// <summary>
		/// Split button whose Tag is built with 0 as the first value, unlike the plain buttons next
		/// to it.
		/// </summary>
		private C1.Win.C1Ribbon.RibbonSplitButton rsbAuswertungenArubaBI;
		private C1.Win.C1Ribbon.RibbonButton rbAuswertungenArubaDashboard;
		private C1.Win.C1Ribbon.RibbonButton rbAuswertungenArubaPortal;
		private C1.Win.C1Ribbon.RibbonButton rbBusinessCPit;
		private C1.Win.C1Ribbon.RibbonButton rbBusinessCPitKennzahlen;
		private C1.Win.C1Ribbon.RibbonGroup rgEigAuswertung2;
		private C1.Win.C1Ribbon.RibbonButton rbEigErstellen;
		private C1.Win.C1Ribbon.RibbonButton rbEigLöschen;
		/// <summary>
		/// Split button tagged with 0 as the first value in InitRibbonBar, like the other two split
		/// buttons.
		/// </summary>
		private C1.Win.C1Ribbon.RibbonSplitButton rsbBenDefReports;
		private C1.Win.C1Ribbon.RibbonTab rtLiquidität;
		private C1.Win.C1Ribbon.RibbonGroup rgDaten;
		private C1.Win.C1Ribbon.RibbonButton rbLiquidReport;
		private C1.Win.C1Ribbon.RibbonButton rbDatenAktualisieren;
		private C1.Win.C1Ribbon.RibbonButton rbZahlungBearb;
		private C1.Win.C1Ribbon.RibbonGroup rgVerwalten;
		private C1.Win.C1Ribbon.RibbonButton rbElemente;
		private C1.Win.C1Ribbon.RibbonButton rbZeilenaufbau;
		/// <summary>
		/// Split button of the Liquidität tab, also tagged with 0 as the first value.
		/// </summary>
		private C1.Win.C1Ribbon.RibbonSplitButton rsbAufbau;
		private C1.Win.C1Ribbon.RibbonButton rbAufbauAnlagegitter;

		#endregion
		// ************************************************************************************

		#region Constructor / Destructor

		public mdiMain()
		: base()
		{
			// The instance is registered globally before InitializeComponent, so
			// App.Statics.mdiMain already points to this window while the controls are built and
			// while the calls below run.
			App.Statics.mdiMain = this;
			//** repair InitializeComponent **
			InitializeComponent();
			// Shortcuts are assigned only after InitializeComponent has created the controls.
			MenuShortcuts = new ChefinfoShortcuts();
			// Makes Auswertungen the tab that is selected when the window first opens, rather than
			// the first tab in order.
			this.ShowRibbonTab(this.rtAuswertungen);
			ActiveUserTask.Instance.StartRefreshingFibuBenutzer();
		}

		/// <summary>
		/// Empty override, so the base class's hook for creating forms automatically creates
		/// nothing here.
		/// </summary>
		protected override void OnMdiCreateAutomaticForms()
		{/* Create automatically forms here!! */
		}

		#endregion
		// ************************************************************************************
		#endregion


		public static mdiMain CreateWindow(System.Windows.Forms.Control owner)
		{
			// Builds the window through the constructor, which also stores it in
			// App.Statics.mdiMain.
			var newWindow = new mdiMain();
			// Show(owner) makes the given control's window the owner of this one, then the shown
			// instance is returned to the caller.
			newWindow.Show(owner);
			return newWindow;
		}

		/// <summary>
		/// The debugger steps over this one-line lookup instead of stopping inside it.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static new mdiMain FromHandle(SalWindowHandle handle)
		{
			// Uses the runtime's handle lookup with the concrete type and casts the result; "new"
			// hides the base FromHandle so callers get an mdiMain back.
			return (mdiMain)SalWindow.FromHandle(handle, typeof(mdiMain));
		}

		/// <summary>
		/// Sets the keyboard access letters of this window's four tabs and then lets the base class
		/// do its own part; InitRibbonBar calls it once the ribbon is set up.
		/// </summary>
		public override void SetKeyTips()
		{
			// The four tab letters U, H, L and S are all different, so each tab can be reached by
			// a single key.
			rtAuswertungen.KeyTip = "U";
			rtHauptsitzverw.KeyTip = "H";
			rtLiquidität.KeyTip = "L";
			rtStammdaten.KeyTip = "S";

			// Runs after the tab letters are set, so the base class works with tabs that already
			// have them.
			base.SetKeyTips();
		}

		/// <summary>
		/// The order is fixed: tags first, then caption translation, then RefreshEigeneReports,
		/// then key tips, and base.InitRibbonBar last, so the base class only sees buttons that
		/// already carry their tags and tips.
		/// </summary>
		protected override void InitRibbonBar()
		{
			// Every plain button gets a ClickEventData with the same first value and its own
			// second value; across this method no two buttons share a second value, so a new
			// button needs a second value not used below.
			rbMandbereiche.Tag = new ClickEventData(16585, 303);
			rbZentralMandant.Tag = new ClickEventData(16585, 304);

			rbBuchtexte.Tag = new ClickEventData(16585, 480);

			rbSteuerklassen.Tag = new ClickEventData(16585, 456);
			rbSteuerarten.Tag = new ClickEventData(16585, 457);
			rbSteuersätze.Tag = new ClickEventData(16585, 458);

			rbSachkonten.Tag = new ClickEventData(16585, 412);
			rbKontogruppen.Tag = new ClickEventData(16585, 494);

			rbReorgSachkonten.Tag = new ClickEventData(16585, 455);

			rbKoArt.Tag = new ClickEventData(16585, 35);
			rbKoArtGruppen.Tag = new ClickEventData(16585, 655);

			rbKSt.Tag = new ClickEventData(16585, 36);
			rbKoTr.Tag = new ClickEventData(16585, 37);

			rbBuchungskreise.Tag = new ClickEventData(16585, 420);
			rbAuswertKreise.Tag = new ClickEventData(16585, 461);

			rbZuordnung.Tag = new ClickEventData(16585, 463);

			// The second value need not follow the order of the buttons on screen; here 844 comes
			// before 402, 403 and 401.
			rbAufbauAnlagegitter.Tag = new ClickEventData(16585, 844);
			rbAufbauBilanzAktiv.Tag = new ClickEventData(16585, 402);
			rbAufbauBilanzPassiv.Tag = new ClickEventData(16585, 403);
			rbAufbauGuV.Tag = new ClickEventData(16585, 401);
			rbKennzahlFormel.Tag = new ClickEventData(16585, 316);
			rbAltePeriodenSalden.Tag = new ClickEventData(16585, 312);

			rbPlanschablonen.Tag = new ClickEventData(16585, 310);
			rbPlanszenarien.Tag = new ClickEventData(16585, 311);

			rbZeilenaufbauten.Tag = new ClickEventData(16585, 305);
			rbSpaltenaufbauten.Tag = new ClickEventData(16585, 307);
			rbEinzelspalten.Tag = new ClickEventData(16585, 308);
			rbZusatzspalten.Tag = new ClickEventData(16585, 309);
			rbAufbauAktualisieren.Tag = new ClickEventData(16585, 306);

			rbSammelauswertung.Tag = new ClickEventData(16585, 40);

			rbPlanwerte.Tag = new ClickEventData(16585, 313);

			rbUStVoranmeld.Tag = new ClickEventData(16585, 459);
			rbUStVerprob.Tag = new ClickEventData(16585, 460);
			rbUStDauerfristVerl.Tag = new ClickEventData(16585, 421);
			rbZusammfassMeldung.Tag = new ClickEventData(16585, 418);
			rbZMVerprobung.Tag = new ClickEventData(16585, 442);

			rbAktuelleGuV.Tag = new ClickEventData(16585, 404);
			rbPeriodenGuV.Tag = new ClickEventData(16585, 405);
			rbAktuelleBilanz.Tag = new ClickEventData(16585, 406);
			rbPeriodenBilanz.Tag = new ClickEventData(16585, 407);
			rbEröffBilanz.Tag = new ClickEventData(16585, 408);
			rbÜbergabeEBilanz.Tag = new ClickEventData(16585, 804);

			rbKontenplan.Tag = new ClickEventData(16585, 464);
			rbKontenblatt.Tag = new ClickEventData(16585, 424);
			rbKennzahlenReport.Tag = new ClickEventData(16585, 317);
			rbSuSa.Tag = new ClickEventData(16585, 451);
			rbStOP_Deb.Tag = new ClickEventData(16585, 583);
			rbStOP_Kred.Tag = new ClickEventData(16585, 591);

			// The three split buttons (this one, rsbAufbau and rsbBenDefReports) are the only
			// items given 0 as the first value.
			rsbAuswertungenArubaBI.Tag = new ClickEventData(0, 328);
			rbAuswertungenArubaDashboard.Tag = new ClickEventData(16585, 329);
			rbAuswertungenArubaPortal.Tag = new ClickEventData(16585, 330);

			rbBusinessCPit.Tag = new ClickEventData(16585, 324);
			rbBusinessCPitKennzahlen.Tag = new ClickEventData(16585, 325);

			rbEigErstellen.Tag = new ClickEventData(16585, 314);
			rbEigLöschen.Tag = new ClickEventData(16585, 315);

			rbLiquidReport.Tag = new ClickEventData(16585, 323);
			rbDatenAktualisieren.Tag = new ClickEventData(16585, 320);
			rbZahlungBearb.Tag = new ClickEventData(16585, 321);
			rbElemente.Tag = new ClickEventData(16585, 319);
			rbZeilenaufbau.Tag = new ClickEventData(16585, 322);

			// Split button tag with 0 as the first value, the same as the other two split buttons.
			rsbAufbau.Tag = new ClickEventData(0, 810);

			rsbBenDefReports.Tag = new ClickEventData(0, 302);

			// The caption text currently set on the group is used as the key for NLSTranslate and
			// is replaced by its translation; only this group and rgBuchungskreise are translated
			// here.
			this.rgKostenrechnung.Text = (string)Basis.Int.NLSTranslate((SalString)this.rgKostenrechnung.Text);
			this.rgBuchungskreise.Text = (string)Basis.Int.NLSTranslate((SalString)this.rgBuchungskreise.Text);


			// Called after all tags are set, so the reports it refreshes join a ribbon whose fixed
			// buttons are already tagged.
			RefreshEigeneReports();
			SetKeyTips();
			base.InitRibbonBar();
		}

		/// <summary>
		/// Returns 1 when the report query could be prepared and run, even if it finds no rows, and
		/// 0 when it fails; rows fill both global arrays starting at index 1, in c_name order.
		/// </summary>
		public SalNumber MDIGetMenuText()
		{
			// The locals object holds nReport and sReport, which the INTO clause of the query
			// binds to, plus the running index nParam.
			SqlLocals.MDIGetMenuTextLocals locals = new SqlLocals.MDIGetMenuTextLocals();
			var context = new SalContext(this, locals);
			using (context)
			{
				// The arrays are filled from index 1 on; for example, three fetched rows go to
				// indices 1, 2 and 3, and nParam ends at 4.
				locals.nParam = 1;
				// An upper bound of -1 empties the array, so entries from an earlier call do not
				// stay behind when fewer rows come back.
				Var.Statics.gnaMenuReport.SetUpperBound(1, -1);
				Var.Statics.gsaMenuText.SetUpperBound(1, -1);

				// Bit 1 of the rights mask decides the user filter: when it is set, no user
				// condition is added and every report of the firm and module is listed.
				if ((bool)(Var.Statics.gnCifRechte & 1))
				{
					Var.Statics.gsSqlString = SalString.Null;
				}
				else
				{
					// Without that bit, only reports of the current Fibu user or reports with no
					// user are kept; the condition starts on a new line so it fits under the WHERE
					// clause built next.
					Var.Statics.gsSqlString = (SalString)"\r\n" + (SalString)"AND (c_benutzer = " + Basis.Int.SqlFormatNullString((SalString)Var.Statics.gsFibuBenutzer) + (SalString)" OR c_benutzer IS NULL)";
				}
				// gsSqlString is read here as the user condition and then overwritten by the full
				// statement, so it must be set as above first; the firm ID is placed into the text
				// as it is, and the module number is formatted with no decimals.
				Var.Statics.gsSqlString = (SalString)"SELECT si_report_refid, c_name\r\n" + (SalString)"FROM fibu_report\r\n" + (SalString)"INTO :nReport, :sReport\r\n" + (SalString)"WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + (SalString)"\r\n" + (SalString)"AND si_modulid = " + Var.Statics.PRODUKT_Modul.ToString(0) + Var.Statics.gsSqlString + (SalString)"\r\n" + (SalString)"ORDER BY c_name";
				// The global SQL handle prepares and runs the statement in one step, and the loop
				// below fetches into the bound locals.
				if ((bool)Var.Statics.ghSqlGlobal.PrepareAndExecute((string)Var.Statics.gsSqlString))
				{
					// Each fetch writes the next row into locals.nReport and locals.sReport
					// through the INTO binding until no rows remain.
					while ((bool)Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch))
					{
						// Report ID and name are stored at the same index, so both arrays stay in
						// step row by row.
						Var.Statics.gnaMenuReport[locals.nParam] = locals.nReport;
						Var.Statics.gsaMenuText[locals.nParam] = locals.sReport;
						locals.nParam++;
					}
					// Success is reported once the query has run, whatever the number of fetched
					// rows.
					return (SalNumber)1;
				}
				return 0;
			}
		}

		/// <summary>
		/// Permission check for one action: the answer comes from the global Cif list window's
		/// Recht method, which must hold an fcGlobal_ListWindow.
		/// </summary>
		public bool AktionIstZulässig(SalNumber aktion)
		{
			// The context ties the call to this window for as long as the check runs.
			var context = new SalContext(this);
			using (context)
			{
				// The global is stored as a general type and is cast before Recht is called; the
				// result is handed back without change.
				return ((fcGlobal_ListWindow)Pelsaria.PelsaLin.General.Var.Statics.gCifListWindow).Recht(aktion);
			}
		}


	}
}

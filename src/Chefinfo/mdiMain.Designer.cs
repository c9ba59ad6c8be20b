using System.Windows.Forms;

namespace Pelsaria.PelsaLin.Chefinfo
{
    public partial class mdiMain : Pelsaria.PelsaLin.General.clsMDIHera
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mdiMain));
            this.dfCiAufbau = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiDarstSpalte = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiEinzelspalte = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiNullSpalte = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiKennzahl = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiSchablone = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiPlanzahl = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiPerSalden = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiPlanImport = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiLiquiElement = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiLiquiZahlungen = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiLiquiZeilenAufbau = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfBcpitKennzahl = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiMandBereich = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiMBZuordnung = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfCiBWA = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfAnzKtoblatt = new Pelsaria.PPJ.Runtime.Windows.SalDataField();
            this.dfZeitAnzKontoblatt = new Pelsaria.PelsaLin.General.clsFi_dfZeitAnzKontoblatt();
            this.pbRepKennzahl = new clsPbRSKennzahl();
            this.dfSakoPlan = new Pelsaria.PelsaLin.General.clsFi_dfRSKtoPlan();
            this.dfFiGuVBilanzAufbau = new Pelsaria.PelsaLin.General.clsFiCi_GuVBilanzAufbau();
            this.GuVAkt = new Pelsaria.PelsaLin.General.clsFiCi_GuVBilanz();
            this.GuVPer = new Pelsaria.PelsaLin.General.clsFiCi_GuVBilanz();
            this.BilanzAkt = new Pelsaria.PelsaLin.General.clsFiCi_GuVBilanz();
            this.BilanzPer = new Pelsaria.PelsaLin.General.clsFiCi_GuVBilanz();
            this.BilanzEröff = new Pelsaria.PelsaLin.General.clsFiCi_GuVBilanz();
            this.dfFiUStVAMandB = new Pelsaria.PelsaLin.General.clsFi_dfRSUStVAMandB();
            this.dfFiZMMandB = new Pelsaria.PelsaLin.General.clsFi_dfRSZM();
            this.BuchText = new Pelsaria.PelsaLin.General.clsFi_dfAnzeige();
            this.Steuerart = new Pelsaria.PelsaLin.General.clsFi_dfAnzeige();
            this.Steuerklasse = new Pelsaria.PelsaLin.General.clsFi_dfAnzeige();
            this.Steuertabelle = new Pelsaria.PelsaLin.General.clsFi_dfAnzeige();
            this.dfFiSuSa = new Pelsaria.PelsaLin.General.clsFi_dfRSSuSa();
            this.dfFiEBilanz = new Pelsaria.PelsaLin.General.clsFi_dfRSEBilanz();
            this.dfRSLiquiditaet = new clsCif_dfRSLiqui();
            this.pbJournal = new Pelsaria.PelsaLin.General.clsPbRS();
            this.Kontenblatt = new Pelsaria.PelsaLin.General.clsFi_dfZeitAnzKontoblatt();
            this.dfFiBuJo = new Pelsaria.PelsaLin.General.clsFi_dfRSBuJo();
            this.rtHauptsitzverw = new C1.Win.C1Ribbon.RibbonTab();
            this.rgBuchhaltung = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbBuchtexte = new C1.Win.C1Ribbon.RibbonButton();
            this.rbSteuerklassen = new C1.Win.C1Ribbon.RibbonButton();
            this.rbSteuerarten = new C1.Win.C1Ribbon.RibbonButton();
            this.rbSteuersätze = new C1.Win.C1Ribbon.RibbonButton();
            this.rbSachkonten = new C1.Win.C1Ribbon.RibbonButton();
            this.rbKontogruppen = new C1.Win.C1Ribbon.RibbonButton();
            this.rbReorgSachkonten = new C1.Win.C1Ribbon.RibbonButton();
            this.rgKostenrechnung = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbKoArt = new C1.Win.C1Ribbon.RibbonButton();
            this.rbKoArtGruppen = new C1.Win.C1Ribbon.RibbonButton();
            this.rbKSt = new C1.Win.C1Ribbon.RibbonButton();
            this.rbKoTr = new C1.Win.C1Ribbon.RibbonButton();
            this.rgBuchungskreise = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbBuchungskreise = new C1.Win.C1Ribbon.RibbonButton();
            this.rbAuswertKreise = new C1.Win.C1Ribbon.RibbonButton();
            this.rbZuordnung = new C1.Win.C1Ribbon.RibbonButton();
            this.rgMandbereiche = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbMandbereiche = new C1.Win.C1Ribbon.RibbonButton();
            this.rbZentralMandant = new C1.Win.C1Ribbon.RibbonButton();
            this.rtStammdaten = new C1.Win.C1Ribbon.RibbonTab();
            this.rgBuchhaltung2 = new C1.Win.C1Ribbon.RibbonGroup();
            this.rsbAufbau = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rbAufbauBilanzAktiv = new C1.Win.C1Ribbon.RibbonButton();
            this.rbAufbauBilanzPassiv = new C1.Win.C1Ribbon.RibbonButton();
            this.rbAufbauGuV = new C1.Win.C1Ribbon.RibbonButton();
            this.rbKennzahlFormel = new C1.Win.C1Ribbon.RibbonButton();
            this.rbAltePeriodenSalden = new C1.Win.C1Ribbon.RibbonButton();
            this.rgKostenrechnung2 = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbPlanschablonen = new C1.Win.C1Ribbon.RibbonButton();
            this.rbPlanszenarien = new C1.Win.C1Ribbon.RibbonButton();
            this.rgEigAuswertung = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbZeilenaufbauten = new C1.Win.C1Ribbon.RibbonButton();
            this.rbSpaltenaufbauten = new C1.Win.C1Ribbon.RibbonButton();
            this.rbEinzelspalten = new C1.Win.C1Ribbon.RibbonButton();
            this.rbZusatzspalten = new C1.Win.C1Ribbon.RibbonButton();
            this.rbAufbauAktualisieren = new C1.Win.C1Ribbon.RibbonButton();
            this.rbSammelauswertung = new C1.Win.C1Ribbon.RibbonButton();
            this.rgImExport = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbPlanwerte = new C1.Win.C1Ribbon.RibbonButton();
            this.rtAuswertungen = new C1.Win.C1Ribbon.RibbonTab();
            this.rgSteuern = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbUStVoranmeld = new C1.Win.C1Ribbon.RibbonButton();
            this.rbUStVerprob = new C1.Win.C1Ribbon.RibbonButton();
            this.rbUStDauerfristVerl = new C1.Win.C1Ribbon.RibbonButton();
            this.rbZusammfassMeldung = new C1.Win.C1Ribbon.RibbonButton();
            this.rbZMVerprobung = new C1.Win.C1Ribbon.RibbonButton();
            this.rgAbschluss = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbAktuelleGuV = new C1.Win.C1Ribbon.RibbonButton();
            this.rbPeriodenGuV = new C1.Win.C1Ribbon.RibbonButton();
            this.rbAktuelleBilanz = new C1.Win.C1Ribbon.RibbonButton();
            this.rbPeriodenBilanz = new C1.Win.C1Ribbon.RibbonButton();
            this.rbEröffBilanz = new C1.Win.C1Ribbon.RibbonButton();
            this.rbÜbergabeEBilanz = new C1.Win.C1Ribbon.RibbonButton();
            this.rgSonstige = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbKontenplan = new C1.Win.C1Ribbon.RibbonButton();
            this.rbKontenblatt = new C1.Win.C1Ribbon.RibbonButton();
            this.rbKennzahlenReport = new C1.Win.C1Ribbon.RibbonButton();
            this.rbSuSa = new C1.Win.C1Ribbon.RibbonButton();
            this.rbStOP_Deb = new C1.Win.C1Ribbon.RibbonButton();
            this.rbStOP_Kred = new C1.Win.C1Ribbon.RibbonButton();
            this.rsbAuswertungenArubaBI = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rbAuswertungenArubaDashboard = new C1.Win.C1Ribbon.RibbonButton();
            this.rbAuswertungenArubaPortal = new C1.Win.C1Ribbon.RibbonButton();
            this.rbBusinessCPit = new C1.Win.C1Ribbon.RibbonButton();
            this.rbBusinessCPitKennzahlen = new C1.Win.C1Ribbon.RibbonButton();
            this.rgEigAuswertung2 = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbEigErstellen = new C1.Win.C1Ribbon.RibbonButton();
            this.rbEigLöschen = new C1.Win.C1Ribbon.RibbonButton();
            this.rsbBenDefReports = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rtLiquidität = new C1.Win.C1Ribbon.RibbonTab();
            this.rgDaten = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbLiquidReport = new C1.Win.C1Ribbon.RibbonButton();
            this.rbDatenAktualisieren = new C1.Win.C1Ribbon.RibbonButton();
            this.rbZahlungBearb = new C1.Win.C1Ribbon.RibbonButton();
            this.rgVerwalten = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbElemente = new C1.Win.C1Ribbon.RibbonButton();
            this.rbZeilenaufbau = new C1.Win.C1Ribbon.RibbonButton();
            this.rbAufbauAnlagegitter = new C1.Win.C1Ribbon.RibbonButton();
            this.ToolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusBar)).BeginInit();
            this.SuspendLayout();
            // 
            // pbF1
            // 
            this.pbF1.TabIndex = 35;
            // 
            // pbF10
            // 
            this.pbF10.TabIndex = 36;
            // 
            // pbEsc
            // 
            this.pbEsc.TabIndex = 37;
            // 
            // pbF12
            // 
            this.pbF12.TabIndex = 38;
            // 
            // frameWork
            // 
            this.ToolBar.Controls.Add(this.pbJournal);
            this.ToolBar.Controls.Add(this.dfRSLiquiditaet);
            this.ToolBar.Controls.Add(this.dfFiEBilanz);
            this.ToolBar.Controls.Add(this.dfFiSuSa);
            this.ToolBar.Controls.Add(this.Steuertabelle);
            this.ToolBar.Controls.Add(this.Steuerklasse);
            this.ToolBar.Controls.Add(this.Steuerart);
            this.ToolBar.Controls.Add(this.BuchText);
            this.ToolBar.Controls.Add(this.dfFiZMMandB);
            this.ToolBar.Controls.Add(this.dfFiUStVAMandB);
            this.ToolBar.Controls.Add(this.BilanzEröff);
            this.ToolBar.Controls.Add(this.BilanzPer);
            this.ToolBar.Controls.Add(this.BilanzAkt);
            this.ToolBar.Controls.Add(this.GuVPer);
            this.ToolBar.Controls.Add(this.GuVAkt);
            this.ToolBar.Controls.Add(this.dfFiGuVBilanzAufbau);
            this.ToolBar.Controls.Add(this.dfSakoPlan);
            this.ToolBar.Controls.Add(this.pbRepKennzahl);
            this.ToolBar.Controls.Add(this.dfZeitAnzKontoblatt);
            this.ToolBar.Controls.Add(this.dfAnzKtoblatt);
            this.ToolBar.Controls.Add(this.dfCiBWA);
            this.ToolBar.Controls.Add(this.dfCiMBZuordnung);
            this.ToolBar.Controls.Add(this.dfCiMandBereich);
            this.ToolBar.Controls.Add(this.dfBcpitKennzahl);
            this.ToolBar.Controls.Add(this.dfCiLiquiZeilenAufbau);
            this.ToolBar.Controls.Add(this.dfCiLiquiZahlungen);
            this.ToolBar.Controls.Add(this.dfCiLiquiElement);
            this.ToolBar.Controls.Add(this.dfCiPlanImport);
            this.ToolBar.Controls.Add(this.dfCiPerSalden);
            this.ToolBar.Controls.Add(this.dfCiPlanzahl);
            this.ToolBar.Controls.Add(this.dfCiSchablone);
            this.ToolBar.Controls.Add(this.dfCiKennzahl);
            this.ToolBar.Controls.Add(this.dfCiNullSpalte);
            this.ToolBar.Controls.Add(this.dfCiEinzelspalte);
            this.ToolBar.Controls.Add(this.dfCiDarstSpalte);
            this.ToolBar.Controls.Add(this.dfCiAufbau);
            this.ToolBar.Controls.Add(this.Kontenblatt);
            this.ToolBar.Controls.Add(this.dfFiBuJo);
            this.ToolBar.Controls.SetChildIndex(this.dfCiAufbau, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiDarstSpalte, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiEinzelspalte, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiNullSpalte, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiKennzahl, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiSchablone, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiPlanzahl, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiPerSalden, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiPlanImport, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiLiquiElement, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiLiquiZahlungen, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiLiquiZeilenAufbau, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfBcpitKennzahl, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiMandBereich, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiMBZuordnung, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfCiBWA, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfAnzKtoblatt, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfZeitAnzKontoblatt, 0);
            this.ToolBar.Controls.SetChildIndex(this.pbRepKennzahl, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfSakoPlan, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfFiGuVBilanzAufbau, 0);
            this.ToolBar.Controls.SetChildIndex(this.GuVAkt, 0);
            this.ToolBar.Controls.SetChildIndex(this.GuVPer, 0);
            this.ToolBar.Controls.SetChildIndex(this.BilanzAkt, 0);
            this.ToolBar.Controls.SetChildIndex(this.BilanzPer, 0);
            this.ToolBar.Controls.SetChildIndex(this.BilanzEröff, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfFiUStVAMandB, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfFiZMMandB, 0);
            this.ToolBar.Controls.SetChildIndex(this.BuchText, 0);
            this.ToolBar.Controls.SetChildIndex(this.Steuerart, 0);
            this.ToolBar.Controls.SetChildIndex(this.Steuerklasse, 0);
            this.ToolBar.Controls.SetChildIndex(this.Steuertabelle, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfFiSuSa, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfFiEBilanz, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfRSLiquiditaet, 0);
            this.ToolBar.Controls.SetChildIndex(this.pbF1, 0);
            this.ToolBar.Controls.SetChildIndex(this.pbF10, 0);
            this.ToolBar.Controls.SetChildIndex(this.pbEsc, 0);
            this.ToolBar.Controls.SetChildIndex(this.pbF12, 0);
            this.ToolBar.Controls.SetChildIndex(this.pbJournal, 0);
            this.ToolBar.Controls.SetChildIndex(this.Kontenblatt, 0);
            this.ToolBar.Controls.SetChildIndex(this.dfFiBuJo, 0);
            // 
            // rbModulAbi
            // 
            this.rbModulAbi.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulAbi.LargeImage")));
            this.rbModulAbi.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulAbi.SmallImage")));
            // 
            // rbModulAnbu
            // 
            this.rbModulAnbu.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulAnbu.LargeImage")));
            this.rbModulAnbu.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulAnbu.SmallImage")));
            // 
            // rbModulChefinfo
            // 
            this.rbModulChefinfo.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulChefinfo.LargeImage")));
            this.rbModulChefinfo.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulChefinfo.SmallImage")));
            // 
            // rbModulFibu
            // 
            this.rbModulFibu.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulFibu.LargeImage")));
            this.rbModulFibu.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulFibu.SmallImage")));
            // 
            // rbModulKore
            // 
            this.rbModulKore.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulKore.LargeImage")));
            this.rbModulKore.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulKore.SmallImage")));
            // 
            // rbModulOPos
            // 
            this.rbModulOPos.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulOPos.LargeImage")));
            this.rbModulOPos.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulOPos.SmallImage")));
            // 
            // rbModulRebu
            // 
            this.rbModulRebu.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulRebu.LargeImage")));
            this.rbModulRebu.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulRebu.SmallImage")));
            // 
            // rbModulSQLDex
            // 
            this.rbModulSQLDex.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulSQLDex.LargeImage")));
            this.rbModulSQLDex.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulSQLDex.SmallImage")));
            // 
            // rbModulSQLGDPdU
            // 
            this.rbModulSQLGDPdU.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbModulSQLGDPdU.LargeImage")));
            this.rbModulSQLGDPdU.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbModulSQLGDPdU.SmallImage")));
            // 
            // rbDateiEditieren
            // 
            this.rbDateiEditieren.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbDateiEditieren.LargeImage")));
            this.rbDateiEditieren.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbDateiEditieren.SmallImage")));
            // 
            // rbRechner
            // 
            this.rbRechner.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbRechner.LargeImage")));
            this.rbRechner.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbRechner.SmallImage")));
            // 
            // rbZusatzprogramm1
            // 
            this.rbZusatzprogramm1.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbZusatzprogramm1.LargeImage")));
            this.rbZusatzprogramm1.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZusatzprogramm1.SmallImage")));
            // 
            // rbZusatzprogramm2
            // 
            this.rbZusatzprogramm2.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbZusatzprogramm2.LargeImage")));
            this.rbZusatzprogramm2.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZusatzprogramm2.SmallImage")));
            // 
            // rbZusatzprogramm3
            // 
            this.rbZusatzprogramm3.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbZusatzprogramm3.LargeImage")));
            this.rbZusatzprogramm3.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZusatzprogramm3.SmallImage")));
            // 
            // rbUeberlappend
            // 
            this.rbUeberlappend.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbUeberlappend.SmallImage")));
            // 
            // rbNebeneinander
            // 
            this.rbNebeneinander.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbNebeneinander.SmallImage")));
            // 
            // rbSymboleAnordnen
            // 
            this.rbSymboleAnordnen.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSymboleAnordnen.SmallImage")));
            // 
            // rbMaximiertTabs
            // 
            this.rbMaximiertTabs.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbMaximiertTabs.SmallImage")));
            // 
            // RibbonBar
            // 
            this.RibbonBar.Tabs.Add(this.rtHauptsitzverw);
            this.RibbonBar.Tabs.Add(this.rtStammdaten);
            this.RibbonBar.Tabs.Add(this.rtAuswertungen);
            this.RibbonBar.Tabs.Add(this.rtLiquidität);
            // 
            // RibbonApplicationMenu
            // 
            this.RibbonApplicationMenu.Text = "Chefinfo";
            // 
            // dfCiAufbau
            // 
            this.dfCiAufbau.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiAufbau.Name = "dfCiAufbau";
            this.dfCiAufbau.ReadOnly = true;
            this.dfCiAufbau.TabIndex = 0;
            this.dfCiAufbau.TabStop = false;
            this.dfCiAufbau.Visible = false;
            this.dfCiAufbau.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiAufbau_WindowActions);
            // 
            // dfCiDarstSpalte
            // 
            this.dfCiDarstSpalte.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiDarstSpalte.Name = "dfCiDarstSpalte";
            this.dfCiDarstSpalte.Size = new System.Drawing.Size(50, 21);
            this.dfCiDarstSpalte.TabIndex = 1;
            this.dfCiDarstSpalte.TabStop = false;
            this.dfCiDarstSpalte.Visible = false;
            this.dfCiDarstSpalte.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiDarstSpalte_WindowActions);
            // 
            // dfCiEinzelspalte
            // 
            this.dfCiEinzelspalte.Name = "dfCiEinzelspalte";
            this.dfCiEinzelspalte.Size = new System.Drawing.Size(50, 21);
            this.dfCiEinzelspalte.TabIndex = 2;
            this.dfCiEinzelspalte.TabStop = false;
            this.dfCiEinzelspalte.Visible = false;
            this.dfCiEinzelspalte.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiEinzelspalte_WindowActions);
            // 
            // dfCiNullSpalte
            // 
            this.dfCiNullSpalte.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiNullSpalte.Name = "dfCiNullSpalte";
            this.dfCiNullSpalte.TabIndex = 3;
            this.dfCiNullSpalte.TabStop = false;
            this.dfCiNullSpalte.Visible = false;
            this.dfCiNullSpalte.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiNullSpalte_WindowActions);
            // 
            // dfCiKennzahl
            // 
            this.dfCiKennzahl.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiKennzahl.Name = "dfCiKennzahl";
            this.dfCiKennzahl.ReadOnly = true;
            this.dfCiKennzahl.TabIndex = 4;
            this.dfCiKennzahl.TabStop = false;
            this.dfCiKennzahl.Visible = false;
            this.dfCiKennzahl.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiKennzahl_WindowActions);
            // 
            // dfCiSchablone
            // 
            this.dfCiSchablone.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiSchablone.Name = "dfCiSchablone";
            this.dfCiSchablone.TabIndex = 5;
            this.dfCiSchablone.TabStop = false;
            this.dfCiSchablone.Visible = false;
            this.dfCiSchablone.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiSchablone_WindowActions);
            // 
            // dfCiPlanzahl
            // 
            this.dfCiPlanzahl.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiPlanzahl.Name = "dfCiPlanzahl";
            this.dfCiPlanzahl.ReadOnly = true;
            this.dfCiPlanzahl.TabIndex = 6;
            this.dfCiPlanzahl.TabStop = false;
            this.dfCiPlanzahl.Visible = false;
            this.dfCiPlanzahl.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiPlanzahl_WindowActions);
            // 
            // dfCiPerSalden
            // 
            this.dfCiPerSalden.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiPerSalden.Name = "dfCiPerSalden";
            this.dfCiPerSalden.ReadOnly = true;
            this.dfCiPerSalden.TabIndex = 7;
            this.dfCiPerSalden.TabStop = false;
            this.dfCiPerSalden.Visible = false;
            this.dfCiPerSalden.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiPerSalden_WindowActions);
            // 
            // dfCiPlanImport
            // 
            this.dfCiPlanImport.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiPlanImport.Name = "dfCiPlanImport";
            this.dfCiPlanImport.ReadOnly = true;
            this.dfCiPlanImport.TabIndex = 8;
            this.dfCiPlanImport.TabStop = false;
            this.dfCiPlanImport.Visible = false;
            this.dfCiPlanImport.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiPlanImport_WindowActions);
            // 
            // dfCiLiquiElement
            // 
            this.dfCiLiquiElement.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiLiquiElement.Name = "dfCiLiquiElement";
            this.dfCiLiquiElement.ReadOnly = true;
            this.dfCiLiquiElement.Size = new System.Drawing.Size(50, 21);
            this.dfCiLiquiElement.TabIndex = 9;
            this.dfCiLiquiElement.TabStop = false;
            this.dfCiLiquiElement.Visible = false;
            this.dfCiLiquiElement.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiLiquiElement_WindowActions);
            // 
            // dfCiLiquiZahlungen
            // 
            this.dfCiLiquiZahlungen.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiLiquiZahlungen.Name = "dfCiLiquiZahlungen";
            this.dfCiLiquiZahlungen.ReadOnly = true;
            this.dfCiLiquiZahlungen.Size = new System.Drawing.Size(50, 21);
            this.dfCiLiquiZahlungen.TabIndex = 10;
            this.dfCiLiquiZahlungen.TabStop = false;
            this.dfCiLiquiZahlungen.Visible = false;
            this.dfCiLiquiZahlungen.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiLiquiZahlungen_WindowActions);
            // 
            // dfCiLiquiZeilenAufbau
            // 
            this.dfCiLiquiZeilenAufbau.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiLiquiZeilenAufbau.Name = "dfCiLiquiZeilenAufbau";
            this.dfCiLiquiZeilenAufbau.ReadOnly = true;
            this.dfCiLiquiZeilenAufbau.Size = new System.Drawing.Size(50, 21);
            this.dfCiLiquiZeilenAufbau.TabIndex = 11;
            this.dfCiLiquiZeilenAufbau.TabStop = false;
            this.dfCiLiquiZeilenAufbau.Visible = false;
            this.dfCiLiquiZeilenAufbau.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiLiquiZeilenAufbau_WindowActions);
            // 
            // dfBcpitKennzahl
            // 
            this.dfBcpitKennzahl.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfBcpitKennzahl.Name = "dfBcpitKennzahl";
            this.dfBcpitKennzahl.ReadOnly = true;
            this.dfBcpitKennzahl.Size = new System.Drawing.Size(50, 21);
            this.dfBcpitKennzahl.TabIndex = 13;
            this.dfBcpitKennzahl.TabStop = false;
            this.dfBcpitKennzahl.Visible = false;
            this.dfBcpitKennzahl.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfBcpitKennzahl_WindowActions);
            // 
            // dfCiMandBereich
            // 
            this.dfCiMandBereich.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiMandBereich.Name = "dfCiMandBereich";
            this.dfCiMandBereich.ReadOnly = true;
            this.dfCiMandBereich.TabIndex = 14;
            this.dfCiMandBereich.TabStop = false;
            this.dfCiMandBereich.Visible = false;
            this.dfCiMandBereich.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiMandBereich_WindowActions);
            // 
            // dfCiMBZuordnung
            // 
            this.dfCiMBZuordnung.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiMBZuordnung.Name = "dfCiMBZuordnung";
            this.dfCiMBZuordnung.ReadOnly = true;
            this.dfCiMBZuordnung.TabIndex = 15;
            this.dfCiMBZuordnung.TabStop = false;
            this.dfCiMBZuordnung.Visible = false;
            this.dfCiMBZuordnung.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiMBZuordnung_WindowActions);
            // 
            // dfCiBWA
            // 
            this.dfCiBWA.DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
            this.dfCiBWA.Location = new System.Drawing.Point(72, 84);
            this.dfCiBWA.Name = "dfCiBWA";
            this.dfCiBWA.ReadOnly = true;
            this.dfCiBWA.Size = new System.Drawing.Size(50, 21);
            this.dfCiBWA.TabIndex = 16;
            this.dfCiBWA.TabStop = false;
            this.dfCiBWA.Visible = false;
            this.dfCiBWA.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfCiBWA_WindowActions);
            // 
            // dfAnzKtoblatt
            // 
            this.dfAnzKtoblatt.Name = "dfAnzKtoblatt";
            this.dfAnzKtoblatt.Size = new System.Drawing.Size(50, 21);
            this.dfAnzKtoblatt.TabIndex = 17;
            this.dfAnzKtoblatt.TabStop = false;
            this.dfAnzKtoblatt.Visible = false;
            this.dfAnzKtoblatt.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfAnzKtoblatt_WindowActions);
            // 
            // dfZeitAnzKontoblatt
            // 
            this.dfZeitAnzKontoblatt.Name = "dfZeitAnzKontoblatt";
            this.dfZeitAnzKontoblatt.TabIndex = 18;
            this.dfZeitAnzKontoblatt.TabStop = false;
            this.dfZeitAnzKontoblatt.Visible = false;
            this.dfZeitAnzKontoblatt.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfZeitAnzKontoblatt_WindowActions);
            // 
            // pbRepKennzahl
            // 
            this.pbRepKennzahl.Name = "pbRepKennzahl";
            this.pbRepKennzahl.Size = new System.Drawing.Size(72, 25);
            this.pbRepKennzahl.TabIndex = 19;
            this.pbRepKennzahl.TabStop = false;
            // 
            // dfSakoPlan
            // 
            this.dfSakoPlan.Name = "dfSakoPlan";
            this.dfSakoPlan.TabIndex = 20;
            this.dfSakoPlan.TabStop = false;
            // 
            // dfFiGuVBilanzAufbau
            // 
            this.dfFiGuVBilanzAufbau.Name = "dfFiGuVBilanzAufbau";
            this.dfFiGuVBilanzAufbau.TabIndex = 21;
            this.dfFiGuVBilanzAufbau.TabStop = false;
            this.dfFiGuVBilanzAufbau.Visible = false;
            // 
            // GuVAkt
            // 
            this.GuVAkt.Name = "GuVAkt";
            this.GuVAkt.TabIndex = 22;
            this.GuVAkt.TabStop = false;
            this.GuVAkt.Visible = false;
            this.GuVAkt.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.GuVAkt_WindowActions);
            // 
            // GuVPer
            // 
            this.GuVPer.Name = "GuVPer";
            this.GuVPer.TabIndex = 23;
            this.GuVPer.TabStop = false;
            this.GuVPer.Visible = false;
            this.GuVPer.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.GuVPer_WindowActions);
            // 
            // BilanzAkt
            // 
            this.BilanzAkt.Name = "BilanzAkt";
            this.BilanzAkt.TabIndex = 24;
            this.BilanzAkt.TabStop = false;
            this.BilanzAkt.Visible = false;
            this.BilanzAkt.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.BilanzAkt_WindowActions);
            // 
            // BilanzPer
            // 
            this.BilanzPer.Name = "BilanzPer";
            this.BilanzPer.TabIndex = 25;
            this.BilanzPer.TabStop = false;
            this.BilanzPer.Visible = false;
            this.BilanzPer.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.BilanzPer_WindowActions);
            // 
            // BilanzEröff
            // 
            this.BilanzEröff.Name = "BilanzEröff";
            this.BilanzEröff.TabIndex = 26;
            this.BilanzEröff.TabStop = false;
            this.BilanzEröff.Visible = false;
            this.BilanzEröff.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.BilanzEröff_WindowActions);
            // 
            // dfFiUStVAMandB
            // 
            this.dfFiUStVAMandB.Name = "dfFiUStVAMandB";
            this.dfFiUStVAMandB.TabIndex = 27;
            this.dfFiUStVAMandB.TabStop = false;
            this.dfFiUStVAMandB.Visible = false;
            // 
            // dfFiZMMandB
            // 
            this.dfFiZMMandB.Name = "dfFiZMMandB";
            this.dfFiZMMandB.TabIndex = 28;
            this.dfFiZMMandB.TabStop = false;
            // 
            // BuchText
            // 
            this.BuchText.Name = "BuchText";
            this.BuchText.TabIndex = 29;
            this.BuchText.TabStop = false;
            this.BuchText.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.BuchText_WindowActions);
            // 
            // Steuerart
            // 
            this.Steuerart.Name = "Steuerart";
            this.Steuerart.TabIndex = 30;
            this.Steuerart.TabStop = false;
            this.Steuerart.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.Steuerart_WindowActions);
            // 
            // Steuerklasse
            // 
            this.Steuerklasse.Name = "Steuerklasse";
            this.Steuerklasse.TabIndex = 31;
            this.Steuerklasse.TabStop = false;
            this.Steuerklasse.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.Steuerklasse_WindowActions);
            // 
            // Steuertabelle
            // 
            this.Steuertabelle.Name = "Steuertabelle";
            this.Steuertabelle.TabIndex = 32;
            this.Steuertabelle.TabStop = false;
            this.Steuertabelle.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.Steuertabelle_WindowActions);
            // 
            // dfFiSuSa
            // 
            this.dfFiSuSa.Name = "dfFiSuSa";
            this.dfFiSuSa.TabIndex = 33;
            this.dfFiSuSa.TabStop = false;
            // 
            // dfFiEBilanz
            // 
            this.dfFiEBilanz.Name = "dfFiEBilanz";
            this.dfFiEBilanz.TabIndex = 26;
            this.dfFiEBilanz.TabStop = false;
            // 
            // dfRSLiquiditaet
            // 
            this.dfRSLiquiditaet.Name = "dfRSLiquiditaet";
            this.dfRSLiquiditaet.TabIndex = 34;
            this.dfRSLiquiditaet.TabStop = false;
            // 
            // pbJournal
            // 
            this.pbJournal.Name = "pbJournal";
            this.pbJournal.Size = new System.Drawing.Size(72, 25);
            this.pbJournal.TabIndex = 39;
            this.pbJournal.TabStop = false;
            this.pbJournal.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbJournal_WindowActions);
            // 
            // rtHauptsitzverw
            // 
            this.rtHauptsitzverw.Groups.Add(this.rgBuchhaltung);
            this.rtHauptsitzverw.Groups.Add(this.rgKostenrechnung);
            this.rtHauptsitzverw.Groups.Add(this.rgBuchungskreise);
            this.rtHauptsitzverw.Name = "rtHauptsitzverw";
            this.rtHauptsitzverw.Text = "Zentralverwaltung";
            // 
            // rgBuchhaltung
            // 
            this.rgBuchhaltung.Items.Add(this.rbBuchtexte);
            this.rgBuchhaltung.Items.Add(this.rbSteuerklassen);
            this.rgBuchhaltung.Items.Add(this.rbSteuerarten);
            this.rgBuchhaltung.Items.Add(this.rbSteuersätze);
            this.rgBuchhaltung.Items.Add(this.rbSachkonten);
            this.rgBuchhaltung.Items.Add(this.rbKontogruppen);
            this.rgBuchhaltung.Items.Add(this.rbReorgSachkonten);
            this.rgBuchhaltung.Name = "rgBuchhaltung";
            this.rgBuchhaltung.Text = "Buchhaltung";
            // 
            // rbBuchtexte
            // 
            this.rbBuchtexte.Name = "rbBuchtexte";
            this.rbBuchtexte.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbBuchtexte.SmallImage")));
            // 
            // rbSteuerklassen
            // 
            this.rbSteuerklassen.Name = "rbSteuerklassen";
            this.rbSteuerklassen.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSteuerklassen.SmallImage")));
            // 
            // rbSteuerarten
            // 
            this.rbSteuerarten.Name = "rbSteuerarten";
            this.rbSteuerarten.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSteuerarten.SmallImage")));
            // 
            // rbSteuersätze
            // 
            this.rbSteuersätze.Name = "rbSteuersätze";
            this.rbSteuersätze.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSteuersätze.SmallImage")));
            // 
            // rbSachkonten
            // 
            this.rbSachkonten.Name = "rbSachkonten";
            this.rbSachkonten.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSachkonten.SmallImage")));
            // 
            // rbKontogruppen
            // 
            this.rbKontogruppen.Name = "rbKontogruppen";
            this.rbKontogruppen.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbKontogruppen.SmallImage")));
            // 
            // rbReorgSachkonten
            // 
            this.rbReorgSachkonten.Name = "rbReorgSachkonten";
            this.rbReorgSachkonten.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbReorgSachkonten.SmallImage")));
            // 
            // rgKostenrechnung
            // 
            this.rgKostenrechnung.Items.Add(this.rbKoArt);
            this.rgKostenrechnung.Items.Add(this.rbKoArtGruppen);
            this.rgKostenrechnung.Items.Add(this.rbKSt);
            this.rgKostenrechnung.Items.Add(this.rbKoTr);
            this.rgKostenrechnung.Name = "rgKostenrechnung";
            this.rgKostenrechnung.Text = "Kostenrechnung";
            // 
            // rbKoArt
            // 
            this.rbKoArt.Name = "rbKoArt";
            this.rbKoArt.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbKoArt.SmallImage")));
            // 
            // rbKoArtGruppen
            // 
            this.rbKoArtGruppen.Name = "rbKoArtGruppen";
            this.rbKoArtGruppen.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbKoArtGruppen.SmallImage")));
            // 
            // rbKSt
            // 
            this.rbKSt.Name = "rbKSt";
            this.rbKSt.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbKSt.SmallImage")));
            // 
            // rbKoTr
            // 
            this.rbKoTr.Name = "rbKoTr";
            this.rbKoTr.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbKoTr.SmallImage")));
            // 
            // rgBuchungskreise
            // 
            this.rgBuchungskreise.Items.Add(this.rbBuchungskreise);
            this.rgBuchungskreise.Items.Add(this.rbAuswertKreise);
            this.rgBuchungskreise.Items.Add(this.rbZuordnung);
            this.rgBuchungskreise.Name = "rgBuchungskreise";
            this.rgBuchungskreise.Text = "Buchungskreise";
            // 
            // rbBuchungskreise
            // 
            this.rbBuchungskreise.Name = "rbBuchungskreise";
            this.rbBuchungskreise.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbBuchungskreise.SmallImage")));
            // 
            // rbAuswertKreise
            // 
            this.rbAuswertKreise.Name = "rbAuswertKreise";
            this.rbAuswertKreise.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAuswertKreise.SmallImage")));
            // 
            // rbZuordnung
            // 
            this.rbZuordnung.Name = "rbZuordnung";
            this.rbZuordnung.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZuordnung.SmallImage")));
            // 
            // rgMandbereiche
            // 
            this.rgMandbereiche.Items.Add(this.rbMandbereiche);
            this.rgMandbereiche.Items.Add(this.rbZentralMandant);
            this.rgMandbereiche.Name = "rgMandbereiche";
            this.rgMandbereiche.Text = "Mandantenbereiche";
            // 
            // rbMandbereiche
            // 
            this.rbMandbereiche.Name = "rbMandbereiche";
            this.rbMandbereiche.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbMandbereiche.SmallImage")));
            // 
            // rbZentralMandant
            // 
            this.rbZentralMandant.Name = "rbZentralMandant";
            this.rbZentralMandant.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZentralMandant.SmallImage")));
            // 
            // rtStammdaten
            // 
            this.rtStammdaten.Groups.Add(this.rgMandbereiche);
            this.rtStammdaten.Groups.Add(this.rgBuchhaltung2);
            this.rtStammdaten.Groups.Add(this.rgKostenrechnung2);
            this.rtStammdaten.Groups.Add(this.rgEigAuswertung);
            this.rtStammdaten.Groups.Add(this.rgImExport);
            this.rtStammdaten.Name = "rtStammdaten";
            this.rtStammdaten.Text = "Stammdaten";
            // 
            // rgBuchhaltung2
            // 
            this.rgBuchhaltung2.Items.Add(this.rsbAufbau);
            this.rgBuchhaltung2.Items.Add(this.rbKennzahlFormel);
            this.rgBuchhaltung2.Items.Add(this.rbAltePeriodenSalden);
            this.rgBuchhaltung2.Name = "rgBuchhaltung2";
            this.rgBuchhaltung2.Text = "Buchhaltung";
            // 
            // rsbAufbau
            // 
            this.rsbAufbau.Items.Add(this.rbAufbauBilanzAktiv);
            this.rsbAufbau.Items.Add(this.rbAufbauBilanzPassiv);
            this.rsbAufbau.Items.Add(this.rbAufbauGuV);
            this.rsbAufbau.Items.Add(this.rbAufbauAnlagegitter);
            this.rsbAufbau.LargeImage = ((System.Drawing.Image)(resources.GetObject("rsbAufbau.LargeImage")));
            this.rsbAufbau.Name = "rsbAufbau";
            this.rsbAufbau.SmallImage = ((System.Drawing.Image)(resources.GetObject("rsbAufbau.SmallImage")));
            // 
            // rbAufbauBilanzAktiv
            // 
            this.rbAufbauBilanzAktiv.Name = "rbAufbauBilanzAktiv";
            this.rbAufbauBilanzAktiv.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAufbauBilanzAktiv.SmallImage")));
            // 
            // rbAufbauBilanzPassiv
            // 
            this.rbAufbauBilanzPassiv.Name = "rbAufbauBilanzPassiv";
            this.rbAufbauBilanzPassiv.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAufbauBilanzPassiv.SmallImage")));
            // 
            // rbAufbauGuV
            // 
            this.rbAufbauGuV.Name = "rbAufbauGuV";
            this.rbAufbauGuV.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAufbauGuV.SmallImage")));
            // 
            // rbKennzahlFormel
            // 
            this.rbKennzahlFormel.Name = "rbKennzahlFormel";
            this.rbKennzahlFormel.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbKennzahlFormel.SmallImage")));
            // 
            // rbAltePeriodenSalden
            // 
            this.rbAltePeriodenSalden.Name = "rbAltePeriodenSalden";
            this.rbAltePeriodenSalden.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAltePeriodenSalden.SmallImage")));
            // 
            // rgKostenrechnung2
            // 
            this.rgKostenrechnung2.Items.Add(this.rbPlanschablonen);
            this.rgKostenrechnung2.Items.Add(this.rbPlanszenarien);
            this.rgKostenrechnung2.Name = "rgKostenrechnung2";
            this.rgKostenrechnung2.Text = "Planung";
            // 
            // rbPlanschablonen
            // 
            this.rbPlanschablonen.Name = "rbPlanschablonen";
            this.rbPlanschablonen.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbPlanschablonen.SmallImage")));
            // 
            // rbPlanszenarien
            // 
            this.rbPlanszenarien.Name = "rbPlanszenarien";
            this.rbPlanszenarien.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbPlanszenarien.SmallImage")));
            // 
            // rgEigAuswertung
            // 
            this.rgEigAuswertung.Items.Add(this.rbZeilenaufbauten);
            this.rgEigAuswertung.Items.Add(this.rbSpaltenaufbauten);
            this.rgEigAuswertung.Items.Add(this.rbEinzelspalten);
            this.rgEigAuswertung.Items.Add(this.rbZusatzspalten);
            this.rgEigAuswertung.Items.Add(this.rbAufbauAktualisieren);
            this.rgEigAuswertung.Items.Add(this.rbSammelauswertung);
            this.rgEigAuswertung.Name = "rgEigAuswertung";
            this.rgEigAuswertung.Text = "eigene Auswertungen";
            // 
            // rbZeilenaufbauten
            // 
            this.rbZeilenaufbauten.Name = "rbZeilenaufbauten";
            this.rbZeilenaufbauten.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZeilenaufbauten.SmallImage")));
            // 
            // rbSpaltenaufbauten
            // 
            this.rbSpaltenaufbauten.Name = "rbSpaltenaufbauten";
            this.rbSpaltenaufbauten.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSpaltenaufbauten.SmallImage")));
            // 
            // rbEinzelspalten
            // 
            this.rbEinzelspalten.Name = "rbEinzelspalten";
            this.rbEinzelspalten.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbEinzelspalten.SmallImage")));
            // 
            // rbZusatzspalten
            // 
            this.rbZusatzspalten.Name = "rbZusatzspalten";
            this.rbZusatzspalten.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZusatzspalten.SmallImage")));
            // 
            // rbAufbauAktualisieren
            // 
            this.rbAufbauAktualisieren.Name = "rbAufbauAktualisieren";
            this.rbAufbauAktualisieren.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAufbauAktualisieren.SmallImage")));
            // 
            // rbSammelauswertung
            // 
            this.rbSammelauswertung.Name = "rbSammelauswertung";
            this.rbSammelauswertung.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSammelauswertung.SmallImage")));
            // 
            // rgImExport
            // 
            this.rgImExport.Items.Add(this.rbPlanwerte);
            this.rgImExport.Name = "rgImExport";
            this.rgImExport.Text = "Import/Export";
            // 
            // rbPlanwerte
            // 
            this.rbPlanwerte.Name = "rbPlanwerte";
            this.rbPlanwerte.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbPlanwerte.SmallImage")));
            // 
            // rtAuswertungen
            // 
            this.rtAuswertungen.Groups.Add(this.rgSteuern);
            this.rtAuswertungen.Groups.Add(this.rgAbschluss);
            this.rtAuswertungen.Groups.Add(this.rgSonstige);
            this.rtAuswertungen.Groups.Add(this.rgEigAuswertung2);
            this.rtAuswertungen.Name = "rtAuswertungen";
            this.rtAuswertungen.Text = "Auswertungen";
            // 
            // rgSteuern
            // 
            this.rgSteuern.Items.Add(this.rbUStVoranmeld);
            this.rgSteuern.Items.Add(this.rbUStVerprob);
            this.rgSteuern.Items.Add(this.rbUStDauerfristVerl);
            this.rgSteuern.Items.Add(this.rbZusammfassMeldung);
            this.rgSteuern.Items.Add(this.rbZMVerprobung);
            this.rgSteuern.Name = "rgSteuern";
            this.rgSteuern.Text = "Steuern";
            // 
            // rbUStVoranmeld
            // 
            this.rbUStVoranmeld.Name = "rbUStVoranmeld";
            this.rbUStVoranmeld.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbUStVoranmeld.SmallImage")));
            // 
            // rbUStVerprob
            // 
            this.rbUStVerprob.Name = "rbUStVerprob";
            this.rbUStVerprob.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbUStVerprob.SmallImage")));
            // 
            // rbUStDauerfristVerl
            // 
            this.rbUStDauerfristVerl.Name = "rbUStDauerfristVerl";
            this.rbUStDauerfristVerl.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbUStDauerfristVerl.SmallImage")));
            // 
            // rbZusammfassMeldung
            // 
            this.rbZusammfassMeldung.Name = "rbZusammfassMeldung";
            this.rbZusammfassMeldung.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZusammfassMeldung.SmallImage")));
            // 
            // rbZMVerprobung
            // 
            this.rbZMVerprobung.Name = "rbZMVerprobung";
            this.rbZMVerprobung.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZusammfassMeldung.SmallImage")));
            // 
            // rgAbschluss
            // 
            this.rgAbschluss.Items.Add(this.rbAktuelleGuV);
            this.rgAbschluss.Items.Add(this.rbPeriodenGuV);
            this.rgAbschluss.Items.Add(this.rbAktuelleBilanz);
            this.rgAbschluss.Items.Add(this.rbPeriodenBilanz);
            this.rgAbschluss.Items.Add(this.rbEröffBilanz);
            this.rgAbschluss.Items.Add(this.rbÜbergabeEBilanz);
            this.rgAbschluss.Name = "rgAbschluss";
            this.rgAbschluss.Text = "Abschluss";
            // 
            // rbAktuelleGuV
            // 
            this.rbAktuelleGuV.Name = "rbAktuelleGuV";
            this.rbAktuelleGuV.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAktuelleGuV.SmallImage")));
            // 
            // rbPeriodenGuV
            // 
            this.rbPeriodenGuV.Name = "rbPeriodenGuV";
            this.rbPeriodenGuV.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbPeriodenGuV.SmallImage")));
            // 
            // rbAktuelleBilanz
            // 
            this.rbAktuelleBilanz.Name = "rbAktuelleBilanz";
            this.rbAktuelleBilanz.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAktuelleBilanz.SmallImage")));
            // 
            // rbPeriodenBilanz
            // 
            this.rbPeriodenBilanz.Name = "rbPeriodenBilanz";
            this.rbPeriodenBilanz.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbPeriodenBilanz.SmallImage")));
            // 
            // rbEröffBilanz
            // 
            this.rbEröffBilanz.Name = "rbEröffBilanz";
            this.rbEröffBilanz.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbEröffBilanz.SmallImage")));
            // 
            // rbÜbergabeEBilanz
            // 
            this.rbÜbergabeEBilanz.Name = "rbÜbergabeEBilanz";
            this.rbÜbergabeEBilanz.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbÜbergabeEBilanz.SmallImage")));
            // 
            // rgSonstige
            // 
            this.rgSonstige.Items.Add(this.rbKontenplan);
            this.rgSonstige.Items.Add(this.rbKontenblatt);
            this.rgSonstige.Items.Add(this.rbKennzahlenReport);
            this.rgSonstige.Items.Add(this.rbSuSa);
            this.rgSonstige.Items.Add(this.rbStOP_Deb);
            this.rgSonstige.Items.Add(this.rbStOP_Kred);
            this.rgSonstige.Items.Add(this.rbBusinessCPit);
            this.rgSonstige.Items.Add(this.rbBusinessCPitKennzahlen);
            this.rgSonstige.Items.Add(this.rsbAuswertungenArubaBI);
            this.rgSonstige.Name = "rgSonstige";
            this.rgSonstige.Text = "Sonstige";
            // 
            // rbKontenplan
            // 
            this.rbKontenplan.Name = "rbKontenplan";
            this.rbKontenplan.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbKontenplan.SmallImage")));
            // 
            // rbKontenblatt
            // 
            this.rbKontenblatt.Name = "rbKontenblatt";
            this.rbKontenblatt.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbKontenplan.SmallImage")));
            // 
            // rbKennzahlenReport
            // 
            this.rbKennzahlenReport.Name = "rbKennzahlenReport";
            this.rbKennzahlenReport.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbKennzahlenReport.SmallImage")));
            // 
            // rbSuSa
            // 
            this.rbSuSa.Name = "rbSuSa";
            this.rbSuSa.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSuSa.SmallImage")));
            // 
            // rbStOP_Kred
            // 
            this.rbStOP_Kred.Name = "rbStOP_Kred";
            this.rbStOP_Kred.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSuSa.SmallImage")));
            // 
            // rbStOP_Deb
            // 
            this.rbStOP_Deb.Name = "rbStOP_Deb";
            this.rbStOP_Deb.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbSuSa.SmallImage")));
            // 
            // rsbAuswertungenArubaBI
            // 
            this.rsbAuswertungenArubaBI.Items.Add(this.rbAuswertungenArubaDashboard);
            this.rsbAuswertungenArubaBI.Items.Add(this.rbAuswertungenArubaPortal);
            this.rsbAuswertungenArubaBI.LargeImage = ((System.Drawing.Image)(resources.GetObject("rsbAufbau.LargeImage")));
            this.rsbAuswertungenArubaBI.Name = "rsbAuswertungenArubaBI";
            this.rsbAuswertungenArubaBI.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbBusinessCPit.SmallImage")));
            // 
            // rbAuswertungenArubaDashboard
            // 
            this.rbAuswertungenArubaDashboard.Name = "rbAuswertungenArubaDashboard";
            this.rbAuswertungenArubaDashboard.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbBusinessCPit.SmallImage")));
            // 
            // rbAuswertungenArubaPortal
            // 
            this.rbAuswertungenArubaPortal.Name = "rbAuswertungenArubaPortal";
            this.rbAuswertungenArubaPortal.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbBusinessCPit.SmallImage")));
            // 
            // rbBusinessCPit
            // 
            this.rbBusinessCPit.Name = "rbBusinessCPit";
            this.rbBusinessCPit.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbBusinessCPit.SmallImage")));
            // 
            // rbBusinessCPitKennzahlen
            // 
            this.rbBusinessCPitKennzahlen.Name = "rbBusinessCPitKennzahlen";
            this.rbBusinessCPitKennzahlen.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbBusinessCPitKennzahlen.SmallImage")));
            // 
            // rgEigAuswertung2
            // 
            this.rgEigAuswertung2.Items.Add(this.rbEigErstellen);
            this.rgEigAuswertung2.Items.Add(this.rbEigLöschen);
            this.rgEigAuswertung2.Items.Add(this.rsbBenDefReports);
            this.rgEigAuswertung2.Name = "rgSammelauswertungen";
            this.rgEigAuswertung2.Text = "eigene Auswertungen";
            // 
            // rbEigErstellen
            // 
            this.rbEigErstellen.Name = "rbEigErstellen";
            this.rbEigErstellen.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbEigErstellen.SmallImage")));
            // 
            // rbEigLöschen
            // 
            this.rbEigLöschen.Name = "rbEigLöschen";
            this.rbEigLöschen.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbEigLöschen.SmallImage")));
            // 
            // rsbBenDefReports
            // 
            this.rsbBenDefReports.Name = "rgalBenDefReports";
            this.rsbBenDefReports.SmallImage = ((System.Drawing.Image)(resources.GetObject("rgalBenDefReports.SmallImage")));
            this.rsbBenDefReports.LargeImage =  ((System.Drawing.Image)(resources.GetObject("rsbAufbau.LargeImage")));
            // 
            // rtLiquidität
            // 
            this.rtLiquidität.Groups.Add(this.rgDaten);
            this.rtLiquidität.Groups.Add(this.rgVerwalten);
            this.rtLiquidität.Name = "rtLiquidität";
            this.rtLiquidität.Text = "Liquidität";
            // 
            // rgDaten
            // 
            this.rgDaten.Items.Add(this.rbLiquidReport);
            this.rgDaten.Items.Add(this.rbDatenAktualisieren);
            this.rgDaten.Items.Add(this.rbZahlungBearb);
            this.rgDaten.Name = "rgDaten";
            this.rgDaten.Text = "Daten";
            // 
            // rbLiquidReport
            // 
            this.rbLiquidReport.Name = "rbLiquidReport";
            this.rbLiquidReport.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbLiquidReport.SmallImage")));
            // 
            // rbDatenAktualisieren
            // 
            this.rbDatenAktualisieren.Name = "rbDatenAktualisieren";
            this.rbDatenAktualisieren.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbDatenAktualisieren.SmallImage")));
            // 
            // rbZahlungBearb
            // 
            this.rbZahlungBearb.Name = "rbZahlungBearb";
            this.rbZahlungBearb.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZahlungBearb.SmallImage")));
            // 
            // rgVerwalten
            // 
            this.rgVerwalten.Items.Add(this.rbElemente);
            this.rgVerwalten.Items.Add(this.rbZeilenaufbau);
            this.rgVerwalten.Name = "rgVerwalten";
            this.rgVerwalten.Text = "verwalten";
            // 
            // rbElemente
            // 
            this.rbElemente.Name = "rbElemente";
            this.rbElemente.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbElemente.SmallImage")));
            // 
            // rbZeilenaufbau
            // 
            this.rbZeilenaufbau.Name = "rbZeilenaufbau";
            this.rbZeilenaufbau.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbZeilenaufbau.SmallImage")));
            // 
            // rbAufbauAnlagegitter
            // 
            this.rbAufbauAnlagegitter.Name = "rbAufbauAnlagegitter";
            this.rbAufbauAnlagegitter.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbAufbauAnlagegitter.SmallImage")));
            // 
            // mdiMain
            // 
            this.ClientSize = new System.Drawing.Size(864, 637);
            this.IconName = "chefinfo.ico";
            this.Name = "mdiMain";
            this.TabbedMdi.MaxWidth = 270;
            this.Text = "CIF";
            this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.mdiMain_WindowActions);
            this.Controls.SetChildIndex(this.RibbonBar, 0);
            this.Controls.SetChildIndex(this.StatusBar, 0);
            this.Controls.SetChildIndex(this.ToolBar, 0);
            this.ToolBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}

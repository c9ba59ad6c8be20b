/*
 * Keeps one shared static reference for each of the application's window and dialog types, in the
 * order main window, evaluation and plan tables and forms, liquidity windows, then the key figure
 * dialog. Code elsewhere reaches these windows through the nested class without holding its own
 * reference. No field is assigned here, so each one stays null until other code sets it.
 */
using Pelsaria.PelsaLin.Basis;

namespace Pelsaria.PelsaLin.Chefinfo {
    public partial class App : Pelsaria.PPJ.Runtime.Windows.SalApplication {
        public static class Statics {

            /// <summary>
            /// The main window comes first and stands apart from the groups that follow.
            /// </summary>
            public static mdiMain mdiMain;
            public static tblVMandBereich tblVMandBereich;
            public static frmFMBZuordnung frmFMBZuordnung;
            public static tblVKennzahlen tblVKennzahlen;
            public static frmReportSelektion frmReportSelektion;

            public static dlgAufbauAuswahl dlgAufbauAuswahl;
            public static tblVAuswertung tblVAuswertung;
            public static frmFAufbau frmFAufbau;
            public static tblVDarstellung tblVDarstellung;
            public static tblFDarSpalte tblFDarSpalte;
            public static tblFNullSpalte tblFNullSpalte;
            public static tblVPlanSchablone tblVPlanSchablone;
            public static tblVSzenario tblVSzenario;
            public static tblPlanzahl tblPlanzahl;
            public static tblImportPlan tblImportPlan;
            public static frmFChefInfo frmFChefInfo;

            /// <summary>
            /// This group holds the liquidity element tables, the data loading dialog and the
            /// report dialogs.
            /// </summary>
            public static tblVCiLiquiElement tblVCiLiquiElement;
            public static tblVCiLiquiZeilenAufbau tblVCiLiquiZeilenAufbau;
            public static dlgCiLiquiLoadData dlgCiLiquiLoadData;
            public static dlgCifReportVorschalt dlgCifReportVorschalt;
            public static dlgCif_LiquiReport dlgCif_LiquiReport;

            public static dlgBcpitKennzahlen dlgBcpitKennzahlen;



        }

    }
}

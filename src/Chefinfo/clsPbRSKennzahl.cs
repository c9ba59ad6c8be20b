/*
 * Builds and prints a report of key figures stored in the `fibu_kennzahl` table. On SAM_Create,
 * provided the rights bit allows it, the report's name, table, select builder, report file and
 * in-memory result table are configured. On PM_Enter the grouping and plan mode are read from the
 * message parameters and the report file is checked. The database cursors are then opened, the
 * result table is cleared and PM_ReportRS is sent to this window, which fetches each row and
 * evaluates its formula into a table row. The table then goes to the MRT output, the cursors are
 * committed and closed, and the wait notice is closed.
 */
namespace Pelsaria.PelsaLin.Chefinfo
{
    using Pelsaria.PPJ.Runtime;
    using Pelsaria.PPJ.Runtime.Windows;
    using Pelsaria.PelsaLin.General;
    using Pelsaria.PelsaLin.Basis;
    using Pelsaria.PelsaLin.Basis.Helper;


    public class clsPbRSKennzahl : clsPbRS
    {
        private const int SAM_Create = 8193;
        private const int PM_Enter = 16716;
        private const int PM_ReportRS = 17094;
        private const int PM_ReportS = 8207;

        /// <summary>
        /// Holds the period range that is copied into `i_Kennzahl` for every fetched row before its
        /// formula is evaluated.
        /// </summary>
        public fcCif_DrilldownPeriode Periode = new fcCif_DrilldownPeriode();
        public fcCif_Kennzahl i_Kennzahl = new fcCif_Kennzahl();
        /// <summary>
        /// The select builder binds `i_sName`, `i_sBeschreibung`, `i_lsFormel` and `i_nId` by name,
        /// and `SetMRT` reads them after each fetch.
        /// </summary>
        public SalString i_sName = (SalString)"";
        public SalString i_sBeschreibung = (SalString)"";
        public SalString i_lsFormel = (SalString)"";
        public SalNumber i_nId = (SalNumber)0;
        /// <summary>
        /// When true, SAM_Create sets the report file and builds `mrtData`, and PM_Enter and
        /// PM_ReportRS fill and print it.
        /// </summary>
        public bool alsMRT = true;
        /// <summary>
        /// Exists only after `DefMRT` ran during SAM_Create, so PM_Enter must follow a successful
        /// create before it clears this table.
        /// </summary>
        private System.Data.DataTable mrtData;

        /// <summary>
        /// Both `DefMRT` and `SetMRT` take the column names from these attributes through
        /// `EnumHelper`, so the column definitions and the row writes always use the same names.
        /// </summary>
        private enum MRTKennzahlen
        {
            [Pelsaria.PelsaLin.Basis.Attributes.ReportColumnNameAttribute("Name")]
            Name,
            [Pelsaria.PelsaLin.Basis.Attributes.ReportColumnNameAttribute("Beschreibung")]
            Beschreibung,
            [Pelsaria.PelsaLin.Basis.Attributes.ReportColumnNameAttribute("Wert")]
            Wert,
            [Pelsaria.PelsaLin.Basis.Attributes.ReportColumnNameAttribute("Formel")]
            Formel,
            [Pelsaria.PelsaLin.Basis.Attributes.ReportColumnNameAttribute("Id")]
            Id,            
        }

        public clsPbRSKennzahl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Name = "clsPbRSKennzahl";



            // Set properties

            this.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);            


            // Register event handlers

            this.WindowActions += new WindowActionsEventHandler(clsPbRSKennzahl_WindowActions);
        }

        /// <summary>
        /// Converts between this class and its `clsRSVars` part through `_derived` and
        /// `_clsRSVars`, so code holding either type can reach the other.
        /// </summary>
        public static implicit operator clsPbRSKennzahl(clsRSVars super)
        {
            return (clsPbRSKennzahl)super._derived;
        }

        public static implicit operator clsRSVars(clsPbRSKennzahl self)
        {
            return self._clsRSVars;
        }

        public new static clsPbRSKennzahl FromHandle(SalWindowHandle handle)
        {
            return (clsPbRSKennzahl)SalWindow.FromHandle(handle, typeof(clsPbRSKennzahl));
        }


        #region Window Actions

        private void clsPbRSKennzahl_WindowActions(object sender, WindowActionsEventArgs e)
        {
            switch (e.ActionType)
            {
                case SAM_Create:
                    clsPbRSKennzahl_OnSAM_Create(sender, e);
                    break;


                case PM_Enter:
                    clsPbRSKennzahl_OnPM_Enter(sender, e);
                    break;

                case PM_ReportRS:
                    clsPbRSKennzahl_OnPM_ReportRS(sender, e);
                    break;

            }
        }

        private void clsPbRSKennzahl_OnSAM_Create(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // Report setup happens only when bit 1 of `gnCifRechte` is set; otherwise none of the
            // report fields are configured.
            if ((Basis.Var.Statics.gnCifRechte & 1) != 0)
            {
                ihRep_Owner = Sys.hWndMDI;
                isRep_Name = Basis.Int.NLSTranslate("Kennzahlenreport");
                SetText(isRep_Name);

                // Only one cursor is needed, so PM_Enter opens just `ihSql1`.
                inSqlAnzahl = 1;

                isRep_Table = "fibu_kennzahl";

                // Each `AddSelect` pairs a table column with the field that receives its value on
                // fetch.
                var builder = new SqlBuilderFibuKennzahl();
                builder.AddSelect(ColumnEnums.FibuKennzahlFields.Name, ":i_sName");
                builder.AddSelect(ColumnEnums.FibuKennzahlFields.Beschreibung, ":i_sBeschreibung");
                builder.AddSelect(ColumnEnums.FibuKennzahlFields.Formel, ":i_lsFormel");
                builder.AddSelect(ColumnEnums.FibuKennzahlFields.Id, ":i_nId");
                
                SqlBuilder = builder;

                if (alsMRT)
                    isRep_File = "ci_kennz.mrt";

                inRep_DMSRefID = 0;

                if (alsMRT)
                    DefMRT();
            }
        }
        
        private void clsPbRSKennzahl_OnPM_Enter(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            Sal.WaitCursor(true);

            // `wParam` carries the report group, which is then used to look up the grouping
            // column, grouping variable and sort order for this report name.
            inRep_Gruppe = (int)Sys.wParam;
            Int.ReportGetOrder(inRep_Gruppe, isRep_Name, 0, ref isRep_GrpCol, ref isRep_GrpVar, ref isRep_Order);

            // Bits 16 and 32 of `lParam` select plan mode 1 or 2, and bit 16 is tested first; for
            // example, an `lParam` of 48 gives `ibRep_MitPlan` = 1, and 0 gives 0.
            if (((int)Sys.lParam & 16) != 0)
            {
                ibRep_MitPlan = 1;
            }
            else if (((int)Sys.lParam & 32) != 0)
            {
                ibRep_MitPlan = 2;
            }
            else
            {
                ibRep_MitPlan = 0;
            }

            // The selected report file must exist in the company directory before any connection
            // is made.
            if (Basis.Int.FileExists(Basis.Var.Statics.gsFirmaVerzeichnis + isRep_FileSelect))
            {
                if (inSqlAnzahl > 0)
                {
                    // Cursors are opened in order, and each failure disconnects the ones opened
                    // before it, so no connection is left open on the cancel paths.
                    if (!Basis.Int.SqlConnectAndPreserve(ref ihSql1, Basis.Var.Statics.gnDatabaseBrand == 8 ? 1 : 0))
                    {                            
                        e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Kein Verbindungsaufbau zur Datenbank möglich!"));
                        return;
                    }

                    if (inSqlAnzahl > 1)
                    {
                        if (!Basis.Int.SqlConnectAndPreserve(ref ihSql2, Basis.Var.Statics.gnDatabaseBrand == 8 ? 1 : 0))
                        {
                            ihSql1.Disconnect();
                            ihSql1 = Basis.Int.SQLNULL();                                
                            e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Kein Verbindungsaufbau zur Datenbank möglich!"));
                            return;
                        }

                        if (inSqlAnzahl == 3)
                        {
                            if (!Basis.Int.SqlConnectAndPreserve(ref ihSql3, Basis.Var.Statics.gnDatabaseBrand == 8 ? 1 : 0))
                            {
                                ihSql1.Disconnect();
                                ihSql1 = Basis.Int.SQLNULL();
                                ihSql2.Disconnect();
                                ihSql2 = Basis.Int.SQLNULL();
                                e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Kein Verbindungsaufbau zur Datenbank möglich!"));
                                return;
                            }
                        }
                    }
                }

                Basis.Var.Statics.gGlobalHinweis.Anzeigen(Sys.hWndMDI);
                Basis.Var.Statics.gGlobalHinweis.SetText(isRep_Name, 1);
                Basis.Var.Statics.gGlobalHinweis.SetText(Basis.Int.NLSTranslate("Der Report wird aufbereitet..."), 0);
                Basis.Var.Statics.gGlobalHinweis.SetText(Basis.Int.NLSTranslate("Bitte warten..."), 2);


                if (alsMRT)
                {
                    mrtData.Clear();
                    // `SendMessage` runs the PM_ReportRS handler before it returns, so `mrtData`
                    // is fully filled when `MRTAusgabe` runs.
                    SendMessage(PM_ReportRS, 0, 0);    
                    MRTAusgabe();
                }

                // Each cursor that is still valid is committed and then disconnected.
                if (Basis.Int.SqlCursorIsValid(ihSql1))
                {
                    Basis.Int.GlobalSqlCommit(ihSql1);
                    ihSql1.Disconnect();
                }

                if (Basis.Int.SqlCursorIsValid(ihSql2))
                {
                    Basis.Int.GlobalSqlCommit(ihSql2);
                    ihSql2.Disconnect();
                }

                if (Basis.Int.SqlCursorIsValid(ihSql3))
                {
                    Basis.Int.GlobalSqlCommit(ihSql3);
                    ihSql3.Disconnect();
                }

                Basis.Var.Statics.gGlobalHinweis.Schliessen();
            }
            else
            {
                // The file name and directory are joined with "~" to fill the `##1` and `##2`
                // placeholders of the message.
                e.Return = Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Der Report ##1 kann nicht im eingestellten Verzeichnis ##2 gefunden werden."), isRep_FileSelect + "~" + Basis.Var.Statics.gsFirmaVerzeichnis));
                return;
            }

            Sal.WaitCursor(false);
        }

        private void clsPbRSKennzahl_OnPM_ReportRS(object sender, WindowActionsEventArgs e)
        {
            e.Handled = true;

            // The base class handles PM_ReportS first, and rows are fetched from `ihSql1` only
            // when it returns true; otherwise the handler reports false.
            if (Sal.SendClassMessage(PM_ReportS, Sys.wParam, Sys.lParam))
            {
                // `Init` and `DeInit` bracket the whole fetch loop, so `i_Kennzahl` stays set up
                // while every row's formula is evaluated.
                i_Kennzahl.Init();
                while (ihSql1.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
                {                    
                    inRep_Count++;

                    // The period, plan mode and evaluation circle are set again on each row, so
                    // every formula is evaluated with the same report settings.
                    i_Kennzahl.i_nMyJahrVon = Periode.nMyJahrVon;
                    i_Kennzahl.i_nMyPeriodeVon = Periode.nMyPeriodeVon;
                    i_Kennzahl.i_nMyJahrBis = Periode.nMyJahrBis;
                    i_Kennzahl.i_nMyPeriodeBis = Periode.nMyPeriodeBis;
                    i_Kennzahl.i_bRep_MitPlan = ibRep_MitPlan;
                    i_Kennzahl.i_nRep_Kreis = inRep_Kreis;

                    i_Kennzahl.i_sName = i_sName;


                    if (alsMRT)
                        SetMRT();
                }

                i_Kennzahl.DeInit();

                Basis.Var.Statics.g_Progress.SetProgress(100);

                e.Return = true;
            }
            else
            {
                e.Return = false;
            }
        }

        #endregion


        #region MRT Ausgabe

        /// <summary>
        /// The table is named "Kennzahlen", and the MRT actions refer to it by that name in
        /// `{Kennzahlen.Name}`.
        /// </summary>
        private void DefMRT()
        {
            this.mrtData = new System.Data.DataTable("Kennzahlen");
            this.mrtData.Columns.Add(EnumHelper.GetReportColumnName(MRTKennzahlen.Name), typeof(string));
            this.mrtData.Columns.Add(EnumHelper.GetReportColumnName(MRTKennzahlen.Beschreibung), typeof(string));
            this.mrtData.Columns.Add(EnumHelper.GetReportColumnName(MRTKennzahlen.Wert), typeof(decimal));
            this.mrtData.Columns.Add(EnumHelper.GetReportColumnName(MRTKennzahlen.Formel), typeof(string));
            this.mrtData.Columns.Add(EnumHelper.GetReportColumnName(MRTKennzahlen.Id), typeof(int));
        }

        private void SetMRT()
        {
            var data = this.mrtData.NewRow();

            data[EnumHelper.GetReportColumnName(MRTKennzahlen.Name)] = i_sName;
            data[EnumHelper.GetReportColumnName(MRTKennzahlen.Beschreibung)] = i_sBeschreibung;
            data[EnumHelper.GetReportColumnName(MRTKennzahlen.Formel)] = i_lsFormel;
            // `Wert` is a decimal column, and its value comes from evaluating the fetched formula
            // text with the settings copied into `i_Kennzahl`.
            data[EnumHelper.GetReportColumnName(MRTKennzahlen.Wert)] = i_Kennzahl.EvaluateFormel(i_lsFormel);
            data[EnumHelper.GetReportColumnName(MRTKennzahlen.Id)] = i_nId;

            this.mrtData.Rows.Add(data);
        }

        private void MRTAusgabe()
        {
            MrtParams p = new MrtParams();
            p.parent = Sys.hWndMDI;
            p.dataList.Add(mrtData);

            p.titel = isRep_Name;

            p.reportFile = isRep_FileSelect;
            p.ausgabeArt = knRep_Ausgabe;
            p.zeitraum = isRep_Periode;
            p.auswahl = isRep_Auswahl;
            p.dms = i_DMSDruck;

            // An evaluation circle is passed only when more than the standard booking circle
            // exists and a circle other than 0 was chosen.
            if (!Basis.Var.Statics.gListBuchungskreisAll.NurStandardBuchungskreis() && inRep_Kreis != 0)
                p.auswertungskreis = Basis.Var.Statics.gListAuswertungskreis.GetItemByRefID(inRep_Kreis).nRefID;

            // The name and description cells both get the same action, which passes the row's Name
            // value.
            p.mrtAktionList.Add(new MrtAktion("dName", "316,{Kennzahlen.Name}", Basis.Int.NLSTranslate(Basis.Int.NLSTranslate("Kennzahlen öffnen"))));
            p.mrtAktionList.Add(new MrtAktion("dBeschreibung", "316,{Kennzahlen.Name}", Basis.Int.NLSTranslate(Basis.Int.NLSTranslate("Kennzahlen öffnen"))));

            General.Int.MrtReport(p);
        }

        #endregion

    }
}

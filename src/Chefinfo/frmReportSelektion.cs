/*
 * Runs a report selection dialog for key figures: the user picks a date or a period range, a range
 * of key-figure ids, a grouping and an output mode, and the dialog turns these into a WHERE
 * clause, a selection text, a period text and archive keywords. The caller's values enter through
 * the constructor and are kept in the hPar/nRPar/sRPar fields. The UMSG_Destroy handler hands them
 * to Var.Statics.g_ReportSelektion.SetVariables, so the caller gets no return value. The mode,
 * grouping, output flags and the bAllesOk flag live in the shared clsFrmReport.Statics and are
 * read and written by many handlers. pbOk drives the order: base click, then SetzePeriode, then
 * PM_Validate to every child, which appends fragments and may clear bAllesOk, and only then
 * archive keywords, profile write and window destruction.
 */
namespace Pelsaria.PelsaLin.Chefinfo
{
	using System;

	using Pelsaria.PPJ.Runtime;
	using Pelsaria.PPJ.Runtime.Windows;
	
	/// <summary>
	/// A form derived from clsFrmReport; the base class supplies cmbRepKreis, cmbAusgabe,
	/// dfdPeriodeVon/Bis, pbEsc and the i_ fields that this class reads. Base behaviour runs only
	/// where a handler calls Sal.SendClassMessage itself.
	/// </summary>
	public class frmReportSelektion : Pelsaria.PelsaLin.General.clsFrmReport
	{
		/// <summary>
		/// Win32 edit-control select message; sent with wParam 0 and lParam -1, it selects the
		/// whole text, so typing into dfnBis replaces the number copied there.
		/// </summary>
		private const int EM_SETSEL = 177;

		/// <summary>
		/// Caller parameters. The handlers change them in place, for example by appending to
		/// sRPar_WhereClause and sRPar_AuswahlText, and UMSG_Destroy passes their final values on.
		/// </summary>
		public Pelsaria.PPJ.Runtime.SalWindowHandle hPar_WndAufrufer = null;
		public Pelsaria.PPJ.Runtime.SalNumber nRPar_AKreis = null;
		public Pelsaria.PPJ.Runtime.SalString sRPar_Währung = null;
		public Pelsaria.PPJ.Runtime.SalString sRPar_WhereClause = null;
		public Pelsaria.PPJ.Runtime.SalString sRPar_PeriodeText = null;
		public Pelsaria.PPJ.Runtime.SalString sRPar_AuswahlText = null;
		public Pelsaria.PPJ.Runtime.SalString sRPar_WhereZusatz = null;
		public Pelsaria.PPJ.Runtime.SalNumber nRPar_Ausgabeart = null;
		public Pelsaria.PPJ.Runtime.SalString sRPar_Ausgabedatei = null;
		public Pelsaria.PPJ.Runtime.SalString sRPar_ArchivSchlagworte = null;
		/// <summary>
		/// From and to period and year. They are set by SetzePeriode, by the date field validations
		/// and from the global gnFi_ period variables; in the single-date mode the Bis pair is
		/// reset to 0.
		/// </summary>
		public Pelsaria.PPJ.Runtime.SalNumber nPeriodeVon = (Pelsaria.PPJ.Runtime.SalNumber)0;
		public Pelsaria.PPJ.Runtime.SalNumber nPeriodeBis = (Pelsaria.PPJ.Runtime.SalNumber)0;
		public Pelsaria.PPJ.Runtime.SalNumber nJahrVon = (Pelsaria.PPJ.Runtime.SalNumber)0;
		public Pelsaria.PPJ.Runtime.SalNumber nJahrBis = (Pelsaria.PPJ.Runtime.SalNumber)0;
		/// <summary>
		/// The last dates accepted by the Von and Bis validations. Later checks compare against
		/// these copies, not against the current field contents.
		/// </summary>
		public Pelsaria.PPJ.Runtime.SalDateTime dtVon = (Pelsaria.PPJ.Runtime.SalDateTime.Null);
		public Pelsaria.PPJ.Runtime.SalDateTime dtBis = (Pelsaria.PPJ.Runtime.SalDateTime.Null);
		/// <summary>
		/// Scratch string. It receives window names in the validations and the key-figure name
		/// returned by CheckKennzahl.
		/// </summary>
		public Pelsaria.PPJ.Runtime.SalString sDummy = (Pelsaria.PPJ.Runtime.SalString)"";
		/// <summary>
		/// Scratch number. FiPeriode_BestimmeRel writes its status here, and cmbMitAnbu stores its
		/// selected index here.
		/// </summary>
		public Pelsaria.PPJ.Runtime.SalNumber nOk = (Pelsaria.PPJ.Runtime.SalNumber)0;

		/// <summary>
		/// Registers the instance in App.Statics.frmReportSelektion first, then stores the
		/// parameters, and only then builds the controls.
		/// </summary>
		public frmReportSelektion(Pelsaria.PPJ.Runtime.SalWindowHandle hPar_WndAufrufer, Pelsaria.PPJ.Runtime.SalNumber nRPar_AKreis, Pelsaria.PPJ.Runtime.SalString sRPar_Währung, Pelsaria.PPJ.Runtime.SalString sRPar_WhereClause, Pelsaria.PPJ.Runtime.SalString sRPar_PeriodeText, Pelsaria.PPJ.Runtime.SalString sRPar_AuswahlText, Pelsaria.PPJ.Runtime.SalString sRPar_WhereZusatz, Pelsaria.PPJ.Runtime.SalNumber nRPar_Ausgabeart, Pelsaria.PPJ.Runtime.SalString sRPar_Ausgabedatei, Pelsaria.PPJ.Runtime.SalString sRPar_ArchivSchlagworte)
		{
			App.Statics.frmReportSelektion = this;
			this.hPar_WndAufrufer = hPar_WndAufrufer;
			this.nRPar_AKreis = nRPar_AKreis;
			this.sRPar_Währung = sRPar_Währung;
			this.sRPar_WhereClause = sRPar_WhereClause;
			this.sRPar_PeriodeText = sRPar_PeriodeText;
			this.sRPar_AuswahlText = sRPar_AuswahlText;
			this.sRPar_WhereZusatz = sRPar_WhereZusatz;
			this.nRPar_Ausgabeart = nRPar_Ausgabeart;
			this.sRPar_Ausgabedatei = sRPar_Ausgabedatei;
			this.sRPar_ArchivSchlagworte = sRPar_ArchivSchlagworte;
			InitializeComponent();
		}

		/// <summary>
		/// Shows the dialog modelessly under owner and returns at once. The selection results come
		/// later, through SetVariables when the window is destroyed.
		/// </summary>
		public static frmReportSelektion CreateWindow(System.Windows.Forms.Control owner, Pelsaria.PPJ.Runtime.SalWindowHandle hPar_WndAufrufer, Pelsaria.PPJ.Runtime.SalNumber nRPar_AKreis, Pelsaria.PPJ.Runtime.SalString sRPar_Währung, Pelsaria.PPJ.Runtime.SalString sRPar_WhereClause, Pelsaria.PPJ.Runtime.SalString sRPar_PeriodeText, Pelsaria.PPJ.Runtime.SalString sRPar_AuswahlText, Pelsaria.PPJ.Runtime.SalString sRPar_WhereZusatz, Pelsaria.PPJ.Runtime.SalNumber nRPar_Ausgabeart, Pelsaria.PPJ.Runtime.SalString sRPar_Ausgabedatei, Pelsaria.PPJ.Runtime.SalString sRPar_ArchivSchlagworte)
		{
			var result = new frmReportSelektion(hPar_WndAufrufer, nRPar_AKreis, sRPar_Währung, sRPar_WhereClause, sRPar_PeriodeText, sRPar_AuswahlText, sRPar_WhereZusatz, nRPar_Ausgabeart, sRPar_Ausgabedatei, sRPar_ArchivSchlagworte);
			result.Show(owner);
			return result;
		}
        
        [System.Diagnostics.DebuggerStepThrough]
        public static new frmReportSelektion FromHandle(Pelsaria.PPJ.Runtime.SalWindowHandle handle)
        {
            // Resolves a runtime window handle to this form type through SalWindow.FromHandle and
            // casts the result.
            return (frmReportSelektion)SalWindow.FromHandle(handle, typeof(frmReportSelektion));
        }
        
		/// <summary>
		/// Resets the selection to its base state: a WHERE clause filtering only the firm, with all
		/// texts and the currency set to Null, and the account area taken from cmbRepKreis. Always
		/// returns 1. For example, with gsFirmRefID "7" the clause becomes " i_firm_refid = 7".
		/// </summary>
		public Pelsaria.PPJ.Runtime.SalNumber InitParameter()
		{
			using (new Pelsaria.PPJ.Runtime.Windows.SalContext(this))
			{
				Pelsaria.PPJ.Runtime.SalNumber result = null;
				sRPar_WhereClause = (Pelsaria.PPJ.Runtime.SalString)" i_firm_refid = " + (Pelsaria.PPJ.Runtime.SalString)Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmRefID;
				sRPar_PeriodeText = Pelsaria.PPJ.Runtime.SalString.Null;
				sRPar_AuswahlText = Pelsaria.PPJ.Runtime.SalString.Null;
				sRPar_WhereZusatz = Pelsaria.PPJ.Runtime.SalString.Null;
				sRPar_ArchivSchlagworte = Pelsaria.PPJ.Runtime.SalString.Null;
				sRPar_Währung = Pelsaria.PPJ.Runtime.SalString.Null;
				nRPar_AKreis = Pelsaria.PelsaLin.Basis.Int.ListGetSelectedValue(((SalWindowHandle)(System.Windows.Forms.Control)this.cmbRepKreis));
				result = (Pelsaria.PPJ.Runtime.SalNumber)1;
				return result;
			}
		}

		/// <summary>
		/// Derives the month and year of both dates; the year comes from GlobalErmJahr, not from
		/// the date itself. pbOk calls this before PM_Validate, so the text builders see the
		/// current fields. In the single-date mode the Bis values are reset to 0 afterwards.
		/// </summary>
		public Pelsaria.PPJ.Runtime.SalNumber SetzePeriode(Pelsaria.PPJ.Runtime.SalDateTime dtPar_Von, Pelsaria.PPJ.Runtime.SalDateTime dtPar_Bis)
		{
			using (new Pelsaria.PPJ.Runtime.Windows.SalContext(this))
			{
				Pelsaria.PPJ.Runtime.SalNumber result = null;
				nPeriodeVon = dtPar_Von.Month();
				nJahrVon = Pelsaria.PelsaLin.Basis.Int.GlobalErmJahr(dtPar_Von);
				nPeriodeBis = dtPar_Bis.Month();
				nJahrBis = Pelsaria.PelsaLin.Basis.Int.GlobalErmJahr(dtPar_Bis);
				result = (Pelsaria.PPJ.Runtime.SalNumber)1;
				return result;
			}
		}

		/// <summary>
		/// Holds the bind variables for CheckKennzahl. Passing it to SalContext lets INTO :rpsName
		/// write into CheckKennzahlLocals.rpsName.
		/// </summary>
		private class SqlLocals
		{
			public class CheckKennzahlLocals
			{
				public Pelsaria.PPJ.Runtime.SalNumber pnRefID = (Pelsaria.PPJ.Runtime.SalNumber)0;
				public Pelsaria.PPJ.Runtime.SalString rpsName = (Pelsaria.PPJ.Runtime.SalString)"";
			}
		}
		
		/// <summary>
		/// Looks up the name of key figure pnRefID for the current firm in fibu_kennzahl. Returns
		/// true only when both PrepareAndExecute and FetchNext succeed. When no row is found,
		/// rpsName keeps the value it came in with, because the local is seeded from it.
		/// </summary>
		public Pelsaria.PPJ.Runtime.SalNumber CheckKennzahl(Pelsaria.PPJ.Runtime.SalNumber pnRefID, ref Pelsaria.PPJ.Runtime.SalString rpsName)
		{
			SqlLocals.CheckKennzahlLocals sqlLocals = new SqlLocals.CheckKennzahlLocals();
			using (new Pelsaria.PPJ.Runtime.Windows.SalContext(this, sqlLocals))
			{
				Pelsaria.PPJ.Runtime.SalNumber result = null;
				try
				{
					sqlLocals.pnRefID = pnRefID;
					sqlLocals.rpsName = rpsName;
					// ToString(0) writes the id without decimals, so 12 gives "... AND
					// i_kennzahl_refid = 12". The INTO clause targets the bind variable in
					// sqlLocals.
					Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString = (Pelsaria.PPJ.Runtime.SalString)"SELECT c_name" + (Pelsaria.PPJ.Runtime.SalString)"\r\n" + (Pelsaria.PPJ.Runtime.SalString)"FROM fibu_kennzahl" + (Pelsaria.PPJ.Runtime.SalString)"\r\n" + (Pelsaria.PPJ.Runtime.SalString)"WHERE i_firm_refid = " + (Pelsaria.PPJ.Runtime.SalString)Pelsaria.PelsaLin.Basis.Var.Statics.gsFirmRefID + (Pelsaria.PPJ.Runtime.SalString)"\r\n" + (Pelsaria.PPJ.Runtime.SalString)"AND i_kennzahl_refid = " + (Pelsaria.PPJ.Runtime.SalString)sqlLocals.pnRefID.ToString(0) + (Pelsaria.PPJ.Runtime.SalString)"\r\n" + (Pelsaria.PPJ.Runtime.SalString)"INTO :rpsName";
					Pelsaria.PPJ.Runtime.SalBoolean bOk = Pelsaria.PelsaLin.Basis.Var.Statics.ghSqlFind.PrepareAndExecute((string)Pelsaria.PelsaLin.Basis.Var.Statics.gsSqlString);
					if (bOk)
					{
						// Fetches only when execution succeeded; FetchNext yields false when no
						// row matches, and its status goes to the global gnSqlFetch.
						bOk = Pelsaria.PelsaLin.Basis.Var.Statics.ghSqlFind.FetchNext(ref Pelsaria.PelsaLin.Basis.Var.Statics.gnSqlFetch);
					}
					result = (Pelsaria.PPJ.Runtime.SalNumber)bOk;
					return result;
				}
				finally
				{
					// Runs on every exit, including exceptions, so the caller's ref string always
					// receives the local value.
					rpsName = sqlLocals.rpsName;
				}
			}
		}
		
		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'frmReportSelektion'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void frmReportSelektion_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Routes form-level actions to the handlers below; any other action type is left
			// unhandled here.
			switch (e.ActionType)
			{
				case ActionSet.SalAction.UMSG_Create:
					frmReportSelektion_OnUMSG_Create(sender, e);
					break;
				case ActionSet.SalAction.UMSG_Destroy:
					frmReportSelektion_OnUMSG_Destroy(sender, e);
					break;
				case ActionSet.SalAction.SAM_CreateComplete:
					frmReportSelektion_OnSAM_CreateComplete(sender, e);
					break;
				case ActionSet.SalAction.SAM_Help:
					frmReportSelektion_OnSAM_Help(sender, e);
					break;
				case ActionSet.SalAction.PM_AnKrCif:
					frmReportSelektion_OnPM_AnKrCif(sender, e);
					break;
			}
		}

		/// <summary>
		/// Occurs if the window is getting created.
		/// </summary>
		private void frmReportSelektion_OnUMSG_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Marks the action handled, so the base behaviour runs only through the explicit
			// SendClassMessage below.
			e.Handled = true;
			// Copies the caller handle and output file into the base-class fields, which the base
			// create logic uses.
			i_hWndAufrufer = hPar_WndAufrufer;
			i_sAusgabedatei = sRPar_Ausgabedatei;
			// If the base create fails, the dialog falls back to sorting by number and the
			// single-date mode 64; otherwise the mode comes from the base's nStatus.
			if ((bool)!Sal.SendClassMessage((SalNumber)ActionSet.SalAction.UMSG_Create, Sys.wParam, Sys.lParam))
			{
				rbNr.Checked = true;
				Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt = (SalNumber)64;
			}
			else
			{
				Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt = Pelsaria.PelsaLin.General.clsFrmReport.Statics.nStatus;
			}
		}

		/// <summary>
		/// Occurs if the window is getting destroyed.
		/// </summary>
		private void frmReportSelektion_OnUMSG_Destroy(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// The output file is read back from the base field first, since the base may have
			// changed it.
			e.Handled = true;
			sRPar_Ausgabedatei = i_sAusgabedatei;
			var whereBuilder = new Pelsaria.PelsaLin.General.WhereBuilder();
			whereBuilder.AddPredefinedSql(sRPar_WhereClause);
			// Passes all selection results to the shared report selection. The output mode is
			// forwarded as the second-to-last value only when i_bReportMRT is set, and as Null
			// otherwise.
			Pelsaria.PelsaLin.General.Var.Statics.g_ReportSelektion.SetVariables
				(
				  nRPar_AKreis, 
				  sRPar_Währung, 
				  whereBuilder, 
				  sRPar_PeriodeText, 
				  sRPar_AuswahlText, 
				  sRPar_WhereZusatz, 
				  nRPar_Ausgabeart, 
				  sRPar_Ausgabedatei, 
				  sRPar_ArchivSchlagworte, 
				  Pelsaria.PelsaLin.Basis.Int.NumberIFF((SalNumber)i_bReportMRT, nRPar_Ausgabeart, SalNumber.Null), 
				  (Pelsaria.PelsaLin.General.IApplicationSpecificReportArguments)null, 
				  0
				);
			// Base teardown runs only after the values have been handed over.
			Sal.SendClassMessage((SalNumber)ActionSet.SalAction.UMSG_Destroy, Sys.wParam, Sys.lParam);
		}

		/// <summary>
		/// Occurs if the window is created.
		/// </summary>
		private void frmReportSelektion_OnSAM_CreateComplete(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Calls the base GetRepInit, the counterpart of the SetRepInit call in pbOk, then ends
			// the wait cursor.
			e.Handled = true;
			this.GetRepInit();
			Sal.WaitCursor(false);
		}

		private void frmReportSelektion_OnSAM_Help(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Opens help with the topic numbers passed as they stand.
			Pelsaria.PelsaLin.Basis.fcGlobal_NetHelp.ShowHelp((SalNumber)1037, (Pelsaria.PPJ.Runtime.SalNumber)Pelsaria.PelsaLin.Basis.Enums.Hilfe_Cif.Chefinfo);
		}
		
		private void frmReportSelektion_OnPM_AnKrCif(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Only wParam 1024 resets the selection through InitParameter; every other value is
			// ignored.
			if (Sys.wParam == (SalNumber)1024)
			{
				InitParameter();
			}
		}
		
		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'F10_Zeitraum'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void F10_Zeitraum_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionSet.SalAction.SAM_Click:
					F10_Zeitraum_OnSAM_Click(sender, e);
					break;
			}
		}

		private void F10_Zeitraum_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Asks the MDI main window to start the period selection for dfdPeriodeVon, whose
			// handle is passed as a number. Mode 3 sends request 3, and every other mode,
			// including 64, sends 4.
			if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 3)
			{
				/* Periode */
				App.Statics.mdiMain.SendMessage((SalNumber)ActionSet.SalAction.PM_DoWZRInit, 
					Pelsaria.PPJ.Runtime.Sal.WindowHandleToNumber(dfdPeriodeVon), (SalNumber)3);
			}
			else
			{
				/* Zeitraum */
				App.Statics.mdiMain.SendMessage((SalNumber)ActionSet.SalAction.PM_DoWZRInit, 
					Pelsaria.PPJ.Runtime.Sal.WindowHandleToNumber(dfdPeriodeVon), (SalNumber)4);
			}
		}
		
		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'cmbZeitArt'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void cmbZeitArt_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionSet.SalAction.SAM_Create:
					cmbZeitArt_OnSAM_Create(sender, e);
					break;
				case ActionSet.SalAction.SAM_Click:
					cmbZeitArt_OnSAM_Click(sender, e);
					break;
			}
		}
		
		private void cmbZeitArt_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Item order matters: index 0 ("Per") maps to mode 64 and index 1 ("Periode") maps to
			// mode 3 in cmbZeitArt_OnSAM_Click.
			cmbZeitArt.AddListItem(Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Per"));
			cmbZeitArt.AddListItem(Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Periode"));
			// Any mode other than 64 selects index 1.
			if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 64)
			{
				cmbZeitArt.SetListSelectedIndex((SalNumber)0);
			}
			else
			{
				cmbZeitArt.SetListSelectedIndex((SalNumber)1);
			}
			// Sends a simulated click with lParam 1, so the fields are set up for the current mode
			// without reading the mode back from the list.
			cmbZeitArt.SendMessage((SalNumber)ActionSet.SalAction.SAM_Click, (SalNumber)0, (SalNumber)1);
		}

		private void cmbZeitArt_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Only a real click, with lParam 0, maps the list index back to the mode.
			if (!Sys.lParam)
			{
				if (cmbZeitArt.GetListSelectedIndex() == 0)
				{
					Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt = (SalNumber)64;
				}
				else
				{
					Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt = (SalNumber)3;
				}
			}
			// Period mode: fills Von from the variable-period start globals (third argument 1) and
			// Bis from the end globals (third argument 0), and derives the relative years through
			// FiPeriode_BestimmeRel.
			if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 3)
			{
				SalDateTime dtDummy6 = dfdPeriodeVon.DateTime;
				Pelsaria.PelsaLin.General.Int.FiPeriode_Datum(Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerJahrVon, Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeVon, (SalNumber)1, ref dtDummy6);
				dfdPeriodeVon.DateTime = dtDummy6;
				nPeriodeVon = Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeVon;
				Pelsaria.PelsaLin.General.Int.FiPeriode_BestimmeRel(Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerJahrVon, Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeVon, ref nJahrVon, ref nOk);
				// Brings back the Bis field and its label if the single-date mode had hidden them.
				if (!dfdPeriodeBis.IsVisible())
				{
					dfdPeriodeBis.SendMessage((SalNumber)ActionSet.SalAction.PM_ShowLabel, (SalNumber)0, (SalNumber)0);
					dfdPeriodeBis.ShowWindowAndLabel();
				}
				SalDateTime dtDummy3 = dfdPeriodeBis.DateTime;
				Pelsaria.PelsaLin.General.Int.FiPeriode_Datum(Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerJahrBis, Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeBis, (SalNumber)0, ref dtDummy3);
				dfdPeriodeBis.DateTime = dtDummy3;
				nPeriodeBis = Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeBis;
				Pelsaria.PelsaLin.General.Int.FiPeriode_BestimmeRel(Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerJahrBis, Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeBis, ref nJahrBis, ref nOk);
				// Validates with wParam 0, so no alignment to month start or end takes place.
				// Because lParam is 0, a date before the firm start still shows its message.
				dfdPeriodeVon.SendMessage((SalNumber)ActionSet.SalAction.SAM_Validate, (SalNumber)0, (SalNumber)0);
				dfdPeriodeBis.SendMessage((SalNumber)ActionSet.SalAction.SAM_Validate, (SalNumber)0, (SalNumber)0);
			}
			else
			{
				// Single-date mode: only Von is filled, from the gnFi_PerPeriode globals, and Bis
				// is cleared and hidden, so a stale to-date cannot reach SetzePeriode.
				SalDateTime dtDummy5 = dfdPeriodeVon.DateTime;
				Pelsaria.PelsaLin.General.Int.FiPeriode_Datum(Pelsaria.PelsaLin.General.Var.Statics.gnFi_PerPeriodeJahr, Pelsaria.PelsaLin.General.Var.Statics.gnFi_PerPeriodePeriode, (SalNumber)0, ref dtDummy5);
				dfdPeriodeVon.DateTime = dtDummy5;
				nPeriodeVon = Pelsaria.PelsaLin.General.Var.Statics.gnFi_PerPeriodePeriode;
				Pelsaria.PelsaLin.General.Int.FiPeriode_BestimmeRel(Pelsaria.PelsaLin.General.Var.Statics.gnFi_PerPeriodeJahr, Pelsaria.PelsaLin.General.Var.Statics.gnFi_PerPeriodePeriode, ref nJahrVon, ref nOk);
				dfdPeriodeBis.Clear();
				dfdPeriodeBis.SendMessage((SalNumber)ActionSet.SalAction.PM_HideLabel, (SalNumber)0, (SalNumber)0);
				dfdPeriodeBis.HideWindowAndLabel();
				dfdPeriodeVon.SendMessage((SalNumber)ActionSet.SalAction.SAM_Validate, (SalNumber)0, (SalNumber)0);
			}
		}

		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'dfdPeriodeVon'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void dfdPeriodeVon_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Routes the from-date field's actions; PM_Hallo carries a period selected elsewhere.
			switch (e.ActionType)
			{
				case ActionSet.SalAction.SAM_Create:
					dfdPeriodeVon_OnSAM_Create(sender, e);
					break;
				case ActionSet.SalAction.SAM_Validate:
					dfdPeriodeVon_OnSAM_Validate(sender, e);
					break;
				case ActionSet.SalAction.PM_Validate:
					dfdPeriodeVon_OnPM_Validate(sender, e);
					break;
				case ActionSet.SalAction.SAM_SetFocus:
					dfdPeriodeVon_OnSAM_SetFocus(sender, e);
					break;
				case ActionSet.SalAction.PM_Hallo:
					dfdPeriodeVon_OnPM_Hallo(sender, e);
					break;
				case ActionSet.SalAction.WM_KEYUP:
					dfdPeriodeVon_OnWM_KEYUP(sender, e);
					break;
			}
		}

		/// <summary>
		/// Occurs if the window is created.
		/// </summary>
		private void dfdPeriodeVon_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

		}

		/// <summary>
		/// Occurs if the field's validation takes place.
		/// </summary>
		private void dfdPeriodeVon_OnSAM_Validate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// An empty field passes this validation; PM_Validate enforces the required value
			// later.
			if (!dfdPeriodeVon.IsEmpty())
			{
				// A nonzero wParam is treated as the handle of the window taking focus. When that
				// window is pbEsc, validation is skipped, so cancelling is not blocked by a bad
				// date.
				if ((bool)Sys.wParam == true)
				{
					sDummy = Sys.wParam.ToWindowHandle().GetName();
					if ((bool)(sDummy == "pbEsc"))
					{
						e.Return = (SalNumber)1;
						return;
					}
				}
				// The base-class check runs first. On failure, the field is cleared only during
				// user-driven validation, where wParam is nonzero.
				if (!Sal.SendClassMessage((SalNumber)ActionSet.SalAction.SAM_Validate, (SalNumber)0, (SalNumber)0))
				{
					if ((bool)Sys.wParam == true)
					{
						dfdPeriodeVon.Clear();
					}
					e.Return = (SalNumber)0;
					return;
				}
				// During user-driven validation the date is moved to the month start in period
				// mode and to the month end otherwise; for example, the 14th of March becomes the
				// 1st or the 31st.
				if ((bool)Sys.wParam == true)
				{
					if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 3)
					{
						if (dfdPeriodeVon.DateTime != dfdPeriodeVon.DateTime.MonthBegin())
						{
							dfdPeriodeVon.DateTime = dfdPeriodeVon.DateTime.MonthBegin();
						}
					}
					else
					{
						if (dfdPeriodeVon.DateTime != Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(dfdPeriodeVon.DateTime))
						{
							dfdPeriodeVon.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(dfdPeriodeVon.DateTime);
						}
					}
				}
				dtVon = dfdPeriodeVon.DateTime;
				// Rejects dates after the month end of the last bookable period, unless
				// gbFirmaPeriodenBestimmt is set. The message appears only for user-driven
				// validation; otherwise the date fails silently with 0.
				if (dtVon > Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(Pelsaria.PelsaLin.Basis.Var.Statics.gdtBebuchbarePeriodeBis) && !Pelsaria.PelsaLin.Basis.Var.Statics.gbFirmaPeriodenBestimmt)
				{
					dfdPeriodeVon.Clear();
					if ((bool)Sys.wParam == true)
					{
						e.Return = Pelsaria.PelsaLin.Basis.Int.MessageCancel(Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Die Eingabe ist nicht plausibel.\r\nDie bebuchbare Periode endet am") + (SalString)" " + Pelsaria.PelsaLin.Basis.Var.Statics.gdtBebuchbarePeriodeBis.ToString((string)Pelsaria.PelsaLin.Basis.Var.Statics.gsDateFormat) + (SalString)".");
					}
					else
					{
						e.Return = (SalNumber)0;
					}
					return;
				}
				// In period mode, a Bis value is cleared when the new from-date lies after dtBis,
				// the last accepted to-date.
				if (((bool)Sys.wParam == true) && (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 3))
				{
					if ((bool)dfdPeriodeBis.DateTime && dtVon > dtBis)
					{
						dfdPeriodeBis.Clear();
					}
					nPeriodeVon = dtVon.Month();
					nJahrVon = Pelsaria.PelsaLin.Basis.Int.GlobalErmJahr(dtVon);
				}
				else if (((bool)Sys.wParam == true) && (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 64))
				{
					nPeriodeVon = dtVon.Month();
					nJahrVon = Pelsaria.PelsaLin.Basis.Int.GlobalErmJahr(dtVon);
				}
				// Rejects dates before the firm start. The message appears when wParam is set or
				// lParam is 0, so the PM_Hallo path, which uses lParam 1, fails silently.
				if (dtVon < Pelsaria.PelsaLin.Basis.Var.Statics.gdtFirmaStart)
				{
					dfdPeriodeVon.Clear();
					if ((bool)Sys.wParam == true || (bool)Sys.lParam == false)
					{
						e.Return = Pelsaria.PelsaLin.Basis.Int.MessageCancel(Pelsaria.PelsaLin.Basis.Int.NLSStrReplaceX(Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Die Eingabe ist nicht plausibel.\r\nDie Finanzbuchhaltung wird erst seit dem ##1 eingesetzt."), Pelsaria.PelsaLin.Basis.Var.Statics.gdtFirmaStart.ToString((string)Pelsaria.PelsaLin.Basis.Var.Statics.gsDateFormat)));
					}
					else
					{
						e.Return = (SalNumber)0;
					}
					return;
				}
			}
			e.Return = (SalNumber)1;
		}

		private void dfdPeriodeVon_OnPM_Validate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// A missing from-date clears bAllesOk, which stops pbOk from finishing, and returns
			// focus here.
			if (dfdPeriodeVon.IsEmpty())
			{
				Pelsaria.PelsaLin.General.clsFrmReport.Statics.bAllesOk = (SalNumber)0;
				dfdPeriodeVon.SetFocus();
				e.Return = Pelsaria.PelsaLin.Basis.Int.MessageCancel(Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Bitte geben Sie den Zeitraum ein oder drücken Sie F10 zur Auswahl."));
				return;
			}
			
			// This handler replaces the period text while the Bis handler appends to it, so text
			// from Bis would be lost if Bis ran first.
			if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 3)
			{
				sRPar_PeriodeText = Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Periode:");
			}
			else
			{
				sRPar_PeriodeText = Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Per:");
			}
			// Without a deviating fiscal year, period 3 of year Y gives "Periode: 3/Y" or "Per:
			// 3/Y". With a deviating fiscal year, FiPeriode_BildePeriode formats the period from
			// the calendar year returned by GlobalErmKalenderjahr.
			if ((bool)Pelsaria.PelsaLin.Basis.Var.Statics.gbFirmaAbweichGeschäftsjahr == true)
			{
				sRPar_PeriodeText = sRPar_PeriodeText + (SalString)" " + Pelsaria.PelsaLin.General.Int.FiPeriode_BildePeriode(Pelsaria.PelsaLin.Basis.Int.GlobalErmKalenderjahr(nJahrVon, nPeriodeVon), nPeriodeVon, (SalNumber)1);
			}
			else
			{
				sRPar_PeriodeText = sRPar_PeriodeText + (SalString)" " + nPeriodeVon.ToString(0) + (SalString)"/" + nJahrVon.ToString(0);
			}
			e.Return = (SalNumber)1;
		}

		/// <summary>
		/// Occurs if the field gets the focus.
		/// </summary>
		private void dfdPeriodeVon_OnSAM_SetFocus(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Runs the base focus handling first, then shows the F10 hint in the MDI status bar.
			Sal.SendClassMessage((SalNumber)ActionSet.SalAction.SAM_SetFocus, Sys.wParam, Sys.lParam);
			Sys.hWndMDI.SetStatusBarText(Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Drücken Sie F10 für die Einstellung des Zeitraumes."));
		}
		
		/// <summary>
		/// Takes over a chosen period from the global period variables according to the mode, then
		/// validates it silently, with lParam 1.
		/// </summary>
		private void dfdPeriodeVon_OnPM_Hallo(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 3)
			{
				SalDateTime dtDummy1 = dfdPeriodeVon.DateTime;
				Pelsaria.PelsaLin.General.Int.FiPeriode_Datum(Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerJahrVon, Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeVon, (SalNumber)1, ref dtDummy1);
				dfdPeriodeVon.DateTime = dtDummy1;
				nPeriodeVon = Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeVon;
				Pelsaria.PelsaLin.General.Int.FiPeriode_BestimmeRel(Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerJahrVon, Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeVon, ref nJahrVon, ref nOk);
			}
			else
			{
				SalDateTime dtDummy2 = dfdPeriodeVon.DateTime;
				Pelsaria.PelsaLin.General.Int.FiPeriode_Datum(Pelsaria.PelsaLin.General.Var.Statics.gnFi_PerPeriodeJahr, Pelsaria.PelsaLin.General.Var.Statics.gnFi_PerPeriodePeriode, (SalNumber)0, ref dtDummy2);
				dfdPeriodeVon.DateTime = dtDummy2;
				nPeriodeVon = Pelsaria.PelsaLin.General.Var.Statics.gnFi_PerPeriodePeriode;
				Pelsaria.PelsaLin.General.Int.FiPeriode_BestimmeRel(Pelsaria.PelsaLin.General.Var.Statics.gnFi_PerPeriodeJahr, Pelsaria.PelsaLin.General.Var.Statics.gnFi_PerPeriodePeriode, ref nJahrVon, ref nOk);
			}
			// In period mode a valid from-date also fills and validates Bis, and the result of
			// that validation becomes this handler's result. A failed from-date clears both fields
			// and returns 0.
			if ((bool)dfdPeriodeVon.SendMessage((SalNumber)ActionSet.SalAction.SAM_Validate, (SalNumber)0, (SalNumber)1))
			{
				if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 3)
				{
					SalDateTime dtDummy4 = dfdPeriodeBis.DateTime;
					Pelsaria.PelsaLin.General.Int.FiPeriode_Datum(Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerJahrBis, Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeBis, (SalNumber)0, ref dtDummy4);
					dfdPeriodeBis.DateTime = dtDummy4;
					nPeriodeBis = Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeBis;
					Pelsaria.PelsaLin.General.Int.FiPeriode_BestimmeRel(Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerJahrBis, Pelsaria.PelsaLin.General.Var.Statics.gnFi_VariabelPerPeriodeBis, ref nJahrBis, ref nOk);
					e.Return = dfdPeriodeBis.SendMessage((SalNumber)ActionSet.SalAction.SAM_Validate, (SalNumber)0, (SalNumber)0);
				}
			}
			else
			{
				dfdPeriodeVon.Clear();
				dfdPeriodeBis.Clear();
				e.Return = (SalNumber)0;
			}
		}
		
		/// <summary>
		/// Occurs if a key is released.
		/// </summary>
		private void dfdPeriodeVon_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Arrow keys step the from-date; SetModified makes the stepped value go through
			// validation. In mode 64 every result is wrapped in DateMonthEnd, so the date stays on
			// a month end.
			e.Handled = true;
			if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 64)
			{
				switch ((int)Sys.wParam)
				{
					case (int)Pelsaria.PPJ.Runtime.Windows.Key.KEY_LEFT:
						dfdPeriodeVon.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(Pelsaria.PelsaLin.Basis.Var.Statics.gdtFirmaStart);
						dfdPeriodeVon.SetModified(true);
						e.Return = (SalNumber)0;
						break;
					case (int)Pelsaria.PPJ.Runtime.Windows.Key.KEY_UP:
						if ((bool)dfdPeriodeVon.DateTime)
						{
							// UP steps forward a month only while the date is before the bookable
							// end; an empty field jumps to that end. DOWN below stops at the firm
							// start's month end.
							if (dfdPeriodeVon.DateTime < Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(Pelsaria.PelsaLin.Basis.Var.Statics.gdtBebuchbarePeriodeBis))
							{
								dfdPeriodeVon.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(Pelsaria.PelsaLin.Basis.Int.DateNextMonth(dfdPeriodeVon.DateTime));
							}
						}
						else
						{
							dfdPeriodeVon.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(Pelsaria.PelsaLin.Basis.Var.Statics.gdtBebuchbarePeriodeBis);
						}
						dfdPeriodeVon.SetModified(true);
						e.Return = (SalNumber)0;
						break;
					case (int)Pelsaria.PPJ.Runtime.Windows.Key.KEY_DOWN:
						if ((bool)dfdPeriodeVon.DateTime)
						{
							if (dfdPeriodeVon.DateTime > Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(Pelsaria.PelsaLin.Basis.Var.Statics.gdtFirmaStart))
							{
								dfdPeriodeVon.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(Pelsaria.PelsaLin.Basis.Int.DatePrevMonth(dfdPeriodeVon.DateTime));
							}
						}
						else
						{
							dfdPeriodeVon.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(Pelsaria.PelsaLin.Basis.Var.Statics.gdtBebuchbarePeriodeVon);
						}
						dfdPeriodeVon.SetModified(true);
						e.Return = (SalNumber)0;
						break;
					case (int)Pelsaria.PPJ.Runtime.Windows.Key.KEY_RIGHT:
						dfdPeriodeVon.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(Pelsaria.PelsaLin.Basis.Var.Statics.gdtBebuchbarePeriodeBis);
						dfdPeriodeVon.SetModified(true);
						e.Return = (SalNumber)0;
						break;
				}
			}
			else
			{
				// In period mode the same keys work on month beginnings, bounded by the firm start
				// and the first day of the bookable end month.
				switch ((int)Sys.wParam)
				{
					case (int)Pelsaria.PPJ.Runtime.Windows.Key.KEY_LEFT:
						dfdPeriodeVon.DateTime = Pelsaria.PelsaLin.Basis.Var.Statics.gdtFirmaStart;
						dfdPeriodeVon.SetModified(true);
						e.Return = (SalNumber)0;
						break;
					case (int)Pelsaria.PPJ.Runtime.Windows.Key.KEY_UP:
						if ((bool)dfdPeriodeVon.DateTime)
						{
							if (dfdPeriodeVon.DateTime < Pelsaria.PelsaLin.Basis.Var.Statics.gdtBebuchbarePeriodeBis.MonthBegin())
							{
								// DateAddMonths moves one month forward, for example from the 1st
								// of April to the 1st of May.
								dfdPeriodeVon.DateTime = Pelsaria.PelsaLin.Basis.Int.DateAddMonths(dfdPeriodeVon.DateTime, (SalNumber)1);
							}
						}
						else
						{
							dfdPeriodeVon.DateTime = Pelsaria.PelsaLin.Basis.Var.Statics.gdtBebuchbarePeriodeBis.MonthBegin();
						}
						dfdPeriodeVon.SetModified(true);
						e.Return = (SalNumber)0;
						break;
					case (int)Pelsaria.PPJ.Runtime.Windows.Key.KEY_DOWN:
						if ((bool)dfdPeriodeVon.DateTime)
						{
							if (dfdPeriodeVon.DateTime > Pelsaria.PelsaLin.Basis.Var.Statics.gdtFirmaStart)
							{
								dfdPeriodeVon.DateTime = Pelsaria.PelsaLin.Basis.Int.DatePrevMonth(dfdPeriodeVon.DateTime).MonthBegin();
							}
						}
						else
						{
							dfdPeriodeVon.DateTime = Pelsaria.PelsaLin.Basis.Var.Statics.gdtBebuchbarePeriodeVon;
						}
						dfdPeriodeVon.SetModified(true);
						e.Return = (SalNumber)0;
						break;
					case (int)Pelsaria.PPJ.Runtime.Windows.Key.KEY_RIGHT:
						dfdPeriodeVon.DateTime = Pelsaria.PelsaLin.Basis.Var.Statics.gdtBebuchbarePeriodeBis.MonthBegin();
						dfdPeriodeVon.SetModified(true);
						e.Return = (SalNumber)0;
						break;
				}
			}
		}

		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'dfdPeriodeBis'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void dfdPeriodeBis_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Routes the to-date field's actions.
			switch (e.ActionType)
			{
				case ActionSet.SalAction.SAM_Create:
					dfdPeriodeBis_OnSAM_Create(sender, e);
					break;
				case ActionSet.SalAction.SAM_Validate:
					dfdPeriodeBis_OnSAM_Validate(sender, e);
					break;
				case ActionSet.SalAction.PM_Validate:
					dfdPeriodeBis_OnPM_Validate(sender, e);
					break;
				case ActionSet.SalAction.WM_KEYUP:
					dfdPeriodeBis_OnWM_KEYUP(sender, e);
					break;
			}
		}

		/// <summary>
		/// Occurs if the window is created.
		/// </summary>
		private void dfdPeriodeBis_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;

		}

		/// <summary>
		/// Occurs if the field's validation takes place.
		/// </summary>
		private void dfdPeriodeBis_OnSAM_Validate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The to-date is checked only in period mode and only when filled; in every other case
			// it is accepted.
			if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 3 && !dfdPeriodeBis.IsEmpty())
			{
				// Without a from-date, the to-date is cleared and accepted, so it never stands
				// alone.
				if (!dfdPeriodeVon.DateTime)
				{
					dfdPeriodeBis.Clear();
					e.Return = (SalNumber)1;
					return;
				}
				if ((bool)Sys.wParam == true)
				{
					sDummy = Sys.wParam.ToWindowHandle().GetName();
					if ((bool)(sDummy == "pbEsc"))
					{
						e.Return = (SalNumber)1;
						return;
					}
				}
				// The base check runs first; on failure the field is cleared only for user-driven
				// validation.
				if (!Sal.SendClassMessage((SalNumber)ActionSet.SalAction.SAM_Validate, (SalNumber)0, (SalNumber)0))
				{
					if ((bool)Sys.wParam == true)
					{
						dfdPeriodeBis.Clear();
					}
					e.Return = (SalNumber)0;
					return;
				}
				if ((bool)Sys.wParam == true)
				{
					// User-driven input is moved to the month end, so a range always ends on a
					// last day.
					if (dfdPeriodeBis.DateTime != Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(dfdPeriodeBis.DateTime))
					{
						dfdPeriodeBis.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(dfdPeriodeBis.DateTime);
					}
				}
				dtBis = dfdPeriodeBis.DateTime;
				if ((bool)Sys.wParam == true)
				{
					// A to-date before the last accepted from-date is cleared and rejected with a
					// message.
					if ((bool)dfdPeriodeVon.DateTime && dtBis < dtVon)
					{
						dfdPeriodeBis.Clear();
						e.Return = Pelsaria.PelsaLin.Basis.Int.MessageCancel(Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Die Eingabe ist nicht plausibel!\r\nDer Zeitraumbeginn kann nicht größer als dessen Ende sein."));
						return;
					}
					nPeriodeBis = dtBis.Month();
					nJahrBis = Pelsaria.PelsaLin.Basis.Int.GlobalErmJahr(dtBis);
				}
			}
			e.Return = (SalNumber)1;
		}

		/// <summary>
		/// In period mode the to-date is required. In every other mode the Bis period and year
		/// become 0, which InitMyPeriode then receives.
		/// </summary>
		private void dfdPeriodeBis_OnPM_Validate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 3)
			{
				if (dfdPeriodeBis.IsEmpty())
				{
					Pelsaria.PelsaLin.General.clsFrmReport.Statics.bAllesOk = (SalNumber)0;
					dfdPeriodeBis.SetFocus();
					e.Return = Pelsaria.PelsaLin.Basis.Int.MessageCancel(Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Bitte geben Sie den Buchungszeitraum ein oder drücken Sie F10 zur Auswahl!"));
					return;
				}
				// Appends the "bis" part only when the range spans more than one period. For
				// example, 1/Y to 3/Y gives "Periode: 1/Y bis 3/Y", while 3/Y to 3/Y stays
				// "Periode: 3/Y".
				if ((nJahrVon != nJahrBis) || (nPeriodeVon != nPeriodeBis))
				{
					if ((bool)Pelsaria.PelsaLin.Basis.Var.Statics.gbFirmaAbweichGeschäftsjahr == true)
					{
						sRPar_PeriodeText = sRPar_PeriodeText + (SalString)" " + (Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"bis") + (SalString)" " + Pelsaria.PelsaLin.General.Int.FiPeriode_BildePeriode(Pelsaria.PelsaLin.Basis.Int.GlobalErmKalenderjahr(nJahrBis, nPeriodeBis), nPeriodeBis, (SalNumber)1)).Trim();
					}
					else
					{
						sRPar_PeriodeText = sRPar_PeriodeText + (SalString)" " + Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"bis") + (SalString)" " + nPeriodeBis.ToString(0) + (SalString)"/" + nJahrBis.ToString(0);
					}
				}
			}
			else
			{
				nJahrBis = (SalNumber)0;
				nPeriodeBis = (SalNumber)0;
			}
			e.Return = (SalNumber)1;
		}
		
		/// <summary>
		/// Occurs if a key is released.
		/// </summary>
		private void dfdPeriodeBis_OnWM_KEYUP(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Arrow keys for the to-date act only in period mode, and every result lies on a month
			// end.
			e.Handled = true;
			if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 3)
			{
				switch ((int)Sys.wParam)
				{
					case (int)Pelsaria.PPJ.Runtime.Windows.Key.KEY_LEFT:
						if ((bool)dfdPeriodeVon.DateTime)
						{
							dfdPeriodeBis.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(dfdPeriodeVon.DateTime);
						}
						else
						{
							dfdPeriodeBis.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(Pelsaria.PelsaLin.Basis.Var.Statics.gdtFirmaStart);
						}
						dfdPeriodeBis.SetModified(true);
						e.Return = (SalNumber)0;
						break;
					case (int)Pelsaria.PPJ.Runtime.Windows.Key.KEY_UP:
						if ((bool)dfdPeriodeBis.DateTime)
						{
							// UP steps forward while the date is before the bookable end. An empty
							// field takes the month end of Von, or gdtFirmaAktuellePeriodeBis when
							// Von is empty.
							if (dfdPeriodeBis.DateTime < Pelsaria.PelsaLin.Basis.Var.Statics.gdtBebuchbarePeriodeBis)
							{
								dfdPeriodeBis.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd((SalDateTime)Pelsaria.PelsaLin.Basis.Int.DateNextMonth(dfdPeriodeBis.DateTime));
							}
						}
						else
						{
							if ((bool)dfdPeriodeVon.DateTime)
							{
								dfdPeriodeBis.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(dfdPeriodeVon.DateTime);
							}
							else
							{
								dfdPeriodeBis.DateTime = Pelsaria.PelsaLin.Basis.Var.Statics.gdtFirmaAktuellePeriodeBis;
							}
						}
						dfdPeriodeBis.SetModified(true);
						e.Return = (SalNumber)0;
						break;
					case (int)Pelsaria.PPJ.Runtime.Windows.Key.KEY_DOWN:
						if ((bool)dfdPeriodeBis.DateTime)
						{
							// && binds tighter than ||, so DOWN steps back while the date lies
							// after the month end of Von. When Von is empty, the bound is the
							// month end of gdtAnbu_Start.
							if ((bool)dfdPeriodeVon.DateTime && dfdPeriodeBis.DateTime > Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(dfdPeriodeVon.DateTime) || !dfdPeriodeVon.DateTime && dfdPeriodeBis.DateTime > Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(Pelsaria.PelsaLin.Basis.Var.Statics.gdtAnbu_Start))
							{
								dfdPeriodeBis.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd((SalDateTime)Pelsaria.PelsaLin.Basis.Int.DatePrevMonth(dfdPeriodeBis.DateTime));
							}
						}
						else
						{
							if ((bool)dfdPeriodeVon.DateTime)
							{
								dfdPeriodeBis.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(dfdPeriodeVon.DateTime);
							}
							else
							{
								dfdPeriodeBis.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(Pelsaria.PelsaLin.Basis.Var.Statics.gdtFirmaAktuellePeriodeVon);
							}
						}
						dfdPeriodeBis.SetModified(true);
						e.Return = (SalNumber)0;
						break;
					case (int)Pelsaria.PPJ.Runtime.Windows.Key.KEY_RIGHT:
						dfdPeriodeBis.DateTime = Pelsaria.PelsaLin.Basis.Int.DateMonthEnd(Pelsaria.PelsaLin.Basis.Var.Statics.gdtBebuchbarePeriodeBis);
						dfdPeriodeBis.SetModified(true);
						e.Return = (SalNumber)0;
						break;
				}
			}
		}

		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'dfnVon'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void dfnVon_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Routes the key-figure from field's actions. Its PM_Validate builds the filter for
			// both the from and the to field.
			switch (e.ActionType)
			{
				case ActionSet.SalAction.SAM_Validate:
					dfnVon_OnSAM_Validate(sender, e);
					break;
				case ActionSet.SalAction.PM_Validate:
					dfnVon_OnPM_Validate(sender, e);
					break;
				case ActionSet.SalAction.PM_F2:
					dfnVon_OnPM_F2(sender, e);
					break;
				case ActionSet.SalAction.PM_Hallo:
					dfnVon_OnPM_Hallo(sender, e);
					break;
			}
		}

		/// <summary>
		/// Occurs if the field's validation takes place.
		/// </summary>
		private void dfnVon_OnSAM_Validate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Skipped when focus moves to pbEsc. A number that casts to false, such as 0, counts
			// as no entry and clears the number and the name.
			if (Pelsaria.PelsaLin.Basis.Int.StrGetItemNameX(Sys.wParam.ToWindowHandle()) != "pbEsc")
			{
				if ((bool)dfnVon.Number)
				{
					// An unknown id clears the name and rejects the input; a known id shows its
					// name from CheckKennzahl.
					if (!CheckKennzahl(dfnVon.Number, ref sDummy))
					{
						dfsVon.Clear();
						e.Return = (SalNumber)0;
						return;
					}
					dfsVon.Text = sDummy;
					// An empty Bis field takes the same id and name, with all of its text
					// selected, so a single id needs only one entry.
					if (dfnBis.IsEmpty())
					{
						dfnBis.Number = dfnVon.Number;
						dfsBis.Text = dfsVon.Text;
						dfnBis.SendMessage((SalNumber)EM_SETSEL, (SalNumber)0, (SalNumber)(-1));
					}
				}
				else
				{
					dfnVon.Clear();
					dfsVon.Clear();
				}
			}
			e.Return = (SalNumber)1;
		}

		private void dfnVon_OnPM_Validate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Appends one filter fragment based on which fields are filled; when both are empty
			// nothing is added. For example, 10 and 20 add "AND i_kennzahl_refid BETWEEN 10 AND
			// 20" and the text "Kennzahl von 10 bis 20", while equal values give "= 10".
			e.Handled = true;
			if (dfnVon.IsEmpty())
			{
				if (!dfnBis.IsEmpty())
				{
					sRPar_WhereClause = sRPar_WhereClause + (SalString)"\r\n" + (SalString)"\tAND i_kennzahl_refid <= " + dfnBis.Number.ToString(0);
					// A text that already exists is extended with "; "; otherwise the fragment
					// starts the text.
					if ((bool)sRPar_AuswahlText)
					{
						sRPar_AuswahlText = sRPar_AuswahlText + (SalString)"; " + Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Kennzahl bis") + (SalString)" " + dfnBis.Number.ToString(0);
					}
					else
					{
						sRPar_AuswahlText = Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Kennzahl bis") + (SalString)" " + dfnBis.Number.ToString(0);
					}
				}
			}
			else
			{
				if (dfnBis.IsEmpty())
				{
					sRPar_WhereClause = sRPar_WhereClause + (SalString)"\r\n" + (SalString)"\tAND i_kennzahl_refid >= " + dfnVon.Number.ToString(0);
					if ((bool)sRPar_AuswahlText)
					{
						sRPar_AuswahlText = sRPar_AuswahlText + (SalString)"; " + Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Kennzahl ab") + (SalString)" " + dfnVon.Number.ToString(0);
					}
					else
					{
						sRPar_AuswahlText = Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Kennzahl ab") + (SalString)" " + dfnVon.Number.ToString(0);
					}
				}
				else
				{
					if (dfnVon.Number == dfnBis.Number)
					{
						sRPar_WhereClause = sRPar_WhereClause + (SalString)"\r\n" + (SalString)"\tAND i_kennzahl_refid = " + dfnVon.Number.ToString(0);
						if ((bool)sRPar_AuswahlText)
						{
							sRPar_AuswahlText = sRPar_AuswahlText + (SalString)"; " + Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Kennzahl") + (SalString)" " + dfnVon.Number.ToString(0);
						}
						else
						{
							sRPar_AuswahlText = Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Kennzahl") + (SalString)" " + dfnVon.Number.ToString(0);
						}
					}
					else
					{
						sRPar_WhereClause = sRPar_WhereClause + (SalString)"\r\n" + (SalString)"\tAND i_kennzahl_refid BETWEEN " + dfnVon.Number.ToString(0) + (SalString)" AND " + dfnBis.Number.ToString(0);
						if ((bool)sRPar_AuswahlText)
						{
							sRPar_AuswahlText = sRPar_AuswahlText + (SalString)"; " + Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Kennzahl von") + (SalString)" " + dfnVon.Number.ToString(0) + (SalString)" " + Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"bis") + (SalString)" " + dfnBis.Number.ToString(0);
						}
						else
						{
							sRPar_AuswahlText = Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"Kennzahl von") + (SalString)" " + dfnVon.Number.ToString(0) + (SalString)" " + Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"bis") + (SalString)" " + dfnBis.Number.ToString(0);
						}
					}
				}
			}
			e.Return = (SalNumber)1;
		}

		/// <summary>
		/// Occurs if the F2 key gets pressed.
		/// </summary>
		private void dfnVon_OnPM_F2(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			// Clears an existing entry first, then opens a picker for key figures. If CiFenster
			// opens, it is told that dfnVon is the caller; otherwise the tblVKennzahlen list opens
			// under the MDI window.
			e.Handled = true;
			if (!dfnVon.IsEmpty())
			{
				dfnVon.Clear();
				dfsVon.Clear();
			}
			if ((bool)Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open((SalNumber)Pelsaria.PelsaLin.Basis.Enums.Kreis_Cif.Kennzahlen))
			{
				Pelsaria.PelsaLin.General.Var.Statics.CiFenster.SetzeAufrufer((SalNumber)Pelsaria.PelsaLin.Basis.Enums.Kreis_Cif.Kennzahlen, dfnVon);
				Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show((SalNumber)Pelsaria.PelsaLin.Basis.Enums.Kreis_Cif.Kennzahlen, (SalNumber)0, Pelsaria.PPJ.Runtime.Sal.WindowHandleToNumber(dfnVon));
			}
			else
			{
				tblVKennzahlen.CreateWindow((System.Windows.Forms.Control)Sys.hWndMDI, dfnVon);
			}
			// Returning 0 ends the F2 handling at this handler.
			e.Return = (SalNumber)0;
		}
		
		/// <summary>
		/// Custom message for assuming the selected number.
		/// </summary>
		private void dfnVon_OnPM_Hallo(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// wParam carries the chosen id. A known id fills the name, moves focus to Bis and
			// copies the id into Bis when Bis is empty.
			dfnVon.Number = Sys.wParam;
			if (CheckKennzahl(dfnVon.Number, ref sDummy))
			{
				dfsVon.Text = sDummy;
				dfnBis.SetFocus();
				if (dfnBis.IsEmpty())
				{
					dfnBis.Number = dfnVon.Number;
					dfsBis.Text = dfsVon.Text;
					dfnBis.SendMessage((SalNumber)EM_SETSEL, (SalNumber)0, (SalNumber)(-1));
				}
				e.Return = (SalNumber)true;
			}
			else
			{
				e.Return = (SalNumber)false;
			}
		}

		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'pbVon'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void pbVon_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionSet.SalAction.SAM_Click:
					pbVon_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbVon_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The button reuses the field's F2 handling.
			dfnVon.SendMessage((SalNumber)ActionSet.SalAction.PM_F2, (SalNumber)0, (SalNumber)0);
		}

		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'dfnBis'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void dfnBis_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionSet.SalAction.SAM_Validate:
					dfnBis_OnSAM_Validate(sender, e);
					break;
				case ActionSet.SalAction.PM_F2:
					dfnBis_OnPM_F2(sender, e);
					break;
				case ActionSet.SalAction.PM_Hallo:
					dfnBis_OnPM_Hallo(sender, e);
					break;
			}
		}

		/// <summary>
		/// Occurs if the field's validation takes place.
		/// </summary>
		private void dfnBis_OnSAM_Validate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Same checks as for the from field, but nothing is copied and the order of from and
			// to is not checked.
			if (Pelsaria.PelsaLin.Basis.Int.StrGetItemNameX(Sys.wParam.ToWindowHandle()) != "pbEsc")
			{
				if ((bool)dfnBis.Number)
				{
					if (!CheckKennzahl(dfnBis.Number, ref sDummy))
					{
						dfsBis.Clear();
						e.Return = (SalNumber)0;
						return;
					}
					dfsBis.Text = sDummy;
				}
				else
				{
					dfnBis.Clear();
					dfsBis.Clear();
				}
			}
			e.Return = (SalNumber)1;
		}

		/// <summary>
		/// Occurs if the F2 key gets pressed.
		/// </summary>
		private void dfnBis_OnPM_F2(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Opens the same picker with dfnBis as the target.
			if (!dfnBis.IsEmpty())
			{
				dfnBis.Clear();
				dfsBis.Clear();
			}
			if ((bool)Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open((SalNumber)Pelsaria.PelsaLin.Basis.Enums.Kreis_Cif.Kennzahlen))
			{
				Pelsaria.PelsaLin.General.Var.Statics.CiFenster.SetzeAufrufer((SalNumber)Pelsaria.PelsaLin.Basis.Enums.Kreis_Cif.Kennzahlen, dfnBis);
				Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Show((SalNumber)Pelsaria.PelsaLin.Basis.Enums.Kreis_Cif.Kennzahlen, (SalNumber)0, Pelsaria.PPJ.Runtime.Sal.WindowHandleToNumber(dfnBis));
			}
			else
			{
				tblVKennzahlen.CreateWindow((System.Windows.Forms.Control)Sys.hWndMDI, dfnBis);
			}
		}
		
		/// <summary>
		/// Custom message for assuming the selected number.
		/// </summary>
		private void dfnBis_OnPM_Hallo(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Takes over the chosen id and fills its name; focus is not moved.
			dfnBis.Number = Sys.wParam;
			if (CheckKennzahl(dfnBis.Number, ref sDummy))
			{
				dfsBis.Text = sDummy;
				e.Return = (SalNumber)true;
			}
			else
			{
				e.Return = (SalNumber)false;
			}
		}

		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'pbBis'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void pbBis_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionSet.SalAction.SAM_Click:
					pbBis_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbBis_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The button reuses the to-field's F2 handling.
			dfnBis.SendMessage((SalNumber)ActionSet.SalAction.PM_F2, (SalNumber)0, (SalNumber)0);
		}

		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'cmbMitAnbu'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void cmbMitAnbu_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionSet.SalAction.SAM_Create:
					cmbMitAnbu_OnSAM_Create(sender, e);
					break;
				case ActionSet.SalAction.PM_Validate:
					cmbMitAnbu_OnPM_Validate(sender, e);
					break;
			}
		}

		private void cmbMitAnbu_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The combo exists only for firms with gbFirmaMitAnbu; otherwise it is disabled and
			// hidden, and its PM_Validate changes nothing.
			if ((bool)Pelsaria.PelsaLin.Basis.Var.Statics.gbFirmaMitAnbu == true)
			{
				cmbMitAnbu.AddListItem(Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"ohne AfA"));
				cmbMitAnbu.AddListItem(Pelsaria.PelsaLin.Basis.Int.NLSTranslate((SalString)"mit Normal-AfA"));
				// Bit 16 of nAusgabe preselects the second item.
				if ((bool)(Pelsaria.PelsaLin.General.clsFrmReport.Statics.nAusgabe & 16))
				{
					cmbMitAnbu.SetListSelectedIndex((SalNumber)1);
					return;
				}
				cmbMitAnbu.SetListSelectedIndex((SalNumber)0);
			}
			else
			{
				cmbMitAnbu.DisableWindow();
				cmbMitAnbu.HideWindow();
			}
		}

		private void cmbMitAnbu_OnPM_Validate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			if ((bool)Pelsaria.PelsaLin.Basis.Var.Statics.gbFirmaMitAnbu)
			{
				// Index 0 leaves nAusgabe and the selection text as they are. Index 1 sets
				// nAusgabe to 16 and overwrites sRPar_AuswahlText with the item text.
				nOk = cmbMitAnbu.GetListSelectedIndex();
				if ((bool)nOk)
				{
					Pelsaria.PelsaLin.General.clsFrmReport.Statics.nAusgabe = nOk * 16;
					sRPar_AuswahlText = cmbMitAnbu.GetListItemText(nOk);
				}
			}
			e.Return = (SalNumber)1;
		}

		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'rbNr'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void rbNr_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionSet.SalAction.SAM_Create:
					rbNr_OnSAM_Create(sender, e);
					break;
				case ActionSet.SalAction.PM_Validate:
					rbNr_OnPM_Validate(sender, e);
					break;
			}
		}

		private void rbNr_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// A saved grouping of 4 checks the number button.
			if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nGruppe == 4)
			{
				rbNr.Checked = true;
			}
		}

		private void rbNr_OnPM_Validate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Stores the grouping only when this button is checked, so the checked radio button
			// decides nGruppe.
			if (rbNr.Checked == true)
			{
				Pelsaria.PelsaLin.General.clsFrmReport.Statics.nGruppe = (SalNumber)4;
			}
			e.Return = (SalNumber)1;
		}

		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'rbName'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void rbName_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionSet.SalAction.SAM_Create:
					rbName_OnSAM_Create(sender, e);
					break;
				case ActionSet.SalAction.PM_Validate:
					rbName_OnPM_Validate(sender, e);
					break;
			}
		}

		private void rbName_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// A saved grouping of 16 checks the name button.
			if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nGruppe == 16)
			{
				rbName.Checked = true;
			}
		}

		private void rbName_OnPM_Validate(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (rbName.Checked == true)
			{
				Pelsaria.PelsaLin.General.clsFrmReport.Statics.nGruppe = (SalNumber)16;
			}
			e.Return = (SalNumber)1;
		}
		
		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'cmbAusgabe'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void cmbAusgabe_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionSet.SalAction.SAM_Create:
					cmbAusgabe_OnSAM_Create(sender, e);
					break;
			}
		}

		private void cmbAusgabe_OnSAM_Create(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The hidden-table setting is made before the base create handling runs.
			cmbAusgabe.SetTabelleHidden((SalNumber)1);
			Sal.SendClassMessage((SalNumber)ActionSet.SalAction.SAM_Create, Sys.wParam, Sys.lParam);
		}

		/// <summary>
		/// Gets invoked if the event 'WindowActions' is raised for element 'pbOk'.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// The event parameters.
		/// </param>
		private void pbOk_WindowActions(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case ActionSet.SalAction.SAM_Click:
					pbOk_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbOk_OnSAM_Click(object sender, Pelsaria.PPJ.Runtime.Windows.WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Runs the base click first, then takes the output mode from the base field and sets
			// the periods before any PM_Validate reads them.
			Sal.SendClassMessage((SalNumber)ActionSet.SalAction.SAM_Click, (SalNumber)0, (SalNumber)0);
			nRPar_Ausgabeart = i_nAusgabeart;
			SetzePeriode(dfdPeriodeVon.DateTime, dfdPeriodeBis.DateTime);
			// Every child's PM_Validate runs; any missing required date clears bAllesOk.
			this.SendMessageToChildren((SalNumber)ActionSet.SalAction.PM_Validate, (SalNumber)0, (SalNumber)0);
			// When bAllesOk is cleared, the dialog stays open and nothing is saved.
			if ((bool)Pelsaria.PelsaLin.General.clsFrmReport.Statics.bAllesOk)
			{
				App.Statics.mdiMain.pbRepKennzahl.Periode.InitMyPeriode(nJahrVon, nPeriodeVon, nJahrBis, nPeriodeBis);
				// Archive keywords are built as a ";"-separated list of key=value pairs. Period
				// mode uses the stored years and periods; the other mode derives them from dtVon
				// and dtBis.
				if ((bool)cmbAusgabe.IsArchiv())
				{
					if (Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt == 3)
					{
						/* Periode */
						sRPar_ArchivSchlagworte = (SalString)"GJ=" + nJahrVon.ToString(0) + (SalString)";" + (SalString)"VD" + (SalString)"=" + Pelsaria.PelsaLin.Basis.Int.SqlFormatDateANSI(dtVon) + (SalString)";" + (SalString)"BD" + (SalString)"=" + Pelsaria.PelsaLin.Basis.Int.SqlFormatDateANSI(dtBis) + (SalString)";" + (SalString)"VP" + (SalString)"=" + Pelsaria.PelsaLin.General.Int.FormatierePeriodeX(nJahrVon, Pelsaria.PelsaLin.General.Int.FiPeriode_GetRel(nPeriodeVon)) + (SalString)";" + (SalString)"BP" + (SalString)"=" + Pelsaria.PelsaLin.General.Int.FormatierePeriodeX(nJahrBis, Pelsaria.PelsaLin.General.Int.FiPeriode_GetRel(nPeriodeBis)) + (SalString)";" + (SalString)"TX" + (SalString)"=" + Pelsaria.PelsaLin.General.clsFrmReport.Statics.sReport;
					}
					else
					{
						/* Zeitraum */
						sRPar_ArchivSchlagworte = (SalString)"GJ=" + Pelsaria.PelsaLin.Basis.Int.GlobalErmJahr(dtVon).ToString(0) + (SalString)";" + (SalString)"VD" + (SalString)"=" + Pelsaria.PelsaLin.Basis.Int.SqlFormatDateANSI(dtVon) + (SalString)";" + (SalString)"BD" + (SalString)"=" + Pelsaria.PelsaLin.Basis.Int.SqlFormatDateANSI(dtBis) + (SalString)";" + (SalString)"VP" + (SalString)"=" + Pelsaria.PelsaLin.General.Int.FormatierePeriodeX(Pelsaria.PelsaLin.Basis.Int.GlobalErmJahr(dtVon), Pelsaria.PelsaLin.General.Int.FiPeriode_GetRel(dtVon.Month())) + (SalString)";" + (SalString)"BP" + (SalString)"=" + Pelsaria.PelsaLin.General.Int.FormatierePeriodeX(Pelsaria.PelsaLin.Basis.Int.GlobalErmJahr(dtBis), Pelsaria.PelsaLin.General.Int.FiPeriode_GetRel(dtBis.Month())) + (SalString)";" + (SalString)"TX" + (SalString)"=" + Pelsaria.PelsaLin.General.clsFrmReport.Statics.sReport;
					}
					// The raw list is then passed with 8 to DMS_ErzeugeSchlagworteX, whose result
					// replaces it.
					sRPar_ArchivSchlagworte = Pelsaria.PelsaLin.General.clsFrmReport.Statics.Archiv.DMS_ErzeugeSchlagworteX(sRPar_ArchivSchlagworte, (SalNumber)8);
				}
				// Saves the mode, the grouping and the sum of output mode and flags under
				// "Chefinfo" and sIniEintrag; for example, output mode 2 with flags 16 stores 18.
				Pelsaria.PelsaLin.Basis.Int.ProfileWrite3Numbers((SalString)"Chefinfo", Pelsaria.PelsaLin.General.clsFrmReport.Statics.sIniEintrag, Pelsaria.PelsaLin.General.clsFrmReport.Statics.nZeitraumArt, Pelsaria.PelsaLin.General.clsFrmReport.Statics.nGruppe, nRPar_Ausgabeart + Pelsaria.PelsaLin.General.clsFrmReport.Statics.nAusgabe);
				this.SetRepInit();
				// The selection remains in the fields, and the UMSG_Destroy handler passes it on.
				this.DestroyWindow();
			}
		}
		
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmbZeitArt = new Pelsaria.PelsaLin.Basis.clsGlobalCombo();
			this.label4 = new Pelsaria.PelsaLin.Basis.clsGlobalLabel();
			this.dfnVon = new Pelsaria.PelsaLin.Basis.clsGlobalAuswahl();
			this.pbVon = new Pelsaria.PelsaLin.Basis.clsGlobalPBFlatAuswahl();
			this.dfsVon = new Pelsaria.PelsaLin.Basis.clsGlobalAnzString();
			this.label5 = new Pelsaria.PelsaLin.Basis.clsGlobalLabel();
			this.dfnBis = new Pelsaria.PelsaLin.Basis.clsGlobalAuswahl();
			this.pbBis = new Pelsaria.PelsaLin.Basis.clsGlobalPBFlatAuswahl();
			this.dfsBis = new Pelsaria.PelsaLin.Basis.clsGlobalAnzString();
			this.cmbMitAnbu = new Pelsaria.PelsaLin.Basis.clsGlobalCombo();
			this.rbNr = new Pelsaria.PelsaLin.Basis.clsGlobalRadio();
			this.rbName = new Pelsaria.PelsaLin.Basis.clsGlobalRadio();
			((System.Windows.Forms.Control)(this.frame1)).SuspendLayout();
			((System.Windows.Forms.Control)(this.groupBox1)).SuspendLayout();
			((System.Windows.Forms.Control)(this.groupBox2)).SuspendLayout();
			((System.Windows.Forms.Control)(this.ClientArea)).SuspendLayout();
			base.SuspendLayout();
			// 
			// frame1
			// 
			((System.Windows.Forms.Control)(this.frame1)).Controls.Add((System.Windows.Forms.Control)(this.cmbMitAnbu));
			((System.Windows.Forms.Control)(this.frame1)).Controls.Add((System.Windows.Forms.Control)(this.dfsBis));
			((System.Windows.Forms.Control)(this.frame1)).Controls.Add((System.Windows.Forms.Control)(this.pbBis));
			((System.Windows.Forms.Control)(this.frame1)).Controls.Add((System.Windows.Forms.Control)(this.dfnBis));
			((System.Windows.Forms.Control)(this.frame1)).Controls.Add((System.Windows.Forms.Control)(this.dfsVon));
			((System.Windows.Forms.Control)(this.frame1)).Controls.Add((System.Windows.Forms.Control)(this.pbVon));
			((System.Windows.Forms.Control)(this.frame1)).Controls.Add((System.Windows.Forms.Control)(this.dfnVon));
			((System.Windows.Forms.Control)(this.frame1)).Controls.Add((System.Windows.Forms.Control)(this.cmbZeitArt));
			((System.Windows.Forms.Control)(this.frame1)).Controls.Add((System.Windows.Forms.Control)(this.label5));
			((System.Windows.Forms.Control)(this.frame1)).Controls.Add((System.Windows.Forms.Control)(this.label4));
			((System.Windows.Forms.Control)(this.frame1)).Size = new System.Drawing.Size(670, 159);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.groupBox1), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.groupBox2), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.label1), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.label2), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.label4), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.label5), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.label3), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.pbF1), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.F10_Zeitraum), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.cmbZeitArt), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.dfdPeriodeVon), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.dfdPeriodeBis), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.dfnVon), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.pbVon), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.dfsVon), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.dfnBis), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.pbBis), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.dfsBis), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.cmbMitAnbu), 0);
			((System.Windows.Forms.Control)(this.frame1)).Controls.SetChildIndex((System.Windows.Forms.Control)(this.cmbRepKreis), 0);
			((Pelsaria.PPJ.Runtime.Windows.SalPushbutton)(this.F10_Zeitraum)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.F10_Zeitraum_WindowActions);
			// 
			// label1
			// 
			((System.Windows.Forms.Control)(this.label1)).Location = new System.Drawing.Point(16, 33);
			((System.Windows.Forms.Control)(this.label1)).TabIndex = 3;
			((System.Windows.Forms.Control)(this.label1)).Visible = false;
			// 
			// dfdPeriodeVon
			// 
			((System.Windows.Forms.Control)(this.dfdPeriodeVon)).Location = new System.Drawing.Point(116, 23);
			((System.Windows.Forms.Control)(this.dfdPeriodeVon)).TabIndex = 4;
			((Pelsaria.PPJ.Runtime.Windows.SalDataField)(this.dfdPeriodeVon)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfdPeriodeVon_WindowActions);
			// 
			// label2
			// 
			((System.Windows.Forms.Control)(this.label2)).Location = new System.Drawing.Point(267, 27);
			((System.Windows.Forms.Control)(this.label2)).TabIndex = 5;
			// 
			// dfdPeriodeBis
			// 
			((System.Windows.Forms.Control)(this.dfdPeriodeBis)).Location = new System.Drawing.Point(295, 23);
			((System.Windows.Forms.Control)(this.dfdPeriodeBis)).TabIndex = 6;
			((Pelsaria.PPJ.Runtime.Windows.SalDataField)(this.dfdPeriodeBis)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfdPeriodeBis_WindowActions);
			// 
			// label3
			// 
			((System.Windows.Forms.Control)(this.label3)).Location = new System.Drawing.Point(15, 158);
			((System.Windows.Forms.Control)(this.label3)).TabIndex = 16;
			// 
			// cmbRepKreis
			// 
			((System.Windows.Forms.Control)(this.cmbRepKreis)).Location = new System.Drawing.Point(116, 154);
			((System.Windows.Forms.Control)(this.cmbRepKreis)).Size = new System.Drawing.Size(305, 22);
			((System.Windows.Forms.Control)(this.cmbRepKreis)).TabIndex = 17;
			// 
			// groupBox1
			// 
			((System.Windows.Forms.Control)(this.groupBox1)).Controls.Add((System.Windows.Forms.Control)(this.rbName));
			((System.Windows.Forms.Control)(this.groupBox1)).Controls.Add((System.Windows.Forms.Control)(this.rbNr));
			((System.Windows.Forms.Control)(this.groupBox1)).Size = new System.Drawing.Size(209, 90);
			((System.Windows.Forms.Control)(this.groupBox1)).TabIndex = 18;
			// 
			// groupBox2
			// 
			((System.Windows.Forms.Control)(this.groupBox2)).Location = new System.Drawing.Point(454, 95);
			((System.Windows.Forms.Control)(this.groupBox2)).Size = new System.Drawing.Size(209, 99);
			((System.Windows.Forms.Control)(this.groupBox2)).TabIndex = 19;
			// 
			// cmbAusgabe
			// 
			((System.Windows.Forms.Control)(this.cmbAusgabe)).Location = new System.Drawing.Point(18, 23);
			((Pelsaria.PPJ.Runtime.Windows.SalComboBox)(this.cmbAusgabe)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cmbAusgabe_WindowActions);
			// 
			// cmbDatei
			// 
			((System.Windows.Forms.Control)(this.cmbDatei)).Location = new System.Drawing.Point(18, 59);
			// 
			// pbRSDatei
			// 
			((System.Windows.Forms.Control)(this.pbRSDatei)).Location = new System.Drawing.Point(169, 59);
			// 
			// cbVerdichten
			// 
			((System.Windows.Forms.Control)(this.cbVerdichten)).TabIndex = 2;
			((System.Windows.Forms.Control)(this.cbVerdichten)).Visible = false;
			// 
			// cbInZweitwährung
			// 
			((System.Windows.Forms.Control)(this.cbInZweitwährung)).TabIndex = 3;
			((System.Windows.Forms.Control)(this.cbInZweitwährung)).Visible = false;
			// 
			// dfsMedium
			// 
			((System.Windows.Forms.Control)(this.dfsMedium)).Location = new System.Drawing.Point(15, 175);
			// 
			// pbOk
			// 
			((System.Windows.Forms.Control)(this.pbOk)).Location = new System.Drawing.Point(490, 172);
			((System.Windows.Forms.Control)(this.pbOk)).TabIndex = 4;
			((Pelsaria.PPJ.Runtime.Windows.SalPushbutton)(this.pbOk)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbOk_WindowActions);
			// 
			// pbEsc
			// 
			((System.Windows.Forms.Control)(this.pbEsc)).Location = new System.Drawing.Point(576, 172);
			((System.Windows.Forms.Control)(this.pbEsc)).TabIndex = 5;
			// 
			// ToolBar
			// 
			((System.Windows.Forms.Control)(this.ToolBar)).Visible = false;
			// 
			// ClientArea
			// 
			((System.Windows.Forms.Control)(this.ClientArea)).Controls.Add((System.Windows.Forms.Control)(this.cbInZweitwährung));
			((System.Windows.Forms.Control)(this.ClientArea)).Controls.Add((System.Windows.Forms.Control)(this.cbVerdichten));
			((System.Windows.Forms.Control)(this.ClientArea)).Size = new System.Drawing.Size(670, 205);
			// 
			// StatusBar
			// 
			((System.Windows.Forms.Control)(this.StatusBar)).Location = new System.Drawing.Point(0, 245);
			((System.Windows.Forms.Control)(this.StatusBar)).Visible = false;
			// 
			// cmbZeitArt
			// 
			((System.Windows.Forms.ComboBox)(this.cmbZeitArt)).DropDownHeight = 458;
			((System.Windows.Forms.Control)(this.cmbZeitArt)).Location = new System.Drawing.Point(12, 23);
			((System.Windows.Forms.Control)(this.cmbZeitArt)).Name = "cmbZeitArt";
			((System.Windows.Forms.Control)(this.cmbZeitArt)).Size = new System.Drawing.Size(103, 22);
			((System.Windows.Forms.Control)(this.cmbZeitArt)).TabIndex = 2;
			((Pelsaria.PPJ.Runtime.Windows.SalComboBox)(this.cmbZeitArt)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cmbZeitArt_WindowActions);
			// 
			// label4
			// 
			((System.Windows.Forms.Control)(this.label4)).Location = new System.Drawing.Point(16, 61);
			((System.Windows.Forms.Control)(this.label4)).Name = "label4";
			((System.Windows.Forms.Control)(this.label4)).Size = new System.Drawing.Size(96, 14);
			((System.Windows.Forms.Control)(this.label4)).TabIndex = 7;
			((System.Windows.Forms.Control)(this.label4)).Text = "&Kennzahl von:";
			// 
			// dfnVon
			// 
			((Pelsaria.PPJ.Runtime.Windows.SalDataField)(this.dfnVon)).DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			((Pelsaria.PPJ.Runtime.Windows.SalDataField)(this.dfnVon)).EditMask = "9999";
			((System.Windows.Forms.Control)(this.dfnVon)).Location = new System.Drawing.Point(116, 56);
			((System.Windows.Forms.TextBoxBase)(this.dfnVon)).MaxLength = 4;
			((System.Windows.Forms.Control)(this.dfnVon)).Name = "dfnVon";
			((System.Windows.Forms.Control)(this.dfnVon)).Size = new System.Drawing.Size(126, 22);
			((System.Windows.Forms.Control)(this.dfnVon)).TabIndex = 8;
			((Pelsaria.PPJ.Runtime.Windows.SalDataField)(this.dfnVon)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfnVon_WindowActions);
			// 
			// pbVon
			// 
			((System.Windows.Forms.Control)(this.pbVon)).Location = new System.Drawing.Point(242, 56);
			((System.Windows.Forms.Control)(this.pbVon)).Name = "pbVon";
			((System.Windows.Forms.Control)(this.pbVon)).Size = new System.Drawing.Size(23, 22);
			((System.Windows.Forms.Control)(this.pbVon)).TabIndex = 9;
			((Pelsaria.PPJ.Runtime.Windows.SalPushbutton)(this.pbVon)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbVon_WindowActions);
			// 
			// dfsVon
			// 
			((System.Windows.Forms.Control)(this.dfsVon)).Location = new System.Drawing.Point(114, 88);
			((System.Windows.Forms.Control)(this.dfsVon)).Name = "dfsVon";
			((System.Windows.Forms.Control)(this.dfsVon)).Size = new System.Drawing.Size(149, 17);
			((System.Windows.Forms.Control)(this.dfsVon)).TabIndex = 10;
			// 
			// label5
			// 
			((System.Windows.Forms.Control)(this.label5)).Location = new System.Drawing.Point(267, 61);
			((System.Windows.Forms.Control)(this.label5)).Name = "label5";
			((System.Windows.Forms.Control)(this.label5)).Size = new System.Drawing.Size(27, 14);
			((System.Windows.Forms.Control)(this.label5)).TabIndex = 11;
			((System.Windows.Forms.Control)(this.label5)).Text = "bis:";
			// 
			// dfnBis
			// 
			((Pelsaria.PPJ.Runtime.Windows.SalDataField)(this.dfnBis)).DataType = Pelsaria.PPJ.Runtime.Windows.DataType.Number;
			((Pelsaria.PPJ.Runtime.Windows.SalDataField)(this.dfnBis)).EditMask = "9999";
			((System.Windows.Forms.Control)(this.dfnBis)).Location = new System.Drawing.Point(295, 56);
			((System.Windows.Forms.TextBoxBase)(this.dfnBis)).MaxLength = 4;
			((System.Windows.Forms.Control)(this.dfnBis)).Name = "dfnBis";
			((System.Windows.Forms.Control)(this.dfnBis)).Size = new System.Drawing.Size(126, 22);
			((System.Windows.Forms.Control)(this.dfnBis)).TabIndex = 12;
			((Pelsaria.PPJ.Runtime.Windows.SalDataField)(this.dfnBis)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.dfnBis_WindowActions);
			// 
			// pbBis
			// 
			((System.Windows.Forms.Control)(this.pbBis)).Location = new System.Drawing.Point(421, 56);
			((System.Windows.Forms.Control)(this.pbBis)).Name = "pbBis";
			((System.Windows.Forms.Control)(this.pbBis)).Size = new System.Drawing.Size(23, 22);
			((System.Windows.Forms.Control)(this.pbBis)).TabIndex = 13;
			((Pelsaria.PPJ.Runtime.Windows.SalPushbutton)(this.pbBis)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.pbBis_WindowActions);
			// 
			// dfsBis
			// 
			((System.Windows.Forms.Control)(this.dfsBis)).Location = new System.Drawing.Point(294, 88);
			((System.Windows.Forms.Control)(this.dfsBis)).Name = "dfsBis";
			((System.Windows.Forms.Control)(this.dfsBis)).Size = new System.Drawing.Size(149, 17);
			((System.Windows.Forms.Control)(this.dfsBis)).TabIndex = 14;
			// 
			// cmbMitAnbu
			// 
			((System.Windows.Forms.ComboBox)(this.cmbMitAnbu)).DropDownHeight = 472;
			((System.Windows.Forms.Control)(this.cmbMitAnbu)).Location = new System.Drawing.Point(116, 118);
			((System.Windows.Forms.Control)(this.cmbMitAnbu)).Name = "cmbMitAnbu";
			((System.Windows.Forms.Control)(this.cmbMitAnbu)).Size = new System.Drawing.Size(126, 22);
			((System.Windows.Forms.Control)(this.cmbMitAnbu)).TabIndex = 15;
			((Pelsaria.PPJ.Runtime.Windows.SalComboBox)(this.cmbMitAnbu)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.cmbMitAnbu_WindowActions);
			// 
			// rbNr
			// 
			((System.Windows.Forms.Control)(this.rbNr)).Location = new System.Drawing.Point(18, 21);
			((System.Windows.Forms.Control)(this.rbNr)).Name = "rbNr";
			((System.Windows.Forms.Control)(this.rbNr)).Size = new System.Drawing.Size(150, 21);
			((System.Windows.Forms.Control)(this.rbNr)).TabIndex = 0;
			((System.Windows.Forms.Control)(this.rbNr)).Text = "&Nummer";
			((Pelsaria.PPJ.Runtime.Windows.SalRadioButton)(this.rbNr)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.rbNr_WindowActions);
			// 
			// rbName
			// 
			((System.Windows.Forms.Control)(this.rbName)).Location = new System.Drawing.Point(18, 55);
			((System.Windows.Forms.Control)(this.rbName)).Name = "rbName";
			((System.Windows.Forms.Control)(this.rbName)).Size = new System.Drawing.Size(150, 21);
			((System.Windows.Forms.Control)(this.rbName)).TabIndex = 1;
			((System.Windows.Forms.Control)(this.rbName)).Text = "&Bezeichnung";
			((Pelsaria.PPJ.Runtime.Windows.SalRadioButton)(this.rbName)).WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.rbName_WindowActions);
			// 
			// frmReportSelektion
			// 
			((System.Windows.Forms.Form)(this)).ClientSize = new System.Drawing.Size(670, 267);
			this.IconName = "document_text.ico";
			((System.Windows.Forms.Control)(this)).MinimumSize = new System.Drawing.Size(686, 305);
			((System.Windows.Forms.Control)(this)).Name = "frmReportSelektion";
			this.WindowActions += new Pelsaria.PPJ.Runtime.Windows.WindowActionsEventHandler(this.frmReportSelektion_WindowActions);
			((System.Windows.Forms.Control)(this.frame1)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.groupBox1)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.groupBox2)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.ClientArea)).ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Disposes the component container and clears the static registration only if it still
		/// points to this instance, so a newer instance stays registered.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing&&this.components!=null)
			{
				this.components.Dispose();
			}
			if(App.Statics.frmReportSelektion == this) App.Statics.frmReportSelektion = null;
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;
		public Pelsaria.PelsaLin.Basis.clsGlobalCombo cmbZeitArt;
		protected Pelsaria.PelsaLin.Basis.clsGlobalLabel label4;
		/// <summary>
		/// Numeric input with mask 9999 and at most four characters, so ids from 0 to 9999 can be
		/// typed.
		/// </summary>
		public Pelsaria.PelsaLin.Basis.clsGlobalAuswahl dfnVon;
		public Pelsaria.PelsaLin.Basis.clsGlobalPBFlatAuswahl pbVon;
		/// <summary>
		/// Shows the name that CheckKennzahl finds for the id in the field above.
		/// </summary>
		public Pelsaria.PelsaLin.Basis.clsGlobalAnzString dfsVon;
		protected Pelsaria.PelsaLin.Basis.clsGlobalLabel label5;
		public Pelsaria.PelsaLin.Basis.clsGlobalAuswahl dfnBis;
		public Pelsaria.PelsaLin.Basis.clsGlobalPBFlatAuswahl pbBis;
		public Pelsaria.PelsaLin.Basis.clsGlobalAnzString dfsBis;
		/// <summary>
		/// The output-flag combo, filled only when the firm has gbFirmaMitAnbu.
		/// </summary>
		public Pelsaria.PelsaLin.Basis.clsGlobalCombo cmbMitAnbu;
		/// <summary>
		/// The two radio buttons choose the grouping value, 4 or 16, in
		/// clsFrmReport.Statics.nGruppe.
		/// </summary>
		public Pelsaria.PelsaLin.Basis.clsGlobalRadio rbNr;
		public Pelsaria.PelsaLin.Basis.clsGlobalRadio rbName;
	}
}

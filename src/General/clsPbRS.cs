using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using BasisInt = Pelsaria.PelsaLin.Basis.Int;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Hidden report button of the MDI window ("Printbase" report). The subclass sets at SAM_Create what the report reads
	/// (isRep_Name, isRep_Table, SqlBuilder, isRep_File, ...).
	/// <para>
	/// A click (SAM_Click, which is also what the MDI's CD_UPDATE_LISTE is) opens the report's selection form through the
	/// MDI window (PM_AnKrCif 8: may a selection open; 16: open frmReportSelektion for this button). When the form closes
	/// after OK it answers PM_Hallo(TRUE, group): the button takes the selection (Var.Statics.g_ReportSelektion) and sends
	/// itself PM_Enter(group, flags of the output). The subclass runs the report on PM_Enter and asks its class for the
	/// rows with PM_ReportS (8207): the SELECT of SqlBuilder's columns FROM isRep_Table with the selection's WHERE and
	/// isRep_Order, executed on ihSql1 (the subclass fetches).
	/// </para>
	/// </summary>
	public class clsPbRS : SalPushbutton
	{
		private const int PM_Hallo = 16686;
		private const int PM_Enter = 16716;
		/// <summary>Asks the class for the report's rows: executes the SELECT on ihSql1 (TRUE when it ran).</summary>
		public const int PM_ReportS = 8207;
		/// <summary>Requests of the reports and plan windows to Chefinfo's MDI window.</summary>
		public const int PM_AnKrCif = Sys.SAM_User + 1506;
		/// <summary>PM_AnKrCif jobs of the MDI window for a report.</summary>
		public const int ANKR_SelektionErlaubt = 8;
		public const int ANKR_SelektionÖffnen = 16;

		public clsRSVars _clsRSVars;

		#region report settings (set by the subclass)
		public SalWindowHandle ihRep_Owner = SalWindowHandle.Null;
		public SalString isRep_Name = "";
		public SalString isRep_Table = "";
		/// <summary>The report's select list and its INTO variables.</summary>
		public SqlBuilder SqlBuilder;
		/// <summary>The report's template file.</summary>
		public SalString isRep_File = "";
		/// <summary>The template file chosen in the selection (isRep_File unless another one was chosen).</summary>
		public SalString isRep_FileSelect = "";
		public SalNumber inRep_DMSRefID = 0;
		/// <summary>Number of cursors the report needs (ihSql1..3).</summary>
		public SalNumber inSqlAnzahl = 0;
		#endregion

		#region selection and run
		public SalNumber inRep_Gruppe = 0;
		public SalString isRep_GrpCol = "";
		public SalString isRep_GrpVar = "";
		public SalString isRep_Order = "";
		public SalNumber ibRep_MitPlan = 0;
		public SalSqlHandle ihSql1 = SalSqlHandle.Null;
		public SalSqlHandle ihSql2 = SalSqlHandle.Null;
		public SalSqlHandle ihSql3 = SalSqlHandle.Null;
		/// <summary>Rows the report read.</summary>
		public SalNumber inRep_Count = 0;
		/// <summary>The Auswertungskreis chosen (0: the whole firm).</summary>
		public SalNumber inRep_Kreis = 0;
		/// <summary>The output kind chosen (cbcGlobal_Ausgabe).</summary>
		public SalNumber knRep_Ausgabe = cbcGlobal_Ausgabe.AUSGABE_Bildschirm;
		public SalString isRep_Periode = "";
		public SalString isRep_Auswahl = "";
		public SalString isRep_Where = "";
		/// <summary>Document type of an archive print (0: not archived).</summary>
		public SalNumber i_DMSDruck = 0;
		/// <summary>The SELECT of the last run.</summary>
		public SalString isRep_Select = "";
		#endregion

		public clsPbRS()
		{
			_clsRSVars = new clsRSVars(this);
			Visible = false;
			TabStop = false;
			WindowActions += clsPbRS_WindowActions;
		}

		/// <summary>SalSetWindowText.</summary>
		public SalBoolean SetText(SalString sText)
		{
			Text = sText;
			return true;
		}

		private void clsPbRS_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					e.Return = SelektionÖffnen();
					break;
				case PM_Hallo:
					e.Handled = true;
					if (e.WParam)
					{
						SelektionÜbernehmen();
						e.Return = SendMessage(PM_Enter, e.LParam, clsFrmReport.Statics.nAusgabe);
					}
					break;
				case PM_ReportS:
					e.Handled = true;
					e.Return = ZeilenLesen();
					break;
			}
		}

		/// <summary>Opens the selection form for the report (or shows the one that is open).</summary>
		private SalBoolean SelektionÖffnen()
		{
			if (isRep_Table.IsNull)
				return false;
			SalWindowHandle mdi = Sys.hWndMDI;
			if (!mdi.SendMessage(PM_AnKrCif, ANKR_SelektionErlaubt, ToNumber()))
				return false;
			if (isRep_FileSelect.IsNull)
				isRep_FileSelect = isRep_File;
			WhereBuilder where = new WhereBuilder(" i_firm_refid = " + BasisVar.gsFirmRefID);
			Var.Statics.g_ReportSelektion.SetVariables(inRep_Kreis, BasisVar.gsFirmaWährung, where, SalString.Null, SalString.Null,
				SalString.Null, knRep_Ausgabe, isRep_FileSelect, SalString.Null, knRep_Ausgabe, null, 0);
			clsFrmReport.Statics.sReport = isRep_Name;
			clsFrmReport.Statics.sIniEintrag = Name;
			mdi.SendMessage(PM_AnKrCif, ANKR_SelektionÖffnen, ToNumber());
			return true;
		}

		/// <summary>Takes the selection the form left in Var.Statics.g_ReportSelektion.</summary>
		private void SelektionÜbernehmen()
		{
			fcReportSelektion s = Var.Statics.g_ReportSelektion;
			inRep_Kreis = s.i_nRepKreis.IsNull ? (SalNumber)0 : s.i_nRepKreis;
			isRep_Where = s.i_sRepWhereBuilder.GetSql(1);
			isRep_Periode = s.i_sRepPeriode;
			isRep_Auswahl = s.i_sRepAuswahl;
			knRep_Ausgabe = s.i_nRepAusgabe.IsNull ? (SalNumber)cbcGlobal_Ausgabe.AUSGABE_Bildschirm : s.i_nRepAusgabe;
			if (!s.i_sRepFileSelect.IsNull)
				isRep_FileSelect = s.i_sRepFileSelect;
			i_DMSDruck = knRep_Ausgabe == cbcGlobal_Ausgabe.AUSGABE_Archiv ? inRep_DMSRefID : (SalNumber)0;
			inRep_Count = 0;
		}

		/// <summary>Executes the report's SELECT on ihSql1; the INTO variables are the subclass's fields.</summary>
		private SalBoolean ZeilenLesen()
		{
			if (SqlBuilder == null || !BasisInt.SqlCursorIsValid(ihSql1))
				return false;
			string where = ((string)isRep_Where).Trim();
			isRep_Select = "SELECT " + SqlBuilder.GetSelectList() + "\r\nFROM " + isRep_Table
				+ (where.Length > 0 ? "\r\nWHERE " + where : "") + isRep_Order + "\r\nINTO " + SqlBuilder.GetIntoList();
			using (new SalContext(this))
			{
				return ihSql1.PrepareAndExecute(isRep_Select);
			}
		}
	}
}

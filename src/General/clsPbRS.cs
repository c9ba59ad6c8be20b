/*
 * Works with the report selection in three steps, all driven by window messages. A click fills the
 * shared g_ReportSelektion with the firm filter, the output type and the file, then asks the MDI
 * to open the selection. When PM_Hallo arrives with a true WParam, the chosen values are copied
 * back into the isRep_/inRep_ fields. PM_ReportS then builds the SELECT from those fields and runs
 * it on ihSql1.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using BasisInt = Pelsaria.PelsaLin.Basis.Int;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	// versteckter Report-Knopf des MDI-Fensters (Printbase-Report). Ein Klick öffnet über die MDI die Auswahlmaske
	// (PM_AnKrCif 8 und 16); nach OK übernimmt er die Auswahl und sendet sich PM_Enter. Die Unterklasse führt den Report
	// aus und holt die Zeilen mit PM_ReportS (das SELECT der Spalten von SqlBuilder auf ihSql1).
	public class clsPbRS : SalPushbutton
	{
		/// <summary>
		/// Reply to the selection; a true WParam means it was confirmed.
		/// </summary>
		private const int PM_Hallo = 16686;
		private const int PM_Enter = 16716;
		public const int PM_ReportS = 8207;
		/// <summary>
		/// The MDI is asked first whether selection is allowed (8), then to open it (16); the
		/// button's own number goes along as LParam.
		/// </summary>
		public const int PM_AnKrCif = Sys.SAM_User + 1506;
		public const int ANKR_SelektionErlaubt = 8;
		public const int ANKR_SelektionÖffnen = 16;

		public clsRSVars _clsRSVars;

		#region report settings (set by the subclass)
		public SalWindowHandle ihRep_Owner = SalWindowHandle.Null;
		public SalString isRep_Name = "";
		public SalString isRep_Table = "";
		public SqlBuilder SqlBuilder;
		public SalString isRep_File = "";
		public SalString isRep_FileSelect = "";
		public SalNumber inRep_DMSRefID = 0;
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
		public SalNumber inRep_Count = 0;
		public SalNumber inRep_Kreis = 0;
		public SalNumber knRep_Ausgabe = cbcGlobal_Ausgabe.AUSGABE_Bildschirm;
		public SalString isRep_Periode = "";
		public SalString isRep_Auswahl = "";
		public SalString isRep_Where = "";
		public SalNumber i_DMSDruck = 0;
		public SalString isRep_Select = "";
		#endregion

		/// <summary>
		/// The button stays hidden and out of the tab order; it is only driven by messages.
		/// </summary>
		public clsPbRS()
		{
			_clsRSVars = new clsRSVars(this);
			Visible = false;
			TabStop = false;
			WindowActions += clsPbRS_WindowActions;
		}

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
						// The LParam of PM_Hallo is passed on, together with the output type from
						// clsFrmReport.
						e.Return = SendMessage(PM_Enter, e.LParam, clsFrmReport.Statics.nAusgabe);
					}
					break;
				case PM_ReportS:
					e.Handled = true;
					e.Return = ZeilenLesen();
					break;
			}
		}

		/// <summary>
		/// Returns false when no table is set or the MDI refuses selection. isRep_FileSelect falls
		/// back to isRep_File. The WHERE builder starts with the filter on the current firm.
		/// </summary>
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

		/// <summary>
		/// A null Kreis becomes 0 and a null output becomes screen output. A null file keeps the
		/// previous file. The DMS reference is only used for archive output. The row count is
		/// reset.
		/// </summary>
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

		/// <summary>
		/// With select list "a, b", table t, where "x = 1" and order "\r\nORDER BY a", it builds
		/// "SELECT a, b\r\nFROM t\r\nWHERE x = 1\r\nORDER BY a\r\nINTO ...". An empty where leaves
		/// out the WHERE line. isRep_Order is added as it stands, so it must bring its own line
		/// break. Returns false without a SqlBuilder or a valid cursor.
		/// </summary>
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

/*
 * Gives a table window of monthly amounts a context menu that spreads one row's twelve-month total
 * anew, either like last year's planned figures or by the percentages of a plan template. A
 * right-click stores the focus cell and shows the menu. The chosen action records the row and the
 * column's position among the amount columns, then sends PM_AnKrCif to the MDI frame. For the
 * previous year a SELECT is read from i_sPlanzahlSelect right after that call; for a template, the
 * firm and template IDs arrive in PM_Hallo. Both paths fill inaProz through Lesen and end in
 * Verteilen, which rewrites the row, shifts the sum row and sends PM_Hallo to child
 * clsGlobalPbFrmEsc controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;

namespace Pelsaria.PelsaLin.General
{
	// Formular-Tabellenfenster der Monatsbeträge (tblPlanzahl): das Kontextmenü der Betragsspalten verteilt die Summe
	// der zwölf Monate einer Zeile neu, wie die Planzahlen des Vorjahres (PM_AnKrCif 32) oder nach einer Planschablone
	// (PM_AnKrCif 64: tblVPlanSchablone antwortet mit PM_Hallo).
	public class clsCif_tblContextBetrag : SalFormTableWindow
	{
		public const int UMSG_Create = 16393;
		public const int UMSG_Destroy = 16394;
		public const int PM_Sql = 16584;
		public const int PM_Populate = 16585;
		public const int PM_Validate = 16685;
		public const int PM_Hallo = 16686;
		public const int PM_Mußfeld = Basis.Int.PM_Mußfeld;
		public const int PMFi_RefID = clsCif_cmbAuswahl.PMFi_RefID;
		public const int PMFi_ChangeValue = 16792;
		public const int SAM_ContextMenu = 8264;
		public const int PM_AnKrCif = clsPbRS.PM_AnKrCif;
		public const int ANKR_PlanVorjahr = 32;
		public const int ANKR_Schablone = 64;
		// Zeilenflag der Summenzeile
		public const int ROW_Summe = 128;
		private const int ROW_Änderungen = 8302;

		public clsGlobalToolBar ToolBar;
		public clsGlobalStatusBar StatusBar;
		public clsGlobalAnzNumber dfnRowCount;

		/// <summary>
		/// Focus cell found at the last context-menu request; KontextAktion overwrites inRow and
		/// ihWndCol with the row and column it acts on.
		/// </summary>
		public SalNumber inRow = 0;
		public SalWindowHandle ihWndCol = SalWindowHandle.Null;
		public SalString i_sPlanzahlSelect = "";
		public SalNumber inPos = 0;
		/// <summary>
		/// Weights for months 1 to 12, filled by the SELECT ... INTO in Lesen; Verteilen divides by
		/// their sum, so only their ratios matter, not whether they add up to 100.
		/// </summary>
		public SalArray<SalNumber> inaProz = new SalArray<SalNumber>("1:12");

		private SalString isContextmenu = "";
		/// <summary>
		/// Target row and column position waiting for a template reply; both are -1 until the first
		/// menu action, and PM_Hallo is ignored while the row is negative.
		/// </summary>
		private SalNumber inVerteilRow = -1;
		private SalNumber inVerteilPos = -1;

		public clsCif_tblContextBetrag()
		{
			SuspendLayout();
			ToolBar = new clsGlobalToolBar();
			ToolBar.Name = "ToolBar";
			StatusBar = new clsGlobalStatusBar();
			StatusBar.Name = "StatusBar";
			dfnRowCount = new clsGlobalAnzNumber();
			dfnRowCount.Name = "dfnRowCount";
			dfnRowCount.Size = new System.Drawing.Size(60, 20);
			ToolBar.Controls.Add(dfnRowCount);
			Controls.Add(ToolBar);
			Controls.Add(StatusBar);
			ResumeLayout(false);
			WindowActions += clsCif_tblContextBetrag_WindowActions;
		}

		private void clsCif_tblContextBetrag_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					e.Handled = true;
					// SAM_Create and SAM_Destroy are re-sent as UMSG_Create and UMSG_Destroy,
					// which are then only marked handled here.
					SendMessage(UMSG_Create, Sys.wParam, Sys.lParam);
					break;
				case Sys.SAM_Destroy:
					e.Handled = true;
					SendMessage(UMSG_Destroy, Sys.wParam, Sys.lParam);
					break;
				case UMSG_Create:
				case UMSG_Destroy:
					e.Handled = true;
					break;
				case SAM_ContextMenu:
					e.Handled = true;
					// QueryFocusCell fills inRow and ihWndCol; no menu opens without a focus cell
					// or without a menu name set through SetContextMenu.
					if (isContextmenu.Length > 0 && QueryFocusCell(ref inRow, ref ihWndCol))
						TrackPopupMenu(isContextmenu, 0, Sys.wParam, Sys.lParam);
					break;
				case PM_Hallo:
					e.Handled = true;
					// wParam carries the firm and lParam the template ID; a null or zero template,
					// or no pending row, leaves the message without effect.
					if (!Sys.lParam.IsNull && Sys.lParam != 0 && inVerteilRow >= 0)
						e.Return = SchabloneVerteilen(Sys.wParam, Sys.lParam);
					break;
			}
		}

		#region window and table functions of the converted code
		public SalBoolean SetText(SalString sText)
		{
			Text = sText;
			return true;
		}

		/// <summary>
		/// Returns 1 for normal, 2 for minimized and 3 for maximized; a hidden window gives 4
		/// whatever its WindowState.
		/// </summary>
		public SalNumber GetWindowState()
		{
			if (!Visible)
				return 4;
			return WindowState == FormWindowState.Minimized ? 2 : WindowState == FormWindowState.Maximized ? 3 : 1;
		}

		public SalBoolean ResetTable()
		{
			return Reset();
		}

		/// <summary>
		/// Inserts a row at the end before each fetch, and the row made for the failing or final
		/// fetch is deleted again. The result is true only when the loop ends at end-of-data, and
		/// false on an execute or fetch error. ROW_New is cleared so fetched rows do not count as
		/// new.
		/// </summary>
		public SalBoolean Populate(SalSqlHandle hSql, SalString sSelect, SalNumber nMethod)
		{
			Reset();
			bool bOk;
			using (new SalContext(this))
			{
				bOk = hSql.PrepareAndExecute(sSelect);
				while (bOk)
				{
					SalNumber nRow = InsertRow(Sys.TBL_MaxRow);
					SetRowFlags(nRow, Sys.ROW_New, false);
					SetContextRow(nRow);
					SalNumber nFetch = hSql.FetchNext();
					if (nFetch != Sys.FETCH_Ok)
					{
						DeleteRow(nRow, SalTableWindowBase.TBL_NoAdjust);
						bOk = nFetch == Sys.FETCH_EOF;
						break;
					}
					SendMessage(Sys.SAM_FetchRowDone, 0, nRow);
				}
			}
			return bOk;
		}
		#endregion

		#region context menu
		public SalBoolean SetContextMenu(SalString sMenu, SalNumber nFlags)
		{
			isContextmenu = sMenu;
			return true;
		}

		public SalBoolean TrackPopupMenu(SalString sMenu, SalNumber nFlags, SalNumber nX, SalNumber nY)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			// Row and column are copied at show time, so a click acts on the right-clicked cell
			// even if inRow changes before it.
			SalNumber nRow = inRow;
			SalWindowHandle hCol = ihWndCol;
			menu.Items.Add(Basis.Int.NLSTranslate("Betrag nach Schablone verteilen..."), null,
				(s, a) => KontextAktion(ANKR_Schablone, nRow, hCol));
			// The template item is always offered; menuCifBetrag adds the previous-year item,
			// menuCifBetragEx keeps only the template item, and any other name shows nothing and
			// returns false.
			if (sMenu == "menuCifBetrag")
			{
				menu.Items.Add(Basis.Int.NLSTranslate("Betrag wie Planzahlen des Vorjahres verteilen"), null,
					(s, a) => KontextAktion(ANKR_PlanVorjahr, nRow, hCol));
			}
			else if (sMenu != "menuCifBetragEx")
			{
				menu.Dispose();
				return false;
			}
			// Disposal is posted through BeginInvoke rather than done inside the menu's own Closed
			// event.
			menu.Closed += (s, a) => BeginInvoke((Action)menu.Dispose);
			menu.Show(Control.MousePosition);
			return true;
		}

		public List<clsCif_ContextBetrag> GetBetragsSpalten()
		{
			List<clsCif_ContextBetrag> list = new List<clsCif_ContextBetrag>();
			// Order follows Columns, so an index in this list is the position that Verteilen
			// groups into blocks of twelve.
			foreach (SalTableColumn c in Columns)
			{
				clsCif_ContextBetrag b = c as clsCif_ContextBetrag;
				if (b != null)
					list.Add(b);
			}
			return list;
		}

		private SalBoolean KontextAktion(SalNumber nAktion, SalNumber nRow, SalWindowHandle hCol)
		{
			// A column that is not an amount column gives -1 and the action is refused. So is a
			// null row or a row that cannot become the context row.
			int nPos = GetBetragsSpalten().IndexOf(hCol.Window as clsCif_ContextBetrag);
			if (nPos < 0 || nRow.IsNull || !SetContextRow(nRow))
				return false;
			inRow = nRow;
			ihWndCol = hCol;
			inPos = nPos;
			inVerteilRow = nRow;
			inVerteilPos = nPos;
			if (nAktion == ANKR_Schablone)
			{
				// Nothing is distributed here; that happens when PM_Hallo brings firm and
				// template, using inVerteilRow and inVerteilPos.
				Sys.hWndMDI.SendMessage(PM_AnKrCif, ANKR_Schablone, ToNumber());
				return true;
			}
			// Cleared before the send; distribution follows only if the call leaves a non-null
			// SELECT that Lesen reads successfully.
			i_sPlanzahlSelect = "";
			Sys.hWndMDI.SendMessage(PM_AnKrCif, ANKR_PlanVorjahr, ToNumber());
			if (i_sPlanzahlSelect.IsNull || !Lesen(i_sPlanzahlSelect))
				return false;
			return Verteilen(inVerteilRow, inVerteilPos, Basis.Int.NLSTranslate("Für das Vorjahr sind zu diesem Konto keine Planzahlen vorhanden."));
		}

		private SalBoolean SchabloneVerteilen(SalNumber nFirma, SalNumber nSchablone)
		{
			// IDs are formatted without decimals; the INTO list binds the twelve percentages to
			// inaProz.
			string sSql =
				"SELECT dec_proz_1, dec_proz_2, dec_proz_3, dec_proz_4, dec_proz_5, dec_proz_6,\r\n" +
				"\tdec_proz_7, dec_proz_8, dec_proz_9, dec_proz_10, dec_proz_11, dec_proz_12\r\n" +
				"FROM cif_planschablone\r\n" +
				"WHERE i_firm_refid = " + nFirma.ToString(0) + "\r\n" +
				"AND si_schab_refid = " + nSchablone.ToString(0) + "\r\n" +
				"INTO :inaProz[1], :inaProz[2], :inaProz[3], :inaProz[4], :inaProz[5], :inaProz[6],\r\n" +
				"\t:inaProz[7], :inaProz[8], :inaProz[9], :inaProz[10], :inaProz[11], :inaProz[12]";
			if (!SetContextRow(inVerteilRow) || !Lesen(sSql))
				return false;
			return Verteilen(inVerteilRow, inVerteilPos, Basis.Int.NLSTranslate("Die Schablone enthält keine Verteilung."));
		}

		private bool Lesen(SalString sSql)
		{
			// Zeroing first means values from an earlier read never carry over into a new
			// distribution.
			for (int i = 1; i <= 12; i++)
				inaProz[i] = 0;
			// Each read opens and closes its own connection; if Connect fails, nothing is
			// executed.
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return false;
			SalNumber nFetch = 0;
			bool bOk;
			using (new SalContext(this))
			{
				bOk = hSql.PrepareAndExecute(sSql) && hSql.FetchNext(ref nFetch);
			}
			hSql.Disconnect();
			return bOk;
		}

		public SalBoolean Verteilen(SalNumber nRow, SalNumber nPos, SalString sKeineVerteilung)
		{
			List<clsCif_ContextBetrag> all = GetBetragsSpalten();
			// Amount columns form blocks of twelve months, and integer division picks the block:
			// position 14 gives nStart 12, so columns 12 to 23 are redistributed. An incomplete
			// last block is refused.
			int nStart = (int)nPos / 12 * 12;
			if (nStart + 12 > all.Count || !SetContextRow(nRow))
				return false;
			List<clsCif_ContextBetrag> cols = all.GetRange(nStart, 12);
			decimal nGewichte = 0m;
			int nLetzter = -1;
			// nLetzter ends as the last month with a non-zero weight; that month takes the
			// rounding remainder.
			for (int i = 0; i < 12; i++)
			{
				decimal g = inaProz[i + 1].Value;
				nGewichte += g;
				if (g != 0m)
					nLetzter = i;
			}
			// A weight sum of zero leaves nothing to divide by, so the row stays unchanged and
			// only the caller's message is shown.
			if (nGewichte == 0m)
			{
				Basis.Int.MessageInfo(sKeineVerteilung);
				return false;
			}
			decimal nBetrag = 0m;
			decimal[] alt = new decimal[12];
			// alt keeps the old cell values so the sum row can later be moved by the difference.
			for (int i = 0; i < 12; i++)
			{
				alt[i] = cols[i].Number.Value;
				nBetrag += alt[i];
			}
			// auf Cent gerundet, der Rest geht in den letzten gewichteten Monat
			decimal[] neu = new decimal[12];
			decimal nVerteilt = 0m;
			// Example: total 100.00 with weight 1 in months 1 to 3 and 0 elsewhere gives 33.33 to
			// months 1 and 2, 100.00 - 66.66 = 33.34 to month 3 and 0 to all others, so the row
			// total stays exactly 100.00.
			for (int i = 0; i < 12; i++)
			{
				if (i != nLetzter)
				{
					neu[i] = Math.Round(nBetrag * inaProz[i + 1].Value / nGewichte, 2, MidpointRounding.AwayFromZero);
					nVerteilt += neu[i];
				}
			}
			neu[nLetzter] = nBetrag - nVerteilt;
			for (int i = 0; i < 12; i++)
				cols[i].Number = neu[i];
			SetRowFlags(nRow, Sys.ROW_Edited, true);
			SendToColumns(PM_Validate);

			SalNumber nSumRow = -1;
			// FindNextRow from -1 finds the first row flagged ROW_Summe. If that is another row,
			// its twelve cells in the same block move by neu - alt, so it follows this row's
			// change. The context row then goes back to nRow.
			if (FindNextRow(ref nSumRow, ROW_Summe, 0) && nSumRow != nRow && SetContextRow(nSumRow))
			{
				for (int i = 0; i < 12; i++)
					cols[i].Number = cols[i].Number.Value + neu[i] - alt[i];
				SendToColumns(PM_Validate);
				SetRowFlags(nSumRow, ROW_Änderungen, false);
				SetContextRow(nRow);
			}
			foreach (Control c in SalWindowTree.Children(this))
			{
				if (c is clsGlobalPbFrmEsc)
					SalMessaging.Send(c, PM_Hallo, 0, 0);
			}
			return true;
		}

		private void SendToColumns(int nMsg)
		{
			foreach (SalTableColumn c in Columns)
				SalMessaging.Send(c, nMsg, 0, 0);
		}
		#endregion
	}
}

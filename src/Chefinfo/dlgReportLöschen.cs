/*
 * A modal dialog listing the stored reports of the current firm and module. Unless bit 1 of the
 * report rights is set, the list holds only the user's own reports and those without an owner. The
 * list box fills itself on SAM_Create through the global SQL handle. OK confirms the selection,
 * deletes each marked report over a separate connection in one transaction, and ends the dialog
 * with 1. Bedingung gives the listing and the delete the same WHERE clause.
 */
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;

namespace Pelsaria.PelsaLin.Chefinfo
{
	// Benutzerdefinierte Reports löschen: gibt TRUE zurück, wenn Reports gelöscht wurden
	public class dlgReportLöschen : clsGlobalDialog
	{
		private const int UMSG_Create = 16393;

		public clsGlobalRadioListBox lbReports;
		public SalNumber nReport = 0;
		public SalString sName = "";

		public dlgReportLöschen()
		{
			InitializeComponent();
		}

		public static SalNumber ModalDialog(Control owner)
		{
			// Returns the value passed to EndDialog, which is 1 after a successful delete.
			return new dlgReportLöschen().ShowDialog(owner);
		}

		private static SalString Bedingung()
		{
			SalString sWhere = "WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\nAND si_modulid = " + Basis.Var.Statics.PRODUKT_Modul.ToString(0);
			// ohne das Recht auf alle Reports nur die eigenen
			if ((Basis.Var.Statics.gnCifRechte & 1) == 0)
				sWhere = sWhere + "\r\nAND (c_benutzer = " + Basis.Int.SqlFormatNullString(Basis.Var.Statics.gsFibuBenutzer) + " OR c_benutzer IS NULL)";
			return sWhere;
		}

		private void dlgReportLöschen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case UMSG_Create:
					e.Handled = true;
					CenterWindow();
					Sal.WaitCursor(false);
					// Passes the message on to the base dialog class after centring, so that
					// class's own create handling still runs.
					Sal.SendClassMessage(UMSG_Create, Sys.wParam, Sys.lParam);
					break;
			}
		}

		private void lbReports_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					e.Handled = true;
					lbReports.ListClear();
					if (Basis.Var.Statics.ghSqlGlobal.PrepareAndExecute("SELECT si_report_refid, c_name FROM fibu_report\r\n" + Bedingung() + "\r\nORDER BY c_name\r\nINTO :nReport, :sName"))
					{
						// Each fetched row fills nReport and sName, the fields bound by INTO, and
						// becomes an entry that shows the name and carries the ID as its value.
						while (Basis.Var.Statics.ghSqlGlobal.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
							lbReports.AddValue(sName, false, nReport);
					}
					break;
			}
		}

		private SalBoolean Löschen()
		{
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return false;
			// The statement is prepared once, and each Execute reads the current nReport through
			// the :nReport bind. The loop stops at the first delete that fails.
			SalBoolean bOk = hSql.Prepare("DELETE FROM fibu_report\r\n" + Bedingung() + "\r\nAND si_report_refid = :nReport");
			for (SalNumber i = 0; bOk && i < lbReports.ListQueryCount(); i++)
			{
				if (lbReports.ListQueryState(i))
				{
					nReport = lbReports.ListGetValue(i);
					bOk = hSql.Execute();
				}
			}
			// Commits only if every delete succeeded; otherwise it rolls back, so no report is
			// removed. The connection is closed either way.
			bOk = bOk && Basis.Int.GlobalSqlCommit(hSql);
			if (!bOk)
				Basis.Int.GlobalSqlRollback(hSql);
			hSql.Disconnect();
			return bOk;
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					// If nothing is marked, a message appears and the dialog stays open.
					if (!lbReports.ListQueryMultiCount())
					{
						e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte markieren Sie die Reports, die gelöscht werden sollen."));
						return;
					}
					// If the user declines the question, the dialog stays open with no message.
					if (!Basis.Int.GlobalFrage(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Sollen die ##1 markierten Reports gelöscht werden?"), lbReports.ListQueryMultiCount().ToString(0))))
						return;
					if (!Löschen())
					{
						e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Reports können nicht gelöscht werden."));
						return;
					}
					EndDialog(1);
					e.Return = 1;
					break;
			}
		}

		private void InitializeComponent()
		{
			lbReports = new clsGlobalRadioListBox();
			frame1.SuspendLayout();
			SuspendLayout();
			frame1.Controls.Add(lbReports);
			frame1.Size = new System.Drawing.Size(400, 205);
			dfsAktion.Text = Basis.Int.NLSTranslate("Bitte markieren Sie die Reports, die gelöscht werden sollen.");
			lbReports.Name = "lbReports";
			lbReports.Location = new System.Drawing.Point(10, 45);
			lbReports.Size = new System.Drawing.Size(380, 150);
			lbReports.IntegralHeight = false;
			lbReports.WindowActions += lbReports_WindowActions;
			pbOk.Text = Basis.Int.NLSTranslate("&löschen");
			pbOk.WindowActions += pbOk_WindowActions;
			Name = "dlgReportLöschen";
			Text = Basis.Int.NLSTranslate("Benutzerdefinierte Reports löschen");
			WindowActions += dlgReportLöschen_WindowActions;
			frame1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>
	/// "Benutzerdefinierte Reports löschen": lists the user-defined reports of the firm (fibu_report, those of the user
	/// unless the user sees all reports), deletes the ones checked after a question. The dialog returns TRUE when reports
	/// were deleted (the MDI window then reads its list of reports again).
	/// </summary>
	public class dlgReportLöschen : Basis.clsGlobalDialog
	{
		public CheckedListBox lbReports;
		private readonly List<SalNumber> reports = new List<SalNumber>();

		private sealed class Locals
		{
			public SalNumber nReport = 0;
			public SalString sName = "";
		}

		public dlgReportLöschen()
		{
			lbReports = new CheckedListBox { Name = "lbReports", Location = new Point(10, 45), Size = new Size(380, 150), CheckOnClick = true, IntegralHeight = false };
			frame1.Controls.Add(lbReports);
			frame1.Size = new Size(400, 205);
			dfsAktion.Text = Basis.Int.NLSTranslate("Bitte markieren Sie die Reports, die gelöscht werden sollen.");
			pbOk.Text = Basis.Int.NLSTranslate("&löschen");
			pbEsc.SetCancelState(true);
			Name = "dlgReportLöschen";
			Text = Basis.Int.NLSTranslate("Benutzerdefinierte Reports löschen");
			WindowActions += dlgReportLöschen_WindowActions;
			pbOk.WindowActions += pbOk_WindowActions;
		}

		/// <summary>TRUE (1) when reports were deleted.</summary>
		public static SalNumber ModalDialog(Control owner)
		{
			return new dlgReportLöschen().ShowDialog(owner);
		}

		private static string BenutzerBedingung()
		{
			return (Basis.Var.Statics.gnCifRechte & 1) != 0 ? "" :
				"\r\nAND (c_benutzer = " + Basis.Int.SqlFormatNullString(Basis.Var.Statics.gsFibuBenutzer) + " OR c_benutzer IS NULL)";
		}

		private void dlgReportLöschen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == 16393)
			{
				e.Handled = true;
				Füllen();
				Sal.WaitCursor(false);
				Sal.SendClassMessage(16393, e.WParam, e.LParam);
			}
		}

		/// <summary>Lists the reports.</summary>
		public SalBoolean Füllen()
		{
			lbReports.Items.Clear();
			reports.Clear();
			Locals l = new Locals();
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return false;
			try
			{
				using (new SqlContext(l))
				{
					if (!hSql.PrepareAndExecute("SELECT si_report_refid, c_name FROM fibu_report\r\nWHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID
						+ "\r\nAND si_modulid = " + Basis.Var.Statics.PRODUKT_Modul.ToString(0) + BenutzerBedingung() + "\r\nORDER BY c_name\r\nINTO :nReport, :sName"))
						return false;
					SalNumber fetch = 0;
					while (hSql.FetchNext(ref fetch))
					{
						reports.Add(l.nReport);
						lbReports.Items.Add((string)l.sName);
					}
				}
			}
			finally
			{
				hSql.Disconnect();
			}
			return true;
		}

		/// <summary>Checks or unchecks report <paramref name="sName"/>; FALSE when the list does not hold it.</summary>
		public SalBoolean Markieren(SalString sName, SalBoolean bMarkiert)
		{
			int i = lbReports.Items.IndexOf((string)sName);
			if (i < 0)
				return false;
			lbReports.SetItemChecked(i, bMarkiert);
			return true;
		}

		/// <summary>Deletes the checked reports; FALSE on an error (nothing deleted).</summary>
		public SalBoolean Löschen()
		{
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return false;
			try
			{
				foreach (int i in lbReports.CheckedIndices)
				{
					if (!hSql.PrepareAndExecute("DELETE FROM fibu_report WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID
						+ " AND si_modulid = " + Basis.Var.Statics.PRODUKT_Modul.ToString(0) + " AND si_report_refid = " + reports[i].ToString(0)))
					{
						Basis.Int.GlobalSqlRollback(hSql);
						return false;
					}
				}
				return Basis.Int.GlobalSqlCommit(hSql);
			}
			finally
			{
				hSql.Disconnect();
			}
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			int anzahl = lbReports.CheckedIndices.Count;
			if (anzahl == 0)
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte markieren Sie die Reports, die gelöscht werden sollen."));
				return;
			}
			if (!Basis.Int.GlobalFrage(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Sollen die ##1 markierten Reports gelöscht werden?"), anzahl.ToString())))
				return;
			if (!Löschen())
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Reports können nicht gelöscht werden."));
				return;
			}
			EndDialog(1);
			e.Return = 1;
		}
	}
}

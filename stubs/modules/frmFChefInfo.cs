// Stellvertreter für das Report-Fenster frmFChefInfo (benutzerdefinierter Report, dessen Code fehlt): Name und
// Beschreibung eines Reports aus fibu_report, speichern; dem Besitzer PM_Hallo (TRUE: Report gefunden)
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Chefinfo
{
	public class frmFChefInfo : SalForm
	{
		private const int PM_Hallo = 16686;

		public SalNumber nReport = 0;
		public SalNumber inAufbauFirma = 0;
		public SalDataField dfnAufbau;
		public SalDataField dfsName;
		public SalDataField dfsBeschreibung;
		public Basis.clsGlobalPushbutton pbOk;
		public Basis.clsGlobalPbFrmEsc pbEsc;
		private readonly Control besitzer;

		private sealed class Locals
		{
			public SalString sName = "";
			public SalString sBeschreibung = "";
			public SalNumber nAufbau = SalNumber.Null;
			public SalNumber nReport = 0;
		}

		public frmFChefInfo(Control owner, SalNumber pReport, SalNumber pKopfNorm)
		{
			App.Statics.frmFChefInfo = this;
			besitzer = owner;
			nReport = pReport.IsNull ? (SalNumber)0 : pReport;
			inAufbauFirma = Basis.Var.Statics.gnFirmRefID;
			TableLayoutPanel felder = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Padding = new Padding(8) };
			felder.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
			felder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			dfsName = new SalDataField { Name = "dfsName", MaxLength = 40, Dock = DockStyle.Fill };
			dfsBeschreibung = new SalDataField { Name = "dfsBeschreibung", MaxLength = 254, Dock = DockStyle.Fill };
			dfnAufbau = new SalDataField { Name = "dfnAufbau", DataType = DataType.Number, ReadOnly = true, Dock = DockStyle.Fill };
			Zeile(felder, "Name:", dfsName);
			Zeile(felder, "Beschreibung:", dfsBeschreibung);
			Zeile(felder, "Aufbau:", dfnAufbau);
			FlowLayoutPanel leiste = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			pbEsc = new Basis.clsGlobalPbFrmEsc { Name = "pbEsc", Size = new Size(85, 25) };
			pbOk = new Basis.clsGlobalPushbutton { Name = "pbOk", Size = new Size(85, 25), Text = Basis.Int.NLSTranslate("&speichern") };
			leiste.Controls.Add(pbEsc);
			leiste.Controls.Add(pbOk);
			Controls.Add(felder);
			Controls.Add(leiste);
			Name = "frmFChefInfo";
			Size = new Size(480, 200);
			WindowActions += frmFChefInfo_WindowActions;
			pbOk.WindowActions += pbOk_WindowActions;
		}

		private static void Zeile(TableLayoutPanel felder, string text, Control feld)
		{
			felder.Controls.Add(new Label { Text = Basis.Int.NLSTranslate(text), AutoSize = true, Anchor = AnchorStyles.Left });
			felder.Controls.Add(feld);
		}

		public static frmFChefInfo CreateWindow(Control owner, SalNumber pReport, SalNumber pKopfNorm)
		{
			frmFChefInfo w = new frmFChefInfo(owner, pReport, pKopfNorm);
			w.Show(owner);
			return w;
		}

		// ohne Report-Spalten gibt es keinen Drilldown
		public SalBoolean InitDrilldownPeriodeFromSpalte(SalNumber nSpalte)
		{
			return false;
		}

		public SalBoolean Laden()
		{
			Locals l = new Locals();
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return false;
			try
			{
				using (new SqlContext(l))
				{
					SalNumber fetch = 0;
					if (!hSql.PrepareAndExecute("SELECT c_name, c_beschreibung, i_auswert_refid FROM fibu_report WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID
						+ " AND si_modulid = " + Basis.Var.Statics.PRODUKT_Modul.ToString(0) + " AND si_report_refid = " + nReport.ToString(0)
						+ "\r\nINTO :sName, :sBeschreibung, :nAufbau") || !hSql.FetchNext(ref fetch))
						return false;
				}
			}
			finally
			{
				hSql.Disconnect();
			}
			dfsName.Text = l.sName;
			dfsBeschreibung.Text = l.sBeschreibung;
			dfnAufbau.Number = l.nAufbau;
			Text = Basis.Int.NLSTranslate("Report") + " " + nReport.ToString(0) + " " + l.sName;
			return true;
		}

		public SalBoolean Speichern()
		{
			Locals l = new Locals { sName = ((string)dfsName.Text).Trim(), sBeschreibung = dfsBeschreibung.Text };
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return false;
			try
			{
				using (new SqlContext(l))
				{
					bool ok;
					if (nReport == 0)
					{
						SalNumber fetch = 0;
						ok = hSql.PrepareAndExecute("SELECT COALESCE(MAX(si_report_refid), 0) + 1 FROM fibu_report WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID
							+ "\r\nINTO :nReport") && hSql.FetchNext(ref fetch)
							&& hSql.PrepareAndExecute("INSERT INTO fibu_report (i_firm_refid, si_report_refid, si_modulid, c_name, c_beschreibung, c_benutzer) VALUES ("
								+ Basis.Var.Statics.gsFirmRefID + ", :nReport, " + Basis.Var.Statics.PRODUKT_Modul.ToString(0) + ", :sName, :sBeschreibung, "
								+ Basis.Int.SqlFormatNullString(Basis.Var.Statics.gsFibuBenutzer) + ")");
					}
					else
					{
						l.nReport = nReport;
						ok = hSql.PrepareAndExecute("UPDATE fibu_report SET c_name = :sName, c_beschreibung = :sBeschreibung WHERE i_firm_refid = "
							+ Basis.Var.Statics.gsFirmRefID + " AND si_modulid = " + Basis.Var.Statics.PRODUKT_Modul.ToString(0) + " AND si_report_refid = :nReport");
					}
					if (!ok || !Basis.Int.GlobalSqlCommit(hSql))
					{
						Basis.Int.GlobalSqlRollback(hSql);
						return false;
					}
				}
			}
			finally
			{
				hSql.Disconnect();
			}
			nReport = l.nReport;
			Text = Basis.Int.NLSTranslate("Report") + " " + nReport.ToString(0) + " " + l.sName;
			General.clsMDIHera mdi = Sys.hWndMDI.Window as General.clsMDIHera;
			if (mdi != null)
				mdi.RefreshEigeneReports();
			return true;
		}

		private void frmFChefInfo_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_CreateComplete)
			{
				e.Handled = true;
				bool gefunden = true;
				if (nReport == 0)
					Text = Basis.Int.NLSTranslate("Neuer Report");
				else
					gefunden = Laden();
				Sal.WaitCursor(false);
				if (!gefunden)
					Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Der Report ##1 ist nicht vorhanden."), nReport.ToString(0)));
				// der Besitzer (z. B. die Report-Automatik) erfährt, ob der Report geöffnet werden konnte
				if (besitzer != null && !(besitzer is Form f && f.IsMdiContainer))
					SalMessaging.Post(besitzer, PM_Hallo, gefunden ? 1 : 0, nReport);
				if (!gefunden)
					Close();
			}
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				if (((string)dfsName.Text).Trim().Length == 0)
				{
					dfsName.SetFocus();
					e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie die Bezeichnung ein."));
					return;
				}
				e.Return = Speichern();
				if (!e.Return)
					Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Der Report kann nicht gespeichert werden."));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (App.Statics.frmFChefInfo == this)
				App.Statics.frmFChefInfo = null;
			base.Dispose(disposing);
		}
	}
}

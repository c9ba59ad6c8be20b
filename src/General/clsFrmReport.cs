using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using BasisInt = Pelsaria.PelsaLin.Basis.Int;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Selection form of a report (frmReportSelektion and its kind): period from / to with F10, Auswertungskreis, output
	/// kind and report file, OK and Esc. The settings of the last use (kind of period, sort order, output) are kept per
	/// report in the profile ("Chefinfo", Statics.sIniEintrag) and read when the form is made.
	/// <para>
	/// OK (its class SAM_Click) starts the check: Statics.bAllesOk is set, the form asks itself PM_AnKrCif 1024 (the
	/// subclass resets its parameters) and takes the output kind; the subclass then sends its fields PM_Validate, which
	/// clear bAllesOk on an error. When the form is destroyed after a good OK (SetRepInit), the report that opened it
	/// (i_hWndAufrufer) gets PM_Hallo(TRUE, group) and the selection in Var.Statics.g_ReportSelektion; otherwise PM_Hallo(FALSE).
	/// </para>
	/// </summary>
	public class clsFrmReport : Basis.clsGlobalForm
	{
		private const int UMSG_Create = 16393;
		private const int UMSG_Destroy = 16394;
		private const int PM_Hallo = 16686;
		private const int PM_F2 = 16690;
		/// <summary>Shows / hides the label of a period field.</summary>
		public const int PM_ShowLabel = 16727;
		public const int PM_HideLabel = 16728;
		/// <summary>PM_AnKrCif wParam to the form itself: reset the selection's parameters before the fields validate.</summary>
		public const int ANKR_InitParameter = 1024;

		/// <summary>Settings shared by the selection forms (one is open at a time).</summary>
		public static class Statics
		{
			/// <summary>Kind of period: 64 "per" (a month's end), 3 periods from / to.</summary>
			public static SalNumber nZeitraumArt = 64;
			/// <summary>Kind of period kept in the profile (0 when the report has no settings yet).</summary>
			public static SalNumber nStatus = 0;
			/// <summary>Cleared by a field whose PM_Validate fails.</summary>
			public static SalNumber bAllesOk = 0;
			/// <summary>Flags of the output the fields set (16 with depreciation).</summary>
			public static SalNumber nAusgabe = 0;
			/// <summary>Sort order: 4 by number, 16 by name.</summary>
			public static SalNumber nGruppe = 4;
			/// <summary>Name of the report (archive keyword TX).</summary>
			public static SalString sReport = "";
			/// <summary>Profile entry of the report's settings.</summary>
			public static SalString sIniEintrag = "";
			/// <summary>The document archive.</summary>
			public static fcGlobal_DMSArchiv Archiv = new fcGlobal_DMSArchiv();
			/// <summary>Output kind kept in the profile.</summary>
			public static SalNumber nAusgabeArt = cbcGlobal_Ausgabe.AUSGABE_Bildschirm;
		}

		#region fields
		/// <summary>The report that opened the form (gets PM_Hallo when it closes).</summary>
		public SalWindowHandle i_hWndAufrufer = SalWindowHandle.Null;
		/// <summary>The report file (.mrt template) chosen.</summary>
		public SalString i_sAusgabedatei = "";
		/// <summary>The report is printed through the MRT engine.</summary>
		public SalBoolean i_bReportMRT = true;
		/// <summary>The output kind chosen (cbcGlobal_Ausgabe).</summary>
		public SalNumber i_nAusgabeart = cbcGlobal_Ausgabe.AUSGABE_Bildschirm;
		private bool bBestätigt;
		private bool bProfilGelesen;
		#endregion

		#region controls
		public Basis.clsGlobalFrame frame1;
		public Basis.clsGlobalGroup groupBox1;
		public Basis.clsGlobalGroup groupBox2;
		protected Basis.clsGlobalLabel label1;
		protected Basis.clsGlobalLabel label2;
		protected Basis.clsGlobalLabel label3;
		public Basis.clsGlobalPushbutton pbF1;
		public Basis.clsGlobalPushbutton F10_Zeitraum;
		public clsFi_dfdPeriode dfdPeriodeVon;
		public clsFi_dfdPeriode dfdPeriodeBis;
		public cbcFi_Auswertungskreis cmbRepKreis;
		public cbcGlobal_Ausgabe cmbAusgabe;
		public Basis.clsGlobalCombo cmbDatei;
		public Basis.clsGlobalPBFlatAuswahl pbRSDatei;
		public Basis.clsGlobalCheck cbVerdichten;
		public Basis.clsGlobalCheck cbInZweitwährung;
		public Basis.clsGlobalAnzString dfsMedium;
		public Basis.clsGlobalPushbutton pbOk;
		public Basis.clsGlobalPbFrmEsc pbEsc;
		#endregion

		public clsFrmReport()
		{
			InitializeComponent();
			ProfilLesen();
			WindowActions += clsFrmReport_WindowActions;
			pbOk.WindowActions += pbOk_WindowActions;
			pbF1.WindowActions += pbF1_WindowActions;
			cmbAusgabe.WindowActions += cmbAusgabe_WindowActions;
			cmbDatei.WindowActions += cmbDatei_WindowActions;
			pbRSDatei.WindowActions += pbRSDatei_WindowActions;
		}

		private void InitializeComponent()
		{
			frame1 = new Basis.clsGlobalFrame { Name = "frame1", Location = new Point(0, 0), Size = new Size(670, 159) };
			groupBox1 = new Basis.clsGlobalGroup { Name = "groupBox1", Location = new Point(454, 2), Size = new Size(209, 90), Text = BasisInt.NLSTranslate("Sortierung") };
			groupBox2 = new Basis.clsGlobalGroup { Name = "groupBox2", Location = new Point(454, 95), Size = new Size(209, 99), Text = BasisInt.NLSTranslate("Ausgabe") };
			label1 = new Basis.clsGlobalLabel { Name = "label1", Location = new Point(16, 27), Size = new Size(96, 14), Text = BasisInt.NLSTranslate("&Zeitraum:") };
			label2 = new Basis.clsGlobalLabel { Name = "label2", Location = new Point(267, 27), Size = new Size(27, 14), Text = BasisInt.NLSTranslate("bis:") };
			label3 = new Basis.clsGlobalLabel { Name = "label3", Location = new Point(15, 158), Size = new Size(100, 14), Text = BasisInt.NLSTranslate("Auswertungskreis:") };
			pbF1 = new Basis.clsGlobalPushbutton { Name = "pbF1", Location = new Point(421, 122), Size = new Size(26, 22), Text = "?", TabStop = false };
			F10_Zeitraum = new Basis.clsGlobalPushbutton { Name = "F10_Zeitraum", Location = new Point(421, 23), Size = new Size(30, 22), Text = "F10", TabStop = false };
			dfdPeriodeVon = new clsFi_dfdPeriode { Name = "dfdPeriodeVon", Location = new Point(116, 23), Size = new Size(126, 22), Label = label1 };
			dfdPeriodeBis = new clsFi_dfdPeriode { Name = "dfdPeriodeBis", Location = new Point(295, 23), Size = new Size(126, 22), Label = label2 };
			cmbRepKreis = new cbcFi_Auswertungskreis { Name = "cmbRepKreis", Location = new Point(116, 154), Size = new Size(305, 22) };
			cmbAusgabe = new cbcGlobal_Ausgabe { Name = "cmbAusgabe", Location = new Point(18, 23), Size = new Size(150, 22) };
			cmbDatei = new Basis.clsGlobalCombo { Name = "cmbDatei", Location = new Point(18, 59), Size = new Size(150, 22) };
			pbRSDatei = new Basis.clsGlobalPBFlatAuswahl { Name = "pbRSDatei", Location = new Point(169, 59), Size = new Size(23, 22), Text = "..." };
			cbVerdichten = new Basis.clsGlobalCheck { Name = "cbVerdichten", Location = new Point(18, 80), Size = new Size(150, 18), Text = BasisInt.NLSTranslate("verdichten") };
			cbInZweitwährung = new Basis.clsGlobalCheck { Name = "cbInZweitwährung", Location = new Point(18, 80), Size = new Size(150, 18), Text = BasisInt.NLSTranslate("in Zweitwährung") };
			dfsMedium = new Basis.clsGlobalAnzString { Name = "dfsMedium", Location = new Point(15, 175), Size = new Size(400, 17) };
			pbOk = new Basis.clsGlobalPushbutton { Name = "pbOk", Location = new Point(490, 172), Size = new Size(80, 25), Text = BasisInt.NLSTranslate("&OK") };
			pbEsc = new Basis.clsGlobalPbFrmEsc { Name = "pbEsc", Location = new Point(576, 172), Size = new Size(80, 25) };
			pbEsc.SetCancelState(true);

			frame1.SuspendLayout();
			ClientArea.SuspendLayout();
			groupBox2.Controls.Add(cmbAusgabe);
			groupBox2.Controls.Add(cmbDatei);
			groupBox2.Controls.Add(pbRSDatei);
			groupBox2.Controls.Add(cbVerdichten);
			groupBox2.Controls.Add(cbInZweitwährung);
			frame1.Controls.Add(label1);
			frame1.Controls.Add(dfdPeriodeVon);
			frame1.Controls.Add(label2);
			frame1.Controls.Add(dfdPeriodeBis);
			frame1.Controls.Add(F10_Zeitraum);
			frame1.Controls.Add(pbF1);
			frame1.Controls.Add(label3);
			frame1.Controls.Add(cmbRepKreis);
			frame1.Controls.Add(groupBox1);
			frame1.Controls.Add(groupBox2);
			ClientArea.Controls.Add(frame1);
			ClientArea.Controls.Add(dfsMedium);
			ClientArea.Controls.Add(pbOk);
			ClientArea.Controls.Add(pbEsc);
			ClientArea.Size = new Size(670, 205);
			ToolBar.Create = false;
			StatusBar.Create = false;
			AcceptButton = pbOk;
			CancelButton = pbEsc;
			MaximizeBox = false;
			Text = BasisInt.NLSTranslate("Auswahl");
			frame1.ResumeLayout(false);
			ClientArea.ResumeLayout(false);
		}

		#region profile
		/// <summary>Reads the report's settings of the last use (before the fields are made, so that their SAM_Create sees them).</summary>
		private void ProfilLesen()
		{
			SalNumber zeitraum = 0, gruppe = 0, ausgabe = 0;
			bProfilGelesen = !Statics.sIniEintrag.IsNull
				&& BasisInt.ProfileRead3Numbers("Chefinfo", Statics.sIniEintrag, ref zeitraum, ref gruppe, ref ausgabe)
				&& (zeitraum == 3 || zeitraum == 64);
			if (bProfilGelesen)
			{
				Statics.nStatus = zeitraum;
				Statics.nZeitraumArt = zeitraum;
				Statics.nGruppe = gruppe == 16 ? (SalNumber)16 : (SalNumber)4;
				Statics.nAusgabe = ausgabe & 48;
				Statics.nAusgabeArt = ausgabe & 15;
			}
			else
			{
				Statics.nStatus = 0;
				Statics.nZeitraumArt = 64;
				Statics.nGruppe = 4;
				Statics.nAusgabe = 0;
				Statics.nAusgabeArt = cbcGlobal_Ausgabe.AUSGABE_Bildschirm;
			}
		}

		/// <summary>Puts the settings of the last use into the fields (output kind, report file); call when the form is shown.</summary>
		public SalNumber GetRepInit()
		{
			if (Statics.nAusgabeArt > 0)
				cmbAusgabe.SetSelectedValue(Statics.nAusgabeArt);
			i_nAusgabeart = cmbAusgabe.GetSelectedValue();
			DateienFüllen();
			return 1;
		}

		/// <summary>The selection is confirmed: when the form closes, the report runs with it.</summary>
		public SalNumber SetRepInit()
		{
			bBestätigt = true;
			Statics.nStatus = Statics.nZeitraumArt;
			Statics.nAusgabeArt = i_nAusgabeart;
			return 1;
		}
		#endregion

		#region report files
		/// <summary>The report files of the firm's directory that belong to the report (its name, or its name with a suffix).</summary>
		private void DateienFüllen()
		{
			cmbDatei.Items.Clear();
			string datei = i_sAusgabedatei;
			if (datei.Length == 0)
				return;
			string stamm = Path.GetFileNameWithoutExtension(datei);
			string endung = Path.GetExtension(datei);
			cmbDatei.Items.Add(Path.GetFileName(datei));
			string verzeichnis = BasisVar.gsFirmaVerzeichnis;
			if (verzeichnis.Length > 0 && Directory.Exists(verzeichnis))
			{
				foreach (string f in Directory.GetFiles(verzeichnis, stamm + "*" + endung))
				{
					string name = Path.GetFileName(f);
					if (!cmbDatei.Items.Contains(name))
						cmbDatei.Items.Add(name);
				}
			}
			cmbDatei.SelectedIndex = 0;
			dfsMedium.Text = Path.Combine(verzeichnis, Path.GetFileName(datei));
			i_bReportMRT = string.Equals(endung, ".mrt", StringComparison.OrdinalIgnoreCase);
		}

		private void cmbDatei_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				if (cmbDatei.SelectedIndex >= 0)
				{
					i_sAusgabedatei = cmbDatei.Items[cmbDatei.SelectedIndex].ToString();
					dfsMedium.Text = Path.Combine(BasisVar.gsFirmaVerzeichnis, i_sAusgabedatei);
				}
			}
		}

		private void pbRSDatei_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				using (OpenFileDialog d = new OpenFileDialog())
				{
					d.Filter = BasisInt.NLSTranslate("Reports") + " (*.mrt)|*.mrt";
					if (((string)BasisVar.gsFirmaVerzeichnis).Length > 0)
						d.InitialDirectory = BasisVar.gsFirmaVerzeichnis;
					if (d.ShowDialog(this) == DialogResult.OK)
					{
						i_sAusgabedatei = Path.GetFileName(d.FileName);
						if (!cmbDatei.Items.Contains((string)i_sAusgabedatei))
							cmbDatei.Items.Add((string)i_sAusgabedatei);
						cmbDatei.SelectedItem = (string)i_sAusgabedatei;
						dfsMedium.Text = d.FileName;
					}
				}
			}
		}
		#endregion

		#region layout
		protected override void OnLoad(EventArgs e)
		{
			Unterbringen();
			base.OnLoad(e);
		}

		/// <summary>Makes the frame as high as its items need and moves what lies below it down by as much.</summary>
		private void Unterbringen()
		{
			int boden = 0;
			foreach (Control c in frame1.Controls)
			{
				if (c.Visible || c is clsFi_dfdPeriode)
					boden = Math.Max(boden, c.Bottom);
			}
			int mehr = boden + 6 - frame1.Height;
			if (mehr <= 0)
				return;
			int alterBoden = frame1.Bottom;
			frame1.Height += mehr;
			foreach (Control c in ClientArea.Controls)
			{
				if (c != frame1 && c.Top >= alterBoden - 30)
					c.Top += mehr;
			}
			ClientArea.Height += mehr;
			ClientSize = new Size(ClientSize.Width, ClientSize.Height + mehr);
			MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height == 0 ? 0 : MinimumSize.Height + mehr);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			if (e.KeyCode == Keys.F10)
			{
				e.Handled = true;
				SalMessaging.Send(F10_Zeitraum, Sys.SAM_Click, 0, 0);
			}
			else if (e.KeyCode == Keys.F2 && ActiveControl is ISalWindow)
			{
				e.Handled = true;
				SalMessaging.Send(AktivesFeld(), PM_F2, 0, 0);
			}
			else if (e.KeyCode == Keys.F1)
			{
				e.Handled = true;
				SalMessaging.Send(this, Sys.SAM_Help, 0, 0);
			}
		}

		private Control AktivesFeld()
		{
			Control c = ActiveControl;
			while (c is ContainerControl cc && cc.ActiveControl != null)
				c = cc.ActiveControl;
			return c;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			// one selection form is open at a time: gone, the MDI may open the next one
			if (disposing)
				Var.Statics.gbReport_ZeigeSelektion = false;
			base.Dispose(disposing);
		}

		#region message actions
		private void clsFrmReport_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case UMSG_Create:
					e.Handled = true;
					Var.Statics.gbReport_ZeigeSelektion = true;
					if (!Statics.sReport.IsNull)
						Text = BasisInt.NLSTranslate("Auswahl") + " " + Statics.sReport;
					cmbAusgabe.SetSelectedValue(Statics.nAusgabeArt);
					e.Return = bProfilGelesen;
					break;
				case UMSG_Destroy:
					e.Handled = true;
					Var.Statics.gbReport_ZeigeSelektion = false;
					if (!i_hWndAufrufer.IsNull)
					{
						SalWindowHandle aufrufer = i_hWndAufrufer;
						i_hWndAufrufer = SalWindowHandle.Null;
						aufrufer.SendMessage(PM_Hallo, bBestätigt ? 1 : 0, bBestätigt ? Statics.nGruppe : (SalNumber)0);
					}
					break;
			}
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				Statics.bAllesOk = 1;
				Statics.nAusgabe = 0;
				SendMessage(clsPbRS.PM_AnKrCif, ANKR_InitParameter, 0);
				i_nAusgabeart = cmbAusgabe.GetSelectedValue();
				e.Return = true;
			}
		}

		private void cmbAusgabe_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				i_nAusgabeart = cmbAusgabe.GetSelectedValue();
			}
		}

		private void pbF1_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				SendMessage(Sys.SAM_Help, 0, 0);
			}
		}
		#endregion
	}
}

/*
 * Builds the selection dialog in code, then loads the stored settings into clsFrmReport.Statics
 * before the fields are created. GetRepInit applies them to the output combo and fills the file
 * list; SetRepInit, called after OK, writes the chosen values back. UMSG_Destroy then reports to
 * the caller. On load the frame grows to fit its lowest field, and F1, F2 and F10 are mapped to
 * messages.
 */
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
	// Auswahlmaske eines Reports (frmReportSelektion). Die Einstellungen der letzten Nutzung stehen je Report im Profil
	// ("Chefinfo", Statics.sIniEintrag). Nach OK mit SetRepInit bekommt der Report beim Schließen PM_Hallo(TRUE, Gruppe)
	// und die Auswahl in Var.Statics.g_ReportSelektion, sonst PM_Hallo(FALSE).
	public class clsFrmReport : Basis.clsGlobalForm
	{
		/// <summary>
		/// The message numbers here are private to the dialog; only PM_ShowLabel and PM_HideLabel
		/// are public so the period fields can answer them.
		/// </summary>
		private const int UMSG_Create = 16393;
		private const int UMSG_Destroy = 16394;
		private const int PM_Hallo = 16686;
		private const int PM_F2 = 16690;
		public const int PM_ShowLabel = 16727;
		public const int PM_HideLabel = 16728;
		// PM_AnKrCif an die Maske selbst: die Unterklasse setzt ihre Parameter zurück
		public const int ANKR_InitParameter = 1024;

		// gemeinsam für die Auswahlmasken (es ist immer nur eine offen)
		public static class Statics
		{
			// 64 "per" (Monatsende), 3 Perioden von / bis
			public static SalNumber nZeitraumArt = 64;
			public static SalNumber nStatus = 0;
			// ein Feld, dessen PM_Validate scheitert, löscht es
			public static SalNumber bAllesOk = 0;
			/// <summary>
			/// Output flags taken from bits 16 and 32 of the stored output value; OK resets them to
			/// 0.
			/// </summary>
			public static SalNumber nAusgabe = 0;
			// Sortierung: 4 nach Nummer, 16 nach Name
			public static SalNumber nGruppe = 4;
			public static SalString sReport = "";
			public static SalString sIniEintrag = "";
			public static fcGlobal_DMSArchiv Archiv = new fcGlobal_DMSArchiv();
			/// <summary>
			/// Output type from the low four bits of the stored output value, or the screen default
			/// when no profile was read.
			/// </summary>
			public static SalNumber nAusgabeArt = cbcGlobal_Ausgabe.AUSGABE_Bildschirm;
		}

		#region fields
		/// <summary>
		/// Window that receives PM_Hallo on UMSG_Destroy; it is cleared before sending, so the
		/// caller is told at most once.
		/// </summary>
		public SalWindowHandle i_hWndAufrufer = SalWindowHandle.Null;
		/// <summary>
		/// Holds only a file name without directory; the directory comes from gsFirmaVerzeichnis
		/// whenever a path is shown.
		/// </summary>
		public SalString i_sAusgabedatei = "";
		public SalBoolean i_bReportMRT = true;
		public SalNumber i_nAusgabeart = cbcGlobal_Ausgabe.AUSGABE_Bildschirm;
		/// <summary>
		/// Set only by SetRepInit; it decides whether PM_Hallo reports TRUE with the group or FALSE
		/// with 0.
		/// </summary>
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
			// Runs after InitializeComponent, so the controls exist, and fills Statics before the
			// dialog's own handlers are attached.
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
		// vor den Feldern, damit ihr SAM_Create die Einstellungen sieht
		private void ProfilLesen()
		{
			SalNumber zeitraum = 0, gruppe = 0, ausgabe = 0;
			// A stored entry is accepted only if the entry name is set, the three numbers could be
			// read and the period kind is 3 or 64; anything else restores all defaults.
			bProfilGelesen = !Statics.sIniEintrag.IsNull
				&& BasisInt.ProfileRead3Numbers("Chefinfo", Statics.sIniEintrag, ref zeitraum, ref gruppe, ref ausgabe)
				&& (zeitraum == 3 || zeitraum == 64);
			if (bProfilGelesen)
			{
				Statics.nStatus = zeitraum;
				Statics.nZeitraumArt = zeitraum;
				// Any group other than 16 becomes 4, e.g. a stored 8 gives 4.
				Statics.nGruppe = gruppe == 16 ? (SalNumber)16 : (SalNumber)4;
				// The stored output value packs two parts: 35 gives nAusgabe 35 & 48 = 32 and
				// nAusgabeArt 35 & 15 = 3.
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

		public SalNumber GetRepInit()
		{
			// A type of 0 leaves the combo's current choice; either way i_nAusgabeart is read back
			// from the combo.
			if (Statics.nAusgabeArt > 0)
				cmbAusgabe.SetSelectedValue(Statics.nAusgabeArt);
			i_nAusgabeart = cmbAusgabe.GetSelectedValue();
			DateienFüllen();
			return 1;
		}

		public SalNumber SetRepInit()
		{
			bBestätigt = true;
			// The period kind becomes the status only here, so a cancelled dialog leaves the
			// status as read from the profile.
			Statics.nStatus = Statics.nZeitraumArt;
			Statics.nAusgabeArt = i_nAusgabeart;
			return 1;
		}
		#endregion

		#region report files
		private void DateienFüllen()
		{
			// With no report file the list stays empty, and dfsMedium and i_bReportMRT keep their
			// previous values.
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
				// Variants of the same report are found by stem: "Bilanz.mrt" searches
				// "Bilanz*.mrt" in the company folder and also lists, say, "Bilanz2.mrt";
				// duplicates are skipped.
				foreach (string f in Directory.GetFiles(verzeichnis, stamm + "*" + endung))
				{
					string name = Path.GetFileName(f);
					if (!cmbDatei.Items.Contains(name))
						cmbDatei.Items.Add(name);
				}
			}
			// Index 0 is always the given file, because it is added before any search result.
			cmbDatei.SelectedIndex = 0;
			dfsMedium.Text = Path.Combine(verzeichnis, Path.GetFileName(datei));
			// Only the extension decides the flag, ignoring case, so "BILANZ.MRT" also counts.
			i_bReportMRT = string.Equals(endung, ".mrt", StringComparison.OrdinalIgnoreCase);
		}

		private void cmbDatei_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				if (cmbDatei.SelectedIndex >= 0)
				{
					// Stores just the listed name; dfsMedium shows it joined with the company
					// folder.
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
						// i_sAusgabedatei keeps only the chosen file's name, while dfsMedium shows
						// the full path the user picked.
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
			// The layout is adjusted before base.OnLoad runs, i.e. before the form is first shown.
			Unterbringen();
			base.OnLoad(e);
		}

		private void Unterbringen()
		{
			int boden = 0;
			foreach (Control c in frame1.Controls)
			{
				// Period fields count even when hidden, so the frame keeps room for both date
				// fields.
				if (c.Visible || c is clsFi_dfdPeriode)
					boden = Math.Max(boden, c.Bottom);
			}
			// Example: with the lowest counted control ending at 194 and a frame height of 159,
			// mehr = 194 + 6 - 159 = 41.
			int mehr = boden + 6 - frame1.Height;
			if (mehr <= 0)
				return;
			int alterBoden = frame1.Bottom;
			frame1.Height += mehr;
			foreach (Control c in ClientArea.Controls)
			{
				// With the old frame bottom at 159, every control starting at 129 or lower down,
				// such as dfsMedium at 175 and the buttons at 172, moves down by mehr.
				if (c != frame1 && c.Top >= alterBoden - 30)
					c.Top += mehr;
			}
			ClientArea.Height += mehr;
			ClientSize = new Size(ClientSize.Width, ClientSize.Height + mehr);
			// A minimum height of 0 means none is set and stays 0; any other value grows with the
			// content.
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
				// F10 acts like a click on F10_Zeitraum, even though that button is left out of
				// the tab order.
				SalMessaging.Send(F10_Zeitraum, Sys.SAM_Click, 0, 0);
			}
			else if (e.KeyCode == Keys.F2 && ActiveControl is ISalWindow)
			{
				e.Handled = true;
				// F2 goes to the innermost focused control, reached through nested containers, and
				// only when the directly active control is an ISalWindow.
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
			// es ist immer nur eine Auswahlmaske offen: ist sie weg, darf die MDI die nächste öffnen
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
					// Set while the dialog exists; UMSG_Destroy and Dispose both clear it again.
					Var.Statics.gbReport_ZeigeSelektion = true;
					if (!Statics.sReport.IsNull)
						Text = BasisInt.NLSTranslate("Auswahl") + " " + Statics.sReport;
					cmbAusgabe.SetSelectedValue(Statics.nAusgabeArt);
					// Tells the creator whether a stored profile was applied.
					e.Return = bProfilGelesen;
					break;
				case UMSG_Destroy:
					e.Handled = true;
					Var.Statics.gbReport_ZeigeSelektion = false;
					if (!i_hWndAufrufer.IsNull)
					{
						SalWindowHandle aufrufer = i_hWndAufrufer;
						i_hWndAufrufer = SalWindowHandle.Null;
						// Example: after OK with group 16 the caller gets PM_Hallo(1, 16); without
						// SetRepInit it gets PM_Hallo(0, 0).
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
				// Set to 1 before the fields are reset, so a field whose PM_Validate fails can
				// clear it again.
				Statics.bAllesOk = 1;
				Statics.nAusgabe = 0;
				// Sent to the dialog itself with ANKR_InitParameter in wParam, before the output
				// type is read from the combo.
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

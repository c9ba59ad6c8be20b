/*
 * Base form for table windows. It builds a toolbar with take-over and escape buttons, sort and
 * row-count fields and a caption label, plus a status bar. SAM_Create and SAM_Destroy are
 * forwarded to the window's own UMSG_Create and UMSG_Destroy steps, which restore and save the
 * window layout and columns when both profile keys are set. A caller handle received through
 * PM_SetzeAufrufer enables the take-over button. Its click acts like a double click on the focus
 * row's header, and F1 opens the configured help file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	// Tabellenfenster mit Werkzeugleiste und Statuszeile; Fenster- und Spaltenaufbau
	// liegen im Profil unter isIniSection/isIniEintrag
	public class clsGlobalTabelle : SalFormTableWindow
	{
		private const int UMSG_Create = 16393;
		private const int UMSG_Destroy = 16394;
		private const int PM_SetzeAufrufer = 16687;

		#region Einstellungen der Unterklasse
		public SalWindowHandle ihWndAufrufer = SalWindowHandle.Null;
		public SalString isIniSection = "";
		public SalString isIniEintrag = "";
		public SalString isHilfedatei = "";
		public SalNumber inHilfeNr = 0;
		#endregion

		#region Steuerelemente
		public clsGlobalToolBar ToolBar;
		public clsGlobalStatusBar StatusBar;
		public SalPicture picPelsaria;
		public SalPicture picSage;
		public clsGlobalLabel lblMaskenName;
		public clsGlobalPbFrmEsc pbEsc;
		public clsNormalizeWindow pbF12;
		public clsGlobalPushbutton pbExtra;
		public clsGlobalPBFlat pbÜbernahme;
		public clsGlobalAnzNumber dfnSortierung;
		public clsGlobalAnzString dfsSortierung;
		public clsGlobalAnzNumber dfnRowCount;
		#endregion

		private bool closingByUser;

		public clsGlobalTabelle()
		{
			InitializeComponent();
			WindowActions += clsGlobalTabelle_WindowActions;
			pbÜbernahme.WindowActions += pbÜbernahme_WindowActions;
		}

		public SalBoolean SetText(SalString sText)
		{
			Text = sText;
			return true;
		}

		public SalBoolean ResetTable()
		{
			return Reset();
		}

		// TRUE, solange der Benutzer (oder Close) das Fenster schließt; FALSE, wenn Code SAM_Close schickt
		protected bool ClosingByUser
		{
			get { return closingByUser; }
		}

		protected bool IniBekannt()
		{
			return ((string)isIniSection).Length > 0 && ((string)isIniEintrag).Length > 0;
		}

		private void clsGlobalTabelle_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					e.Handled = true;
					// Forwarding to UMSG_Create gives subclasses one message to extend:
					// clsGlobalTblVerwaltung does its own setup there and then passes the message
					// on with Sal.SendClassMessage.
					SendMessage(UMSG_Create, Sys.wParam, Sys.lParam);
					SendMessageToChildren(Int.PM_Mußfeld, 0, 0);
					break;
				case UMSG_Create:
					e.Handled = true;
					// A caption that is already set is kept; only an empty label takes the window
					// title.
					if (string.IsNullOrEmpty(lblMaskenName.Text))
					{
						lblMaskenName.Text = Text;
					}
					// IniBekannt needs both isIniSection and isIniEintrag to be non-empty; if
					// either is empty, nothing is read from or written to the profile.
					if (IniBekannt())
					{
						Int.ProfileRekonstruiereAussehenRS(isIniSection, isIniEintrag, this);
						Int.ProfileRekonstruiereSpalten(isIniSection, isIniEintrag, this);
					}
					break;
				case Sys.SAM_Destroy:
					e.Handled = true;
					SendMessage(UMSG_Destroy, Sys.wParam, Sys.lParam);
					break;
				case UMSG_Destroy:
					e.Handled = true;
					if (IniBekannt())
					{
						// The window state goes in as a number: 3 for maximized, 2 for minimized
						// and 1 otherwise.
						Int.ProfileSpeichereAussehen(isIniSection, isIniEintrag, this, WindowState == FormWindowState.Maximized ? 3 : WindowState == FormWindowState.Minimized ? 2 : 1);
						Int.ProfileSpeichereSpalten(isIniSection, isIniEintrag, this);
					}
					break;
				case PM_SetzeAufrufer:
					e.Handled = true;
					// lParam carries the caller's window handle; a null handle disables the
					// take-over button again.
					ihWndAufrufer = Sys.lParam.ToWindowHandle();
					pbÜbernahme.EnableWindow(!ihWndAufrufer.IsNull);
					Int.ZeigeFenster(this, SalWindowHandle.Null);
					break;
			}
		}

		// Übernehmen (auch pbÄndern der Pflegetabelle): die Fokuszeile, als wäre ihr Zeilenkopf doppelt geklickt
		protected void pbÜbernahme_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				e.Return = FokusZeileÜbernehmen();
			}
		}

		private SalNumber FokusZeileÜbernehmen()
		{
			SalNumber row = SalNumber.Null;
			SalWindowHandle col = SalWindowHandle.Null;
			// Without a focus cell the user gets a hint, and the click returns Int.MessageCancel's
			// result instead of the double-click result.
			if (!QueryFocusCell(ref row, ref col))
			{
				return Int.MessageCancel(Int.NLSTranslate("Bitte wählen Sie zuerst einen Eintrag aus."));
			}
			// die Zeile wird markiert wie beim Klick auf ihren Zeilenkopf
			SetFlagsAnyRows(Sys.ROW_Selected, false, Sys.ROW_Selected, 0);
			SetRowFlags(row, Sys.ROW_Selected, true);
			SetContextRow(row);
			// The row number goes in lParam, which is where the double-click handler of
			// clsGlobalTblVerwaltung reads it.
			return SendMessage(Sys.SAM_RowHeaderDoubleClick, 0, row);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The flag is set only while base.OnFormClosing runs, and the finally clears it even
			// if that call throws, so a SAM_Close sent later from code reads FALSE.
			closingByUser = true;
			try
			{
				base.OnFormClosing(e);
			}
			finally
			{
				closingByUser = false;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// F1 is acted on only when the base key handling has left the key unhandled.
			if (e.KeyCode == Keys.F1 && !e.Handled)
			{
				e.Handled = true;
				ZeigeHilfe();
			}
		}

		private void ZeigeHilfe()
		{
			string datei = isHilfedatei;
			if (datei.Length == 0 || !File.Exists(datei))
			{
				Int.MessageInfo(Int.NLSStrReplaceX(Int.NLSTranslate("Die Hilfedatei ##1 ist nicht vorhanden."), datei));
				return;
			}
			// A null or zero topic opens the help file at its start; any other number is passed as
			// a topic id string, so 120 becomes "120".
			if (inHilfeNr.IsNull || inHilfeNr == 0)
			{
				Help.ShowHelp(this, datei);
			}
			else
			{
				Help.ShowHelp(this, datei, HelpNavigator.TopicId, inHilfeNr.ToString(0).Value);
			}
		}

		/// <summary>
		/// The toolbar buttons take 36 by 33 slots, with pbÜbernahme at x = 111 and pbEsc at x =
		/// 183; pbÜbernahme starts disabled until a caller is set.
		/// </summary>
		private void InitializeComponent()
		{
			ToolBar = new clsGlobalToolBar();
			StatusBar = new clsGlobalStatusBar();
			picPelsaria = new SalPicture();
			picSage = new SalPicture();
			lblMaskenName = new clsGlobalLabel();
			pbEsc = new clsGlobalPbFrmEsc();
			pbF12 = new clsNormalizeWindow();
			pbExtra = new clsGlobalPushbutton();
			pbÜbernahme = new clsGlobalPBFlat();
			dfnSortierung = new clsGlobalAnzNumber();
			dfsSortierung = new clsGlobalAnzString();
			dfnRowCount = new clsGlobalAnzNumber();
			ToolBar.SuspendLayout();
			SuspendLayout();

			ToolBar.Name = "ToolBar";
			ToolBar.Size = new Size(384, 45);
			StatusBar.Name = "StatusBar";
			pbÜbernahme.Name = "pbÜbernahme";
			pbÜbernahme.Location = new Point(111, 7);
			pbÜbernahme.Size = new Size(36, 33);
			pbÜbernahme.Init(Int.NLSTranslate("Übernehmen"), Int.NLSTranslate("Den ausgewählten Eintrag übernehmen"));
			pbÜbernahme.Enabled = false;
			pbEsc.Name = "pbEsc";
			pbEsc.Location = new Point(183, 7);
			pbEsc.Size = new Size(36, 33);
			pbEsc.FlatStyle = FlatStyle.Flat;
			pbEsc.FlatAppearance.BorderSize = 0;
			pbEsc.Font = pbÜbernahme.Font;
			dfnSortierung.Name = "dfnSortierung";
			dfnSortierung.Visible = false;
			dfsSortierung.Name = "dfsSortierung";
			dfsSortierung.BorderStyle = BorderStyle.None;
			dfsSortierung.Location = new Point(300, 7);
			dfsSortierung.Size = new Size(153, 17);
			dfnRowCount.Name = "dfnRowCount";
			dfnRowCount.Format = "#,##0";
			dfnRowCount.TextAlign = HorizontalAlignment.Left;
			dfnRowCount.Location = new Point(300, 24);
			dfnRowCount.Size = new Size(153, 17);
			pbF12.Name = "pbF12";
			pbF12.Location = new Point(460, 7);
			pbF12.Size = new Size(70, 25);
			pbExtra.Name = "pbExtra";
			pbExtra.Visible = false;
			lblMaskenName.Name = "lblMaskenName";
			lblMaskenName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblMaskenName.TextAlign = ContentAlignment.MiddleRight;
			lblMaskenName.Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
			lblMaskenName.Location = new Point(234, 14);
			lblMaskenName.Size = new Size(146, 19);
			picPelsaria.Name = "picPelsaria";
			picPelsaria.Visible = false;
			picSage.Name = "picSage";
			picSage.Visible = false;
			ToolBar.Controls.Add(picPelsaria);
			ToolBar.Controls.Add(picSage);
			ToolBar.Controls.Add(lblMaskenName);
			ToolBar.Controls.Add(pbÜbernahme);
			ToolBar.Controls.Add(pbEsc);
			ToolBar.Controls.Add(dfnSortierung);
			ToolBar.Controls.Add(dfsSortierung);
			ToolBar.Controls.Add(dfnRowCount);
			ToolBar.Controls.Add(pbF12);
			ToolBar.Controls.Add(pbExtra);

			ClientSize = new Size(384, 382);
			Controls.Add(ToolBar);
			Controls.Add(StatusBar);
			ToolBar.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}

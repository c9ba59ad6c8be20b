/*
 * Builds the MDI frame of the Hera programs. The constructor creates the ribbon, the window tab
 * strip, a toolbar with four function buttons and the status bar, and fills the application menu.
 * OnLoad fixes the docking order, sizes the frame, gives unnamed ribbon entries captions from
 * CaptionFromName and hooks their clicks to RibbonItem_Click. A ribbon item whose Tag holds
 * ClickEventData, or a key found in MenuShortcuts, sends that message to this form. PM_Populate
 * messages arrive in clsMDIHera_OnPM_Populate, which passes them on to a function-key message or
 * starts a program found next to the executable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using Pelsaria.PelsaLin.General.Shortcuts;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// MDI-Rahmen der Hera-Programme: Ribbon, Fensterreiter, Funktionstasten, Statuszeile; Einträge ohne Text erhalten ihn aus ihrem Namen
	public class clsMDIHera : SalForm
	{
		/// <summary>
		/// Message carried by the user-report buttons that RefreshEigeneReports builds, and the
		/// only action clsMDIHera_WindowActions dispatches.
		/// </summary>
		private const int PM_Populate = 16585;
		/// <summary>
		/// Sent to the active child when the F12 button is clicked.
		/// </summary>
		private const int PM_F12 = 16701;

		#region Elemente des Rahmens

		public Panel ToolBar;

		public C1Ribbon RibbonBar;

		public clsMDIStatusBar StatusBar;

		public clsTabbedMdi TabbedMdi;

		public SalPushbutton pbF1;
		public SalPushbutton pbF10;
		public SalPushbutton pbEsc;
		public SalPushbutton pbF12;

		protected RibbonButton rbModulAbi;
		protected RibbonButton rbModulAnbu;
		protected RibbonButton rbModulChefinfo;
		protected RibbonButton rbModulFibu;
		protected RibbonButton rbModulKore;
		protected RibbonButton rbModulOPos;
		protected RibbonButton rbModulRebu;
		protected RibbonButton rbModulSQLDex;
		protected RibbonButton rbModulSQLGDPdU;
		protected RibbonButton rbDateiEditieren;
		protected RibbonButton rbRechner;
		protected RibbonButton rbZusatzprogramm1;
		protected RibbonButton rbZusatzprogramm2;
		protected RibbonButton rbZusatzprogramm3;
		protected RibbonButton rbUeberlappend;
		protected RibbonButton rbNebeneinander;
		protected RibbonButton rbSymboleAnordnen;
		protected RibbonButton rbMaximiertTabs;

		#endregion

		/// <summary>
		/// Set by InitRibbonBar so that OnLoad does not run it a second time when a subclass has
		/// already called it.
		/// </summary>
		private bool ribbonInitialized;
		/// <summary>
		/// Maps each module button to its executable path; the click handler looks the path up here
		/// when it is clicked.
		/// </summary>
		private readonly Dictionary<RibbonButton, string> modulePrograms = new Dictionary<RibbonButton, string>();

		public clsMDIHera()
		{
			IsMdiContainer = true;
			KeyPreview = true;
			Location = new Point(0, 0);

			// The ribbon stays in ISupportInitialize mode until its menu items are added and it
			// sits in Controls; EndInit follows those steps.
			RibbonBar = new C1Ribbon { Name = "RibbonBar" };
			((System.ComponentModel.ISupportInitialize)RibbonBar).BeginInit();
			TabbedMdi = new clsTabbedMdi(this) { Name = "TabbedMdi" };
			ToolBar = new Panel { Name = "ToolBar", Dock = DockStyle.Top, Height = 30 };
			StatusBar = new clsMDIStatusBar { Name = "StatusBar" };

			// The index sets the horizontal slot, so pbF12 (index 3) lands at x = 2 + 3 * 104 =
			// 314.
			pbF1 = NewFunctionButton("pbF1", "F1 Hilfe", 0);
			pbF10 = NewFunctionButton("pbF10", "F10 Zeitraum", 1);
			pbEsc = NewFunctionButton("pbEsc", "Esc Schließen", 2);
			pbF12 = NewFunctionButton("pbF12", "F12", 3);
			// Escape clicks pbEsc, which closes the active child.
			pbEsc.AcceleratorKey = Keys.Escape;
			pbF1.WindowActions += pbF1_WindowActions;
			pbF10.WindowActions += pbF10_WindowActions;
			pbEsc.WindowActions += pbEsc_WindowActions;
			pbF12.WindowActions += pbF12_WindowActions;

			rbModulAbi = NewMenuButton("rbModulAbi");
			rbModulAnbu = NewMenuButton("rbModulAnbu");
			rbModulChefinfo = NewMenuButton("rbModulChefinfo");
			rbModulFibu = NewMenuButton("rbModulFibu");
			rbModulKore = NewMenuButton("rbModulKore");
			rbModulOPos = NewMenuButton("rbModulOPos");
			rbModulRebu = NewMenuButton("rbModulRebu");
			rbModulSQLDex = NewMenuButton("rbModulSQLDex");
			rbModulSQLGDPdU = NewMenuButton("rbModulSQLGDPdU");
			rbDateiEditieren = NewMenuButton("rbDateiEditieren");
			rbRechner = NewMenuButton("rbRechner");
			rbZusatzprogramm1 = NewMenuButton("rbZusatzprogramm1");
			rbZusatzprogramm2 = NewMenuButton("rbZusatzprogramm2");
			rbZusatzprogramm3 = NewMenuButton("rbZusatzprogramm3");
			rbUeberlappend = NewMenuButton("rbUeberlappend");
			rbNebeneinander = NewMenuButton("rbNebeneinander");
			rbSymboleAnordnen = NewMenuButton("rbSymboleAnordnen");
			rbMaximiertTabs = NewMenuButton("rbMaximiertTabs");

			// die anderen Hera-Module und Zusatzprogramme sind eigene Programme: angeboten, wenn sie neben diesem liegen
			AddModule(rbModulAbi, "Abi");
			AddModule(rbModulAnbu, "Anbu");
			// Passing null hides the button and attaches no click handler.
			AddModule(rbModulChefinfo, null);
			AddModule(rbModulFibu, "Fibu");
			AddModule(rbModulKore, "Kore");
			AddModule(rbModulOPos, "OPos");
			AddModule(rbModulRebu, "Rebu");
			AddModule(rbModulSQLDex, "SQLDex");
			AddModule(rbModulSQLGDPdU, "SQLGDPdU");
			AddModule(rbZusatzprogramm1, "Zusatzprogramm1");
			AddModule(rbZusatzprogramm2, "Zusatzprogramm2");
			AddModule(rbZusatzprogramm3, "Zusatzprogramm3");
			rbDateiEditieren.Click += (s, e) => DateiEditieren();
			// Picks the calculator by platform: calc.exe on Windows NT, xcalc elsewhere.
			rbRechner.Click += (s, e) => StarteProgramm(Environment.OSVersion.Platform == PlatformID.Win32NT ? "calc.exe" : "xcalc", rbRechner.Text);
			rbUeberlappend.Click += (s, e) => LayoutMdi(MdiLayout.Cascade);
			rbNebeneinander.Click += (s, e) => LayoutMdi(MdiLayout.TileVertical);
			rbSymboleAnordnen.Click += (s, e) => LayoutMdi(MdiLayout.ArrangeIcons);
			rbMaximiertTabs.Click += (s, e) => TabbedMdi.MaximizeActive();

			// This list sets the menu order, which differs from the order in which the buttons are
			// created.
			RibbonBar.ApplicationMenu.Items.AddRange(new RibbonItem[] { rbModulFibu, rbModulOPos, rbModulAnbu, rbModulKore, rbModulRebu, rbModulChefinfo, rbModulAbi, rbModulSQLDex, rbModulSQLGDPdU, rbDateiEditieren, rbRechner, rbZusatzprogramm1, rbZusatzprogramm2, rbZusatzprogramm3, rbUeberlappend, rbNebeneinander, rbSymboleAnordnen, rbMaximiertTabs });

			// OnLoad reorders these children, so the order of these Add calls does not decide the
			// final docking.
			Controls.Add(ToolBar);
			Controls.Add(TabbedMdi);
			Controls.Add(StatusBar);
			Controls.Add(RibbonBar);
			((System.ComponentModel.ISupportInitialize)RibbonBar).EndInit();

			// All class messages of the frame go through this handler.
			WindowActions += clsMDIHera_WindowActions;
		}

		#region Eigenschaften

		/// <summary>
		/// Gives subclasses direct access to the application menu so they can add entries.
		/// </summary>
		public RibbonApplicationMenu RibbonApplicationMenu => RibbonBar.ApplicationMenu;

		/// <summary>
		/// When null, no shortcut keys are handled and F10 does nothing.
		/// </summary>
		public ChefinfoShortcuts MenuShortcuts { get; set; }

		#endregion

		#region Ribbon

		/// <summary>
		/// Fills empty captions in the ribbon tabs' groups and in every item, then hooks each
		/// item's Click. Removing the handler before adding it keeps a second call from attaching
		/// it twice.
		/// </summary>
		protected virtual void InitRibbonBar()
		{
			foreach (RibbonTab tab in RibbonBar.Tabs)
			{
				foreach (RibbonGroup group in tab.Groups)
				{
					if (group.Text.Length == 0)
					{
						group.Text = Basis.Int.NLSTranslate(CaptionFromName(group.Name));
					}
				}
			}
			foreach (RibbonItem item in RibbonBar.GetAllItems())
			{
				if (item.Text.Length == 0)
				{
					item.Text = Basis.Int.NLSTranslate(CaptionFromName(item.Name));
				}
				item.Click -= RibbonItem_Click;
				item.Click += RibbonItem_Click;
			}
			ribbonInitialized = true;
		}

		/// <summary>
		/// Assigns key tips only to the four window-layout buttons; subclasses can override this to
		/// add more.
		/// </summary>
		public virtual void SetKeyTips()
		{
			rbUeberlappend.KeyTip = "U";
			rbNebeneinander.KeyTip = "N";
			rbSymboleAnordnen.KeyTip = "S";
			rbMaximiertTabs.KeyTip = "M";
		}

		public void ShowRibbonTab(RibbonTab tab)
		{
			RibbonBar.SelectedTab = tab;
		}

		/// <summary>
		/// Rebuilds the items of the split button named rgalBenDefReports from the report arrays.
		/// It does nothing if that button is missing. If the form implements IMDIMenuText,
		/// MDIGetMenuText is called before the arrays are read.
		/// </summary>
		public void RefreshEigeneReports()
		{
			RibbonSplitButton list = null;
			foreach (RibbonItem item in RibbonBar.GetAllItems())
			{
				if (item is RibbonSplitButton split && item.Name == "rgalBenDefReports")
				{
					list = split;
					break;
				}
			}
			if (list == null)
			{
				return;
			}
			(this as IMDIMenuText)?.MDIGetMenuText();
			// Each rebuilt button carries the list's own WParam as its action, or 0 when the list
			// has no ClickEventData.
			int action = list.Tag is ClickEventData data ? data.WParam : 0;
			list.Items.Clear();
			// Reading starts at index 1, so index 0 of the arrays is never used; null report
			// numbers leave gaps without creating a button.
			int upper = (int)Basis.Var.Statics.gnaMenuReport.GetUpperBound(1);
			for (int i = 1; i <= upper; i++)
			{
				SalNumber report = Basis.Var.Statics.gnaMenuReport[i];
				if (report.IsNull)
				{
					continue;
				}
				RibbonButton button = new RibbonButton
				{
					Name = "rbBenDefReport" + report.ToString(),
					Text = Basis.Var.Statics.gsaMenuText[i],
					Tag = new ClickEventData(PM_Populate, action, report),
				};
				button.Click += RibbonItem_Click;
				list.Items.Add(button);
			}
		}

		/// <summary>
		/// Items without ClickEventData do nothing here, as module buttons use their own handlers.
		/// A nonzero Msg is sent to this form. A split button whose Msg is 0 opens its items as a
		/// popup list.
		/// </summary>
		private void RibbonItem_Click(object sender, EventArgs e)
		{
			RibbonItem item = (RibbonItem)sender;
			if (!(item.Tag is ClickEventData data))
			{
				return;
			}
			if (data.Msg != 0)
			{
				SendMessage(data.Msg, data.WParam, data.LParam);
			}
			else if (item is RibbonSplitButton split)
			{
				ShowItemList(split);
			}
		}

		/// <summary>
		/// Shows the visible sub-items of a split button as a context menu at the mouse position.
		/// Each entry clicks the matching ribbon item, so that item's own handlers run.
		/// </summary>
		private void ShowItemList(RibbonSplitButton split)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach (RibbonItem sub in split.Items)
			{
				if (!sub.Visible)
				{
					continue;
				}
				// Each iteration captures its own item, so every entry clicks the right one.
				RibbonItem target = sub;
				ToolStripMenuItem entry = new ToolStripMenuItem(sub.Text, sub.SmallImage) { Enabled = sub.Enabled };
				entry.Click += (s, e) => target.PerformClick();
				menu.Items.Add(entry);
			}
			if (menu.Items.Count == 0)
			{
				// A disabled placeholder keeps the menu from opening empty.
				menu.Items.Add(new ToolStripMenuItem(Basis.Int.NLSTranslate("(keine Einträge)")) { Enabled = false });
			}
			// Dispose is posted until after the Closed handler has returned, so the menu is not
			// disposed while its own event is still running.
			menu.Closed += (s, e) => BeginInvoke((MethodInvoker)menu.Dispose);
			menu.Show(Cursor.Position);
		}

		/// <summary>
		/// Fixed captions for names that splitting at capital letters would render badly. Keys are
		/// names with their prefix already stripped.
		/// </summary>
		private static readonly Dictionary<string, string> captions = new Dictionary<string, string>
		{
			{ "Mandbereiche", "Mandantenbereiche" }, { "ZentralMandant", "Zentralmandant" }, { "Buchtexte", "Buchungstexte" },
			{ "ReorgSachkonten", "Sachkonten reorganisieren" }, { "KoArt", "Kostenarten" }, { "KoArtGruppen", "Kostenartengruppen" },
			{ "KSt", "Kostenstellen" }, { "KoTr", "Kostenträger" }, { "AuswertKreise", "Auswertungskreise" },
			{ "Aufbau", "Aufbau GuV/Bilanz" }, { "AufbauBilanzAktiv", "Bilanz aktiv" }, { "AufbauBilanzPassiv", "Bilanz passiv" },
			{ "AufbauGuV", "GuV" }, { "AufbauAnlagegitter", "Anlagegitter" }, { "KennzahlFormel", "Kennzahl Formeln" },
			{ "AltePeriodenSalden", "Alte Periodensalden" }, { "AufbauAktualisieren", "Aufbauten aktualisieren" },
			{ "Planwerte", "Planwerte importieren" }, { "UStVoranmeld", "USt-Voranmeldung" }, { "UStVerprob", "USt-Verprobung" },
			{ "UStDauerfristVerl", "Dauerfristverlängerung" }, { "ZusammfassMeldung", "Zusammenf. Meldung" },
			{ "ZMVerprobung", "ZM-Verprobung" }, { "AktuelleGuV", "Aktuelle GuV" }, { "KennzahlenReport", "Kennzahlenreport" }, { "PeriodenGuV", "Perioden-GuV" }, { "PeriodenBilanz", "Perioden-Bilanz" },
			{ "EröffBilanz", "Eröffnungsbilanz" }, { "ÜbergabeEBilanz", "Übergabe E-Bilanz" }, { "SuSa", "Summen und Salden" },
			{ "StOP_Deb", "OP-Historie Debitoren" }, { "StOP_Kred", "OP-Historie Kreditoren" },
			{ "AuswertungenArubaBI", "Aruba BI" }, { "AuswertungenArubaDashboard", "Aruba Dashboard" },
			{ "AuswertungenArubaPortal", "Aruba Portal" }, { "BusinessCPit", "Business Cockpit" },
			{ "BusinessCPitKennzahlen", "Cockpit-Kennzahlen" }, { "EigErstellen", "Auswertung erstellen" },
			{ "EigLöschen", "Auswertung löschen" }, { "BenDefReports", "Benutzerdefinierte Reports" },
			{ "LiquidReport", "Liquiditätsreport" }, { "DatenAktualisieren", "Daten aktualisieren" }, { "ZahlungBearb", "Zahlungen bearbeiten" },
			{ "ModulAbi", "ABI" }, { "ModulAnbu", "Anlagenbuchhaltung" }, { "ModulChefinfo", "Chefinfo" },
			{ "ModulFibu", "Finanzbuchhaltung" }, { "ModulKore", "Kostenrechnung" }, { "ModulOPos", "Offene Posten" },
			{ "ModulRebu", "Rechnungsbuch" }, { "ModulSQLDex", "SQLDex" }, { "ModulSQLGDPdU", "GDPdU-Export" },
			{ "DateiEditieren", "Datei bearbeiten" }, { "Zusatzprogramm1", "Zusatzprogramm 1" },
			{ "Zusatzprogramm2", "Zusatzprogramm 2" }, { "Zusatzprogramm3", "Zusatzprogramm 3" },
			{ "Ueberlappend", "Überlappend" }, { "SymboleAnordnen", "Symbole anordnen" }, { "MaximiertTabs", "Maximiert mit Reitern" },
		};

		/// <summary>
		/// Removes at most one prefix, and only when a capital letter follows it. "rgal" is tested
		/// before "rg", so "rgalBenDefReports" becomes "BenDefReports" and is then found in
		/// captions. Names not in the table are split into words: "rbKontoListe_Neu" becomes
		/// "KontoListe_Neu" and then "Konto Liste Neu". Capital letters in a row stay together, so
		/// "SQLDex" is kept as it is. A null name gives "".
		/// </summary>
		public static string CaptionFromName(string name)
		{
			string key = name ?? "";
			foreach (string prefix in new[] { "rgal", "rsb", "rb", "rg", "rt" })
			{
				if (key.Length > prefix.Length && key.StartsWith(prefix, StringComparison.Ordinal) && char.IsUpper(key[prefix.Length]))
				{
					key = key.Substring(prefix.Length);
					break;
				}
			}
			string caption;
			if (captions.TryGetValue(key, out caption))
			{
				return caption;
			}
			StringBuilder words = new StringBuilder();
			for (int i = 0; i < key.Length; i++)
			{
				char c = key[i];
				if (c == '_')
				{
					words.Append(' ');
					continue;
				}
				// A space goes in only on a lower-to-upper change; after '_' the space already
				// exists.
				if (i > 0 && char.IsUpper(c) && char.IsLower(key[i - 1]))
				{
					words.Append(' ');
				}
				words.Append(c);
			}
			return words.ToString().Trim();
		}

		#endregion

		#region Statuszeile

		/// <summary>
		/// Shows the text in the left, stretching label of the status bar; null becomes "". Always
		/// reports success.
		/// </summary>
		public override SalBoolean SetStatusBarText(SalString text)
		{
			StatusBar.Message = text;
			return true;
		}

		#endregion

		public SalNumber WindowHandleToNumber()
		{
			return Sal.WindowHandleToNumber(this);
		}

		/// <summary>
		/// Hook for subclasses to open their start-up windows. It runs last in OnLoad, after the
		/// Load event.
		/// </summary>
		protected virtual void OnMdiCreateAutomaticForms()
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			SuspendLayout();
			// oben Ribbon, Werkzeugleiste und Fensterreiter, unten die Statuszeile; der Arbeitsbereich füllt den Rest
			Controls.SetChildIndex(RibbonBar, 0);
			Controls.SetChildIndex(ToolBar, 0);
			Controls.SetChildIndex(TabbedMdi, 0);
			Controls.SetChildIndex(StatusBar, 0);
			foreach (Control c in Controls)
			{
				if (c is MdiClient client)
				{
					Controls.SetChildIndex(client, 0);
					break;
				}
			}
			ArrangeToolBar();
			ResumeLayout(true);
			// The frame covers the primary screen's working area, whatever Location the
			// constructor set.
			Bounds = Screen.PrimaryScreen.WorkingArea;
			// Runs before the ribbon captions, the status bar and the title are filled; the last
			// two read company and user globals.
			Int.FiGlobaleWerteSetzen();
			if (!ribbonInitialized)
			{
				InitRibbonBar();
			}
			StatusBar.ShowFirmAndUser();
			// Title is the product name and the company/client name joined by " - ".
			Text = (string)Basis.Var.Statics.PRODUKT_Name + " - " + (string)Basis.Var.Statics.gsFirmaMandantenname;
			base.OnLoad(e);
			OnMdiCreateAutomaticForms();
		}

		// die übrigen Elemente der Werkzeugleiste sind verborgene Hilfsfelder des Programms
		private void ArrangeToolBar()
		{
			// Only the four function buttons stay visible.
			foreach (Control c in ToolBar.Controls)
			{
				if (c != pbF1 && c != pbF10 && c != pbEsc && c != pbF12)
				{
					c.Visible = false;
				}
			}
		}

		/// <summary>
		/// Keys found in MenuShortcuts are sent as their message and do not reach the focused
		/// control; all other keys take the normal path.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			ClickEventData command = MenuShortcuts?.ForKey(keyData);
			if (command != null)
			{
				SendMessage(command.Msg, command.WParam, command.LParam);
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#region Nachrichten der Klasse

		private void clsMDIHera_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case PM_Populate:
					clsMDIHera_OnPM_Populate(sender, e);
					break;
			}
		}

		// Aktionen ohne Fall im Programm: die einer Funktionstaste geht an deren Nachricht
		private void clsMDIHera_OnPM_Populate(object sender, WindowActionsEventArgs e)
		{
			// Marked handled even when no case below matches.
			e.Handled = true;
			int action = (int)e.WParam;
			// When a shortcut is bound to this action, its message is sent with the action as
			// WParam, the LParam is passed on unchanged, and its result becomes the return value.
			ClickEventData key = MenuShortcuts?.ForAction(action);
			if (key != null)
			{
				e.Return = SendMessage(key.Msg, action, e.LParam);
				return;
			}
			switch (action)
			{
				// These three actions start an executable from the program directory; action 329,
				// for example, runs ArubaDashboard.exe there.
				case 324:
					StarteProgramm(ProgramBeside("BusinessCockpit"), Basis.Int.NLSTranslate("Business Cockpit"));
					break;
				case 329:
					StarteProgramm(ProgramBeside("ArubaDashboard"), Basis.Int.NLSTranslate("Aruba Dashboard"));
					break;
				case 330:
					StarteProgramm(ProgramBeside("ArubaPortal"), Basis.Int.NLSTranslate("Aruba Portal"));
					break;
			}
		}

		#endregion

		#region Funktionstasten

		/// <summary>
		/// Buttons are 100 wide with a 4-pixel gap. They sit on the toolbar, where ArrangeToolBar
		/// leaves them visible.
		/// </summary>
		private SalPushbutton NewFunctionButton(string name, string text, int index)
		{
			SalPushbutton button = new SalPushbutton
			{
				Name = name,
				Text = text,
				Location = new Point(2 + index * 104, 2),
				Size = new Size(100, 25),
				TabStop = false,
			};
			ToolBar.Controls.Add(button);
			return button;
		}

		/// <summary>
		/// Null when no child window is open.
		/// </summary>
		private Form ActiveChild => ActiveMdiChild;

		/// <summary>
		/// Help goes to the active child, or to the frame when no child is open.
		/// </summary>
		private void pbF1_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				Control target = (Control)ActiveChild ?? this;
				SalMessaging.Send(target, Sys.SAM_Help, 0, 0);
			}
		}

		/// <summary>
		/// Triggers the same message as the F10 shortcut; nothing happens when no F10 shortcut is
		/// defined.
		/// </summary>
		private void pbF10_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				ClickEventData key = MenuShortcuts?.ForKey(Keys.F10);
				if (key != null)
				{
					SendMessage(key.Msg, key.WParam, key.LParam);
				}
			}
		}

		private void pbEsc_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				ActiveChild?.Close();
			}
		}

		/// <summary>
		/// Without an active child the click is consumed and no message is sent.
		/// </summary>
		private void pbF12_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				if (ActiveChild != null)
				{
					SalMessaging.Send(ActiveChild, PM_F12, 0, 0);
				}
			}
		}

		#endregion

		#region Anwendungsmenü

		private static RibbonButton NewMenuButton(string name)
		{
			return new RibbonButton { Name = name };
		}

		/// <summary>
		/// Builds the path only, without checking it: "Fibu" gives Fibu.exe in the application's
		/// base directory.
		/// </summary>
		private static string ProgramBeside(string name)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			return Path.Combine(dir, name + ".exe");
		}

		/// <summary>
		/// Visibility is decided once, by whether the file exists at construction time. The click
		/// handler reads the path from modulePrograms when it runs.
		/// </summary>
		private void AddModule(RibbonButton button, string program)
		{
			if (program == null)
			{
				// das laufende Modul
				button.Visible = false;
				return;
			}
			string path = ProgramBeside(program);
			modulePrograms[button] = path;
			button.Visible = File.Exists(path);
			button.Click += (s, e) => StarteProgramm(modulePrograms[button], button.Text);
		}

		/// <summary>
		/// Any start failure shows an info message with the title put in place of ##1; nothing is
		/// thrown to the caller.
		/// </summary>
		private void StarteProgramm(string program, SalString title)
		{
			try
			{
				Process.Start(program);
			}
			catch (Exception)
			{
				Basis.Int.MessageInfo(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 konnte nicht gestartet werden."), title));
			}
		}

		/// <summary>
		/// The chosen file goes to Process.Start, which opens it with its associated program; the
		/// path also serves as the title in the error message.
		/// </summary>
		private void DateiEditieren()
		{
			using (OpenFileDialog dialog = new OpenFileDialog { Title = Basis.Int.NLSTranslate("Datei bearbeiten"), Filter = "Textdateien (*.txt;*.ini;*.log)|*.txt;*.ini;*.log|Alle Dateien (*.*)|*.*" })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					StarteProgramm(dialog.FileName, dialog.FileName);
				}
			}
		}

		#endregion
	}
}

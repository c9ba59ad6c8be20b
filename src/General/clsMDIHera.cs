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
	/// <summary>
	/// The MDI frame of the Hera programs: ribbon (with the application menu of the modules, extras and window
	/// arrangement), tab strip of the open windows, tool bar (function keys; hidden helper fields of the program
	/// live in it), status bar (message, firm, user). When the window loads it calls InitRibbonBar, gives every
	/// item without a caption the text derived from its name, and turns the click on an item tagged
	/// ClickEventData(msg, wParam) into that message to the MDI window.
	/// </summary>
	public class clsMDIHera : SalForm
	{
		private const int PM_Populate = 16585;
		private const int PM_F12 = 16701;

		#region Controls of the frame

		/// <summary>Tool bar under the ribbon: the function-key buttons; the program's hidden fields are put here too.</summary>
		public Panel ToolBar;

		/// <summary>The ribbon with the program's tabs.</summary>
		public C1Ribbon RibbonBar;

		/// <summary>Status bar: message text, firm, user.</summary>
		public clsMDIStatusBar StatusBar;

		/// <summary>Tab strip of the open MDI child windows.</summary>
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

		private bool ribbonInitialized;
		private readonly Dictionary<RibbonButton, string> modulePrograms = new Dictionary<RibbonButton, string>();

		public clsMDIHera()
		{
			IsMdiContainer = true;
			KeyPreview = true;
			Location = new Point(0, 0);

			RibbonBar = new C1Ribbon { Name = "RibbonBar" };
			((System.ComponentModel.ISupportInitialize)RibbonBar).BeginInit();
			TabbedMdi = new clsTabbedMdi(this) { Name = "TabbedMdi" };
			ToolBar = new Panel { Name = "ToolBar", Dock = DockStyle.Top, Height = 30 };
			StatusBar = new clsMDIStatusBar { Name = "StatusBar" };

			pbF1 = NewFunctionButton("pbF1", "F1 Hilfe", 0);
			pbF10 = NewFunctionButton("pbF10", "F10 Zeitraum", 1);
			pbEsc = NewFunctionButton("pbEsc", "Esc Schließen", 2);
			pbF12 = NewFunctionButton("pbF12", "F12", 3);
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

			// Other Hera modules are started as programs of their own; only those installed beside this one are offered.
			AddModule(rbModulAbi, "Abi");
			AddModule(rbModulAnbu, "Anbu");
			AddModule(rbModulChefinfo, null);
			AddModule(rbModulFibu, "Fibu");
			AddModule(rbModulKore, "Kore");
			AddModule(rbModulOPos, "OPos");
			AddModule(rbModulRebu, "Rebu");
			AddModule(rbModulSQLDex, "SQLDex");
			AddModule(rbModulSQLGDPdU, "SQLGDPdU");
			// Extra programs are not set up here: they are offered once their program is found beside this one.
			AddModule(rbZusatzprogramm1, "Zusatzprogramm1");
			AddModule(rbZusatzprogramm2, "Zusatzprogramm2");
			AddModule(rbZusatzprogramm3, "Zusatzprogramm3");
			rbDateiEditieren.Click += (s, e) => DateiEditieren();
			rbRechner.Click += (s, e) => StarteProgramm(Environment.OSVersion.Platform == PlatformID.Win32NT ? "calc.exe" : "xcalc", rbRechner.Text);
			rbUeberlappend.Click += (s, e) => LayoutMdi(MdiLayout.Cascade);
			rbNebeneinander.Click += (s, e) => LayoutMdi(MdiLayout.TileVertical);
			rbSymboleAnordnen.Click += (s, e) => LayoutMdi(MdiLayout.ArrangeIcons);
			rbMaximiertTabs.Click += (s, e) => TabbedMdi.MaximizeActive();

			RibbonBar.ApplicationMenu.Items.AddRange(new RibbonItem[] { rbModulFibu, rbModulOPos, rbModulAnbu, rbModulKore, rbModulRebu, rbModulChefinfo, rbModulAbi, rbModulSQLDex, rbModulSQLGDPdU, rbDateiEditieren, rbRechner, rbZusatzprogramm1, rbZusatzprogramm2, rbZusatzprogramm3, rbUeberlappend, rbNebeneinander, rbSymboleAnordnen, rbMaximiertTabs });

			Controls.Add(ToolBar);
			Controls.Add(TabbedMdi);
			Controls.Add(StatusBar);
			Controls.Add(RibbonBar);
			((System.ComponentModel.ISupportInitialize)RibbonBar).EndInit();

			WindowActions += clsMDIHera_WindowActions;
		}

		#region Properties

		/// <summary>The ribbon's application menu (the button before the tabs).</summary>
		public RibbonApplicationMenu RibbonApplicationMenu => RibbonBar.ApplicationMenu;

		/// <summary>The function keys of the program; a key with a command sends it to the MDI window.</summary>
		public ChefinfoShortcuts MenuShortcuts { get; set; }

		#endregion

		#region Ribbon

		/// <summary>Tags the program's ribbon items (override) and then calls the base, which shows and wires them.</summary>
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

		/// <summary>Key tips of the base items (the application menu); the program adds those of its tabs.</summary>
		public virtual void SetKeyTips()
		{
			rbUeberlappend.KeyTip = "U";
			rbNebeneinander.KeyTip = "N";
			rbSymboleAnordnen.KeyTip = "S";
			rbMaximiertTabs.KeyTip = "M";
		}

		/// <summary>Brings a tab of the ribbon to the front.</summary>
		public void ShowRibbonTab(RibbonTab tab)
		{
			RibbonBar.SelectedTab = tab;
		}

		/// <summary>
		/// Fills the list of the user-defined reports (the item named "rgalBenDefReports") from the report menu
		/// (Basis gnaMenuReport/gsaMenuText), which the program's MDIGetMenuText reads from fibu_report. A report
		/// sends PM_Populate with the list's action (its tag's wParam) and the report's number.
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
			int action = list.Tag is ClickEventData data ? data.WParam : 0;
			list.Items.Clear();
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

		/// <summary>A split button without a command of its own opens its list where the mouse is.</summary>
		private void ShowItemList(RibbonSplitButton split)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach (RibbonItem sub in split.Items)
			{
				if (!sub.Visible)
				{
					continue;
				}
				RibbonItem target = sub;
				ToolStripMenuItem entry = new ToolStripMenuItem(sub.Text, sub.SmallImage) { Enabled = sub.Enabled };
				entry.Click += (s, e) => target.PerformClick();
				menu.Items.Add(entry);
			}
			if (menu.Items.Count == 0)
			{
				menu.Items.Add(new ToolStripMenuItem(Basis.Int.NLSTranslate("(keine Einträge)")) { Enabled = false });
			}
			menu.Closed += (s, e) => BeginInvoke((MethodInvoker)menu.Dispose);
			menu.Show(Cursor.Position);
		}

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
		/// The caption of an item from its name: without the prefix (rb, rsb, rgal, rg, rt), the Hera abbreviations
		/// written out, otherwise the words of the name.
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
				if (i > 0 && char.IsUpper(c) && char.IsLower(key[i - 1]))
				{
					words.Append(' ');
				}
				words.Append(c);
			}
			return words.ToString().Trim();
		}

		#endregion

		#region Status bar

		/// <summary>Shows a message in the status bar (empty clears it).</summary>
		public override SalBoolean SetStatusBarText(SalString text)
		{
			StatusBar.Message = text;
			return true;
		}

		#endregion

		/// <summary>SalWindowHandleToNumber of the MDI window.</summary>
		public SalNumber WindowHandleToNumber()
		{
			return Sal.WindowHandleToNumber(this);
		}

		/// <summary>Creates the forms the program opens with its MDI window (none by default).</summary>
		protected virtual void OnMdiCreateAutomaticForms()
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			SuspendLayout();
			// docked from the top: ribbon, tool bar, window tabs; status bar at the bottom; the client area fills the rest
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
			Bounds = Screen.PrimaryScreen.WorkingArea;
			Int.FiGlobaleWerteSetzen();
			if (!ribbonInitialized)
			{
				InitRibbonBar();
			}
			StatusBar.ShowFirmAndUser();
			Text = (string)Basis.Var.Statics.PRODUKT_Name + " - " + (string)Basis.Var.Statics.gsFirmaMandantenname;
			base.OnLoad(e);
			OnMdiCreateAutomaticForms();
		}

		/// <summary>The tool bar shows the function-key buttons; the other items in it are helpers and stay hidden.</summary>
		private void ArrangeToolBar()
		{
			foreach (Control c in ToolBar.Controls)
			{
				if (c != pbF1 && c != pbF10 && c != pbEsc && c != pbF12)
				{
					c.Visible = false;
				}
			}
		}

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

		#region Message actions of the class

		private void clsMDIHera_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case PM_Populate:
					clsMDIHera_OnPM_Populate(sender, e);
					break;
			}
		}

		/// <summary>
		/// The actions the program has no case for: an action a function key carries goes to that key's message;
		/// the Aruba and Business Cockpit portals are programs of their own.
		/// </summary>
		private void clsMDIHera_OnPM_Populate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			int action = (int)e.WParam;
			ClickEventData key = MenuShortcuts?.ForAction(action);
			if (key != null)
			{
				e.Return = SendMessage(key.Msg, action, e.LParam);
				return;
			}
			switch (action)
			{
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

		#region Function-key buttons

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

		private Form ActiveChild => ActiveMdiChild;

		private void pbF1_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				Control target = (Control)ActiveChild ?? this;
				SalMessaging.Send(target, Sys.SAM_Help, 0, 0);
			}
		}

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

		#region Application menu

		private static RibbonButton NewMenuButton(string name)
		{
			return new RibbonButton { Name = name };
		}

		private static string ProgramBeside(string name)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			return Path.Combine(dir, name + ".exe");
		}

		private void AddModule(RibbonButton button, string program)
		{
			if (program == null)
			{
				// the running module
				button.Visible = false;
				return;
			}
			string path = ProgramBeside(program);
			modulePrograms[button] = path;
			button.Visible = File.Exists(path);
			button.Click += (s, e) => StarteProgramm(modulePrograms[button], button.Text);
		}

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

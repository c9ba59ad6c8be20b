namespace Pelsaria.PelsaLin.Chefinfo
{
	using Pelsaria.PelsaLin.General;
	using Pelsaria.PPJ.Runtime;
	using Pelsaria.PPJ.Runtime.Windows;

	/// <summary>
	/// mdiMain's message actions: the dispatcher the designer wires (WindowActions), sending each message to the
	/// handler written for it in the other pieces; what has no handler goes to the base class (clsMDIHera).
	/// </summary>
	public partial class mdiMain : IMDIMenuText
	{
		#region Messages of the MDI window
		public const int PM_Populate = 16585;
		public const int PM_F5 = 16694;
		public const int PM_F6 = 16695;
		public const int PM_F7 = 16696;
		public const int PM_F10 = 16699;
		public const int PM_F11 = 16700;
		/// <summary>A report's action (drill-down) for the MDI window: wParam the action, lParam the value.</summary>
		public const int PM_RSNotify = Sys.SAM_User + 1505;
		/// <summary>Requests of the reports and plan windows to Chefinfo's MDI window (wParam 1, 2, 4, 8, 16, 32, 64).</summary>
		public const int PM_AnKrCif = General.clsPbRS.PM_AnKrCif;
		/// <summary>A report started automatically asks for its selection dialog (wParam the report).</summary>
		public const int PM_ReportAutomatik = Sys.SAM_User + 1508;
		#endregion

		private void mdiMain_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case PM_Populate:
					mdiMain_OnPM_Populate(sender, e);
					break;
				case PM_RSNotify:
					mdiMain_OnPM_RSNotify(sender, e);
					break;
				case PM_F5:
					mdiMain_OnPM_F5(sender, e);
					break;
				case PM_F6:
					mdiMain_OnPM_F6(sender, e);
					break;
				case PM_F7:
					mdiMain_OnPM_F7(sender, e);
					break;
				case PM_F10:
					mdiMain_OnPM_F10(sender, e);
					break;
				case PM_F11:
					mdiMain_OnPM_F11(sender, e);
					break;
				case PM_AnKrCif:
					mdiMain_OnPM_AnKrCif(sender, e);
					break;
				case PM_ReportAutomatik:
					mdiMain_OnPM_ReportAutomatik(sender, e);
					break;
			}
		}

		/// <summary>
		/// The account sheet of a report drill-down (action 424, opened through dfZeitAnzKontoblatt) was closed:
		/// the drill-down is over, its range and firm are cleared.
		/// </summary>
		private void dfZeitAnzKontoblatt_OnSAM_Close(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (General.Var.Statics.gnFiDrillDownAktion == 424)
			{
				General.Var.Statics.gnFiDrillDownAktion = 0;
				General.Var.Statics.gFiDrillDownZeitAus.Clear();
			}
			dfZeitAnzKontoblatt.ZeitAus.nDrilldownMandant = 0;
		}
	}
}

/*
 * Routes the private messages of the MDI main window by number to their handlers. It also resets
 * the drilldown state when the drilldown account sheet closes.
 */
namespace Pelsaria.PelsaLin.Chefinfo
{
	using Pelsaria.PelsaLin.General;
	using Pelsaria.PPJ.Runtime;
	using Pelsaria.PPJ.Runtime.Windows;

	// verteilt die Nachrichten des MDI-Fensters auf die Handler der anderen Teile; der Rest geht an clsMDIHera
	public partial class mdiMain : IMDIMenuText
	{
		#region Messages of the MDI window
		public const int PM_Populate = 16585;
		public const int PM_F5 = 16694;
		public const int PM_F6 = 16695;
		public const int PM_F7 = 16696;
		public const int PM_F10 = 16699;
		public const int PM_F11 = 16700;
		public const int PM_RSNotify = Sys.SAM_User + 1505;
		/// <summary>
		/// Taken from clsPbRS so that the sender and this window use the same message number.
		/// </summary>
		public const int PM_AnKrCif = General.clsPbRS.PM_AnKrCif;
		public const int PM_ReportAutomatik = Sys.SAM_User + 1508;
		#endregion

		/// <summary>
		/// Messages not listed here are left unhandled by this method.
		/// </summary>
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

		// das Kontoblatt eines Drilldowns (Aktion 424) wurde geschlossen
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

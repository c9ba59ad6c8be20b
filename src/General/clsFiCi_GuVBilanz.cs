using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Hidden field of the MDI window for a GuV or Bilanz (wParam: 4 aktuelle GuV, 5 Perioden-GuV, 6 aktuelle
	/// Bilanz, 7 Perioden-Bilanz, 8 Eröffnungsbilanz): a click asks the owner to show it (PMFi_Anzeige), which asks
	/// the time range into ZeitAus and opens the window (hWndAnzeige).
	/// </summary>
	public class clsFiCi_GuVBilanz : SalDataField
	{
		public const int PMFi_Anzeige = Sys.SAM_User + 402;

		/// <summary>Time range, layout and output of the evaluation.</summary>
		public fcFi_ZeitAus ZeitAus = new fcFi_ZeitAus();

		/// <summary>The window showing the evaluation last.</summary>
		public SalWindowHandle hWndAnzeige = SalWindowHandle.Null;

		public clsFiCi_GuVBilanz()
		{
			Visible = false;
			TabStop = false;
			WindowActions += clsFiCi_GuVBilanz_WindowActions;
		}

		private void clsFiCi_GuVBilanz_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					Sal.WaitCursor(true);
					e.Return = SendMessage(PMFi_Anzeige, e.WParam, e.LParam);
					Sal.WaitCursor(false);
					break;
			}
		}
	}
}

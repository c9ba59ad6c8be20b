using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Hidden field of the MDI window that opens a FIBU window: a click (the MDI's CD_UPDATE_LISTE) brings the window
	/// it opened to the front, or asks the field's owner to open it (PMFi_Anzeige, handled by the MDI for the field).
	/// The window opened registers itself in hWndAnzeige.
	/// </summary>
	public class clsFi_dfAnzeige : SalDataField
	{
		public const int PMFi_Anzeige = Sys.SAM_User + 402;

		/// <summary>The window the field opened (Null: none is open).</summary>
		public SalWindowHandle hWndAnzeige = SalWindowHandle.Null;

		public clsFi_dfAnzeige()
		{
			Visible = false;
			TabStop = false;
			WindowActions += clsFi_dfAnzeige_WindowActions;
		}

		private void clsFi_dfAnzeige_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					clsFi_dfAnzeige_OnSAM_Click(sender, e);
					break;
			}
		}

		private void clsFi_dfAnzeige_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			if (!hWndAnzeige.IsNull)
			{
				Basis.Int.ZeigeFenster(hWndAnzeige, SalWindowHandle.Null);
				return;
			}
			Sal.WaitCursor(true);
			e.Return = SendMessage(PMFi_Anzeige, e.WParam, e.LParam);
			Sal.WaitCursor(false);
		}
	}
}

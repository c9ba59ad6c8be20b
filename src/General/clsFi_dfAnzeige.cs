/*
 * Hidden field whose click either brings an already registered display window to the front or asks
 * its owner, through PMFi_Anzeige, to open one.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// verstecktes Feld des MDI-Fensters, das ein FIBU-Fenster öffnet; das Fenster trägt sich in hWndAnzeige ein
	public class clsFi_dfAnzeige : SalDataField
	{
		public const int PMFi_Anzeige = Sys.SAM_User + 402;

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
			// Once a window has set hWndAnzeige, the click only shows it again; nothing is sent to
			// the owner and e.Return is not assigned.
			if (!hWndAnzeige.IsNull)
			{
				Basis.Int.ZeigeFenster(hWndAnzeige, SalWindowHandle.Null);
				return;
			}
			// The wait cursor spans the synchronous send, whose result becomes the click's return
			// value.
			Sal.WaitCursor(true);
			e.Return = SendMessage(PMFi_Anzeige, e.WParam, e.LParam);
			Sal.WaitCursor(false);
		}
	}
}

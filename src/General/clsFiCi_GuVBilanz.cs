using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// verstecktes Feld des MDI-Fensters für GuV und Bilanz (wParam 4 .. 8): ein Klick bittet den Besitzer um die Anzeige
	public class clsFiCi_GuVBilanz : SalDataField
	{
		public const int PMFi_Anzeige = Sys.SAM_User + 402;

		public fcFi_ZeitAus ZeitAus = new fcFi_ZeitAus();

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

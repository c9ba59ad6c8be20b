using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	// das aufgerufene Fenster meldet seine Wahl an hWndAufrufer (PM_Hallo, lParam = die Wahl)
	public class fcGlobal_dsWindow
	{
		public SalWindowHandle hWndAufrufer = SalWindowHandle.Null;
	}
}

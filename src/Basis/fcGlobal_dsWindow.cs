using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// Data handed to a window that is opened to pick something (e.g. an account card): the window that called it.
	/// The opened window answers its choice to <see cref="hWndAufrufer"/> (PM_Hallo, lParam = the choice).
	/// </summary>
	public class fcGlobal_dsWindow
	{
		/// <summary>The calling window; it receives the choice.</summary>
		public SalWindowHandle hWndAufrufer = SalWindowHandle.Null;
	}
}

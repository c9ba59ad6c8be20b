using System.Windows.Forms;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// Plain dialog box of the Basis module: the form window's tool bar, client area and status bar with a dialog's
	/// frame; it sends itself UMSG_Create after SAM_Create and UMSG_Destroy at SAM_Destroy.
	/// </summary>
	public class clsDlgSpr : clsGlobalForm
	{
		public clsDlgSpr()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
		}
	}
}

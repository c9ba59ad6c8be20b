/*
 * Makes the form a dialog: fixed border, no maximize or minimize button, no taskbar entry.
 */
using System.Windows.Forms;

namespace Pelsaria.PelsaLin.Basis
{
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

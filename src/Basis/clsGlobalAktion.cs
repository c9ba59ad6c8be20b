using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>The line under a window's tool bar that tells the user what he can do in the window.</summary>
	public class clsGlobalAktion : SalBackgroundText
	{
		public clsGlobalAktion()
		{
			AutoSize = false;
			TextAlign = ContentAlignment.MiddleLeft;
			Padding = new Padding(6, 2, 6, 2);
			BorderStyle = BorderStyle.None;
		}
	}
}

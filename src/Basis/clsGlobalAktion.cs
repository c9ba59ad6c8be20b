using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	// Zeile unter der Werkzeugleiste, die sagt, was man im Fenster tun kann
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

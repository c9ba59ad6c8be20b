/*
 * A frame drawn with a single fixed border line.
 */
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalFrame : SalFrame
	{
		public clsGlobalFrame()
		{
			BorderStyle = BorderStyle.FixedSingle;
		}
	}
}

/*
 * Common pushbutton base that adds only a TransparentColor property, which is empty by default.
 */
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalPushbutton : SalPushbutton
	{
		public System.Drawing.Color TransparentColor { get; set; } = System.Drawing.Color.Empty;
	}
}

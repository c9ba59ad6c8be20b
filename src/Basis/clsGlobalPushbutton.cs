using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Push button of the Basis module; AcceleratorKey clicks it from anywhere in its window.</summary>
	public class clsGlobalPushbutton : SalPushbutton
	{
		/// <summary>Colour of the button's image that is drawn transparent.</summary>
		public System.Drawing.Color TransparentColor { get; set; } = System.Drawing.Color.Empty;
	}
}

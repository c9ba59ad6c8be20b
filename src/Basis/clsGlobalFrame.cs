using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Frame of the Basis module: a container with a thin border.</summary>
	public class clsGlobalFrame : SalFrame
	{
		public clsGlobalFrame()
		{
			BorderStyle = BorderStyle.FixedSingle;
		}
	}
}

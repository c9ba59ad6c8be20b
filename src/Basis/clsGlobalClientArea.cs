using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>The client area of the Basis form and dialog windows: the part between tool bar and status bar.</summary>
	public class clsGlobalClientArea : SalFrame
	{
		public clsGlobalClientArea()
		{
			AutoScroll = true;
		}
	}
}

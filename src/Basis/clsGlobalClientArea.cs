/*
 * A frame that shows scroll bars when its contents exceed its size.
 */
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalClientArea : SalFrame
	{
		public clsGlobalClientArea()
		{
			AutoScroll = true;
		}
	}
}

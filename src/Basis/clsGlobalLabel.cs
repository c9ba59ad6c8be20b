/*
 * A background text whose size is not fitted to its text.
 */
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalLabel : SalBackgroundText
	{
		public clsGlobalLabel()
		{
			AutoSize = false;
		}
	}
}

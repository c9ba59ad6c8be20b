using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Background text of the Basis module.</summary>
	public class clsGlobalLabel : SalBackgroundText
	{
		public clsGlobalLabel()
		{
			AutoSize = false;
		}
	}
}

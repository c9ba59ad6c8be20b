using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Check box of the Basis module.</summary>
	public class clsGlobalCheck : SalCheckBox
	{
	}
}

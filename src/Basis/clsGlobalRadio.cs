using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Radio button of the Basis module.</summary>
	public class clsGlobalRadio : SalRadioButton
	{
	}
}

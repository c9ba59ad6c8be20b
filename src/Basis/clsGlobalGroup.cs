using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Group box of the Basis module.</summary>
	public class clsGlobalGroup : SalGroupBox
	{
	}
}

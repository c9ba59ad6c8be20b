using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Table column of the Basis module for a text.</summary>
	public class clsGlobalStringCol : SalStringColumn
	{
	}
}

using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>A list or combo box whose items carry a number (read by Int.ListGetSelectedValue).</summary>
	public interface IListValue
	{
		/// <summary>The number of the selected item; Null when nothing is selected.</summary>
		SalNumber GetSelectedValue();
	}
}

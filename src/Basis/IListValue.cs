/*
 * Interface for a control that yields its selected value as a SalNumber; Int.ListGetSelectedValue
 * relies on it.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	public interface IListValue
	{
		SalNumber GetSelectedValue();
	}
}

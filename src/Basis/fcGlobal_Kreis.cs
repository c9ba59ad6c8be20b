/*
 * Holds one entry's reference ID. Null marks an entry that was not found in a list.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	public class fcGlobal_Kreis
	{
		public SalNumber nRefID = SalNumber.Null;
	}
}

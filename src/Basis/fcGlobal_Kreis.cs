using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>One Buchungskreis or Auswertungskreis of the firm.</summary>
	public class fcGlobal_Kreis
	{
		/// <summary>Number of the circle (Null: no such circle).</summary>
		public SalNumber nRefID = SalNumber.Null;
		public SalString sName = "";
	}
}

using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Functions of the Basis module that only the liquidity and report windows use.</summary>
	public static partial class Int
	{
		/// <summary>Fills the placeholders ##1 and ##2 of <paramref name="sText"/> with two values.</summary>
		public static SalString NLSStrReplaceX(SalString sText, SalString sWert1, SalString sWert2)
		{
			return NLSTranslate(sText, (string)sWert1, (string)sWert2);
		}
	}
}

using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Table column for an amount of money (a number shown in the decimal format, right aligned).</summary>
	public class clsGlobalSpalteGeldbetrag : clsColSpr
	{
		/// <summary>1: the column always shows amounts in the firm's own currency, whatever currency the window shows.</summary>
		public SalNumber nWährungFix = 0;

		public clsGlobalSpalteGeldbetrag()
		{
			DataType = DataType.Number;
			TextAlign = HorizontalAlignment.Right;
		}

		/// <summary>Fixes the column to the firm's own currency (1) or lets it follow the window (0).</summary>
		public SalBoolean SetWährungFix(SalNumber nFix)
		{
			nWährungFix = nFix;
			return true;
		}
	}
}

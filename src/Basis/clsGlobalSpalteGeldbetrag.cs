using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalSpalteGeldbetrag : clsColSpr
	{
		public SalNumber nWährungFix = 0;

		public clsGlobalSpalteGeldbetrag()
		{
			DataType = DataType.Number;
			TextAlign = HorizontalAlignment.Right;
		}

		public SalBoolean SetWährungFix(SalNumber nFix)
		{
			nWährungFix = nFix;
			return true;
		}
	}
}

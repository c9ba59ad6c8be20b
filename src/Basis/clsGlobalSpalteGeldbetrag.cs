using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalSpalteGeldbetrag : clsColSpr
	{
		public clsGlobalSpalteGeldbetrag()
		{
			DataType = DataType.Number;
			TextAlign = HorizontalAlignment.Right;
		}

		public SalBoolean SetWährungFix(SalNumber nFix)
		{
			// die Spalte rechnet nie um: sie zeigt stets die eigene Währung
			return true;
		}
	}
}

using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalGeldbetrag : SalDataField
	{
		// das Objekt, dessen Basisteil dieses ist (bei mehreren Basisklassen), sonst null
		public object _derived;

		public clsGlobalGeldbetrag()
		{
			DataType = DataType.Number;
			TextAlign = HorizontalAlignment.Right;
		}
	}
}

using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Data field for an amount of money (a number, right aligned).</summary>
	public class clsGlobalGeldbetrag : SalDataField
	{
		/// <summary>The object this one is the base part of, where a class has more than one base class; null otherwise.</summary>
		public object _derived;

		public clsGlobalGeldbetrag()
		{
			DataType = DataType.Number;
			TextAlign = HorizontalAlignment.Right;
		}
	}
}

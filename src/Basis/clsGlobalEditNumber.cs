using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Input field for a number.</summary>
	public class clsGlobalEditNumber : SalDataField
	{
		public clsGlobalEditNumber()
		{
			DataType = DataType.Number;
			TextAlign = HorizontalAlignment.Right;
		}
	}
}

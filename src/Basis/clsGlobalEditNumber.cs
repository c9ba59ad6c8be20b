/*
 * Number data field that right-aligns its value, set up once at construction.
 */
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalEditNumber : SalDataField
	{
		public clsGlobalEditNumber()
		{
			DataType = DataType.Number;
			TextAlign = HorizontalAlignment.Right;
		}
	}
}

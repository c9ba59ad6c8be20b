/*
 * A read-only text display that Tab skips, drawn in the control background colour; Clear calls
 * ClearField.
 */
using System.Drawing;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalAnzString : SalDataField
	{
		public clsGlobalAnzString()
		{
			ReadOnly = true;
			TabStop = false;
			BackColor = SystemColors.Control;
		}

		public new SalBoolean Clear()
		{
			return ClearField();
		}
	}
}

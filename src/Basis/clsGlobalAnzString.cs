using System.Drawing;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Display field for a text (read only).</summary>
	public class clsGlobalAnzString : SalDataField
	{
		public clsGlobalAnzString()
		{
			ReadOnly = true;
			TabStop = false;
			BackColor = SystemColors.Control;
		}

		/// <summary>Empties the field.</summary>
		public new SalBoolean Clear()
		{
			return ClearField();
		}
	}
}

/*
 * A data field that answers Int.PM_Mußfeld by passing the message's wParam to Int.MarkMußfeld and
 * returning that same wParam. clsGlobalForm sends this message with 0 to all children.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalAuswahl : SalDataField
	{
		public clsGlobalAuswahl()
		{
			WindowActions += clsGlobalAuswahl_WindowActions;
		}

		public new SalBoolean Clear()
		{
			return ClearField();
		}

		private void clsGlobalAuswahl_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Int.PM_Mußfeld:
					e.Handled = true;
					Int.MarkMußfeld(this, e.WParam);
					e.Return = e.WParam;
					break;
			}
		}
	}
}

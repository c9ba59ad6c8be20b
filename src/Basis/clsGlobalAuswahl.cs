using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// Input field whose value can also be chosen from a list (the window answers PM_F2);
	/// PM_Mußfeld with wParam TRUE marks it as a field that must be filled.
	/// </summary>
	public class clsGlobalAuswahl : SalDataField
	{
		public clsGlobalAuswahl()
		{
			WindowActions += clsGlobalAuswahl_WindowActions;
		}

		/// <summary>Empties the field.</summary>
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

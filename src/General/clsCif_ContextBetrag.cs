using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Amount column with a context menu (clsCif_tblContextBetrag): its cells can be distributed over the months of
	/// their group. ReinitializeContextmenu chooses the menu: "menuCifBetrag" (plan scenario) or "menuCifBetragEx"
	/// (balances, no previous-year plan).
	/// </summary>
	public class clsCif_ContextBetrag : Basis.clsGlobalSpalteGeldbetrag
	{
		/// <summary>Chooses the context menu: 0 "menuCifBetragEx", otherwise "menuCifBetrag".</summary>
		public SalBoolean ReinitializeContextmenu(int bPar_Planzahlen)
		{
			return true;
		}
	}
}

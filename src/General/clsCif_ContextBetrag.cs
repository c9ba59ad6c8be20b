using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// Betragsspalte mit Kontextmenü (clsCif_tblContextBetrag)
	public class clsCif_ContextBetrag : Basis.clsGlobalSpalteGeldbetrag
	{
		public SalBoolean ReinitializeContextmenu(int bPar_Planzahlen)
		{
			// das Menü wählt die Tabelle (SetContextMenu)
			return true;
		}
	}
}

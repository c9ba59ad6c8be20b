/*
 * Hidden report field that opens or shows the E-Bilanz list over fibu_aufbau, always with layout
 * id 2 in the last argument.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// verstecktes Reportfeld des MDI-Fensters: Übergabe der E-Bilanz
	public class clsFi_dfRSEBilanz : SalDataField
	{
		/// <summary>
		/// Starts null; after each click it holds what ÖffnenOderZeigen returned, which is handed
		/// back to it on the next click.
		/// </summary>
		private frmFiListe fenster;

		public clsFi_dfRSEBilanz()
		{
			Visible = false;
			TabStop = false;
			WindowActions += clsFi_dfRSEBilanz_WindowActions;
		}

		private void clsFi_dfRSEBilanz_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					fenster = frmFiListe.ÖffnenOderZeigen(fenster, this, Basis.Int.NLSTranslate("Übergabe E-Bilanz"), "fibu_aufbau", "si_index", "si_aufbauid = 2");
					break;
			}
		}
	}
}

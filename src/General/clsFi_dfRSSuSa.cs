/*
 * Hidden report field that opens or shows the totals and balances list over fibu_periodensaldo
 * with i_konto and an empty last argument.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// verstecktes Reportfeld des MDI-Fensters: Summen und Salden
	public class clsFi_dfRSSuSa : SalDataField
	{
		/// <summary>
		/// Holds the window from the last click; ÖffnenOderZeigen receives it and its result
		/// overwrites it.
		/// </summary>
		private frmFiListe fenster;

		public clsFi_dfRSSuSa()
		{
			Visible = false;
			TabStop = false;
			WindowActions += clsFi_dfRSSuSa_WindowActions;
		}

		private void clsFi_dfRSSuSa_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					fenster = frmFiListe.ÖffnenOderZeigen(fenster, this, Basis.Int.NLSTranslate("Summen- und Saldenliste"), "fibu_periodensaldo", "i_konto", "");
					break;
			}
		}
	}
}

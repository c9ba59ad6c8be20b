/*
 * Hidden report field that opens or shows the chart of accounts over fibu_konto, limited in the
 * last argument to rows with c_kontoart 'KO'.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// verstecktes Reportfeld des MDI-Fensters: Kontenplan
	public class clsFi_dfRSKtoPlan : SalDataField
	{
		/// <summary>
		/// Null until the first click; afterwards the window returned by ÖffnenOderZeigen, passed
		/// back to it on the next click.
		/// </summary>
		private frmFiListe fenster;

		public clsFi_dfRSKtoPlan()
		{
			Visible = false;
			TabStop = false;
			WindowActions += clsFi_dfRSKtoPlan_WindowActions;
		}

		private void clsFi_dfRSKtoPlan_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					fenster = frmFiListe.ÖffnenOderZeigen(fenster, this, Basis.Int.NLSTranslate("Kontenplan"), "fibu_konto", "i_konto", "c_kontoart = 'KO'");
					break;
			}
		}
	}
}

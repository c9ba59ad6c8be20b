/*
 * Hidden report field that opens or shows the booking journal list over fibu_buchung with
 * i_buchung_refid and an empty last argument.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// verstecktes Reportfeld des MDI-Fensters: Buchungsjournal
	public class clsFi_dfRSBuJo : SalDataField
	{
		/// <summary>
		/// Passed back into ÖffnenOderZeigen on each click and replaced by its result, so every
		/// click works with the window from the click before.
		/// </summary>
		private frmFiListe fenster;

		public clsFi_dfRSBuJo()
		{
			Visible = false;
			TabStop = false;
			WindowActions += clsFi_dfRSBuJo_WindowActions;
		}

		private void clsFi_dfRSBuJo_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					fenster = frmFiListe.ÖffnenOderZeigen(fenster, this, Basis.Int.NLSTranslate("Buchungsjournal"), "fibu_buchung", "i_buchung_refid", "");
					break;
			}
		}
	}
}

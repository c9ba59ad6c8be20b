/*
 * Hidden report field for the VAT pre-return and its checks; the kind sent in lParam decides the
 * title, and each kind keeps its own window.
 */
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// verstecktes Reportfeld des MDI-Fensters: Umsatzsteuer-Voranmeldung und ihre Verprobungen
	public class clsFi_dfRSUStVAMandB : SalDataField
	{
		private readonly Dictionary<int, frmFiListe> fenster = new Dictionary<int, frmFiListe>();

		public clsFi_dfRSUStVAMandB()
		{
			Visible = false;
			TabStop = false;
			WindowActions += clsFi_dfRSUStVAMandB_WindowActions;
		}

		private void clsFi_dfRSUStVAMandB_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					// lParam 460 gives "USt-Verprobung", 421 "Dauerfristverlängerung", any other
					// value "Umsatzsteuer-Voranmeldung"; all three open fibu_ustva, but in
					// separate dictionary slots, so they never share a window.
					int art = (int)e.LParam;
					string titel = art == 460 ? "USt-Verprobung" : art == 421 ? "Dauerfristverlängerung" : "Umsatzsteuer-Voranmeldung";
					frmFiListe offen;
					fenster.TryGetValue(art, out offen);
					fenster[art] = frmFiListe.ÖffnenOderZeigen(offen, this, Basis.Int.NLSTranslate(titel), "fibu_ustva", "i_jahr", "");
					break;
			}
		}
	}
}

/*
 * Hidden report field for the recapitulative statement; lParam chooses between the check and the
 * statement itself, each with its own window.
 */
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// verstecktes Reportfeld des MDI-Fensters: Zusammenfassende Meldung
	public class clsFi_dfRSZM : SalDataField
	{
		private readonly Dictionary<int, frmFiListe> fenster = new Dictionary<int, frmFiListe>();

		public clsFi_dfRSZM()
		{
			Visible = false;
			TabStop = false;
			WindowActions += clsFi_dfRSZM_WindowActions;
		}

		private void clsFi_dfRSZM_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					int art = (int)e.LParam;
					// lParam 442 gives the "ZM-Verprobung" title, every other value the plain
					// statement; the kind is also the dictionary key, so the two lists open in
					// separate windows over fibu_zm.
					string titel = art == 442 ? "ZM-Verprobung" : "Zusammenfassende Meldung";
					frmFiListe offen;
					fenster.TryGetValue(art, out offen);
					fenster[art] = frmFiListe.ÖffnenOderZeigen(offen, this, Basis.Int.NLSTranslate(titel), "fibu_zm", "i_jahr", "");
					break;
			}
		}
	}
}

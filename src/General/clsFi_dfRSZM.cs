using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Hidden report field of the MDI window for the EU sales list: a click opens the report (lParam: 0
	/// Zusammenfassende Meldung, 442 ZM-Verprobung) over the figures of the open firm (fibu_zm), or brings it to the front.
	/// </summary>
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
					string titel = art == 442 ? "ZM-Verprobung" : "Zusammenfassende Meldung";
					frmFiListe offen;
					fenster.TryGetValue(art, out offen);
					fenster[art] = frmFiListe.ÖffnenOderZeigen(offen, this, Basis.Int.NLSTranslate(titel), "fibu_zm", "i_jahr", "");
					break;
			}
		}
	}
}

/*
 * Hidden field that opens or brings forward one list window per layout code taken from wParam, and
 * names those windows through the static helpers Bezeichnung and Titel.
 */
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// verstecktes Feld des MDI-Fensters: öffnet die Zeilen eines Aufbaus (wParam: Aw_GuVBilAufbaukennung)
	public class clsFiCi_GuVBilanzAufbau : SalDataField
	{
		/// <summary>
		/// Holds one window per layout code; ÖffnenOderZeigen's result replaces the entry, so a
		/// later click with the same code works with that window.
		/// </summary>
		private readonly Dictionary<int, frmFiListe> fenster = new Dictionary<int, frmFiListe>();

		public clsFiCi_GuVBilanzAufbau()
		{
			Visible = false;
			TabStop = false;
			WindowActions += clsFiCi_GuVBilanzAufbau_WindowActions;
		}

		public static SalString Bezeichnung(SalNumber kennung)
		{
			switch ((Aw_GuVBilAufbaukennung)(int)kennung)
			{
				case Aw_GuVBilAufbaukennung.aw_GuV: return Basis.Int.NLSTranslate("GuV");
				case Aw_GuVBilAufbaukennung.aw_GuV_HR: return Basis.Int.NLSTranslate("GuV (HR)");
				case Aw_GuVBilAufbaukennung.aw_Bilanz: return Basis.Int.NLSTranslate("Bilanz");
				case Aw_GuVBilAufbaukennung.aw_Eröff_Bilanz: return Basis.Int.NLSTranslate("Eröffnungsbilanz");
				// An unknown code falls back to the bare number, so code 7 gives "7" and Titel
				// then yields the translated "Aufbau" followed by " 7".
				default: return kennung.ToString();
			}
		}

		public static SalString Titel(SalNumber kennung)
		{
			return Basis.Int.NLSTranslate("Aufbau") + " " + Bezeichnung(kennung);
		}

		private void clsFiCi_GuVBilanzAufbau_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					int kennung = (int)e.WParam;
					frmFiListe offen;
					// For a code not seen before TryGetValue leaves offen null; the code also goes
					// into the last argument, e.g. 3 gives "si_aufbauid = 3".
					fenster.TryGetValue(kennung, out offen);
					fenster[kennung] = frmFiListe.ÖffnenOderZeigen(offen, this, Titel(kennung), "fibu_aufbau", "si_index", "si_aufbauid = " + kennung.ToString());
					break;
			}
		}
	}
}

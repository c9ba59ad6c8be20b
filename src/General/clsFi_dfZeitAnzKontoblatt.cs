/*
 * When the user clicks this hidden field, it fills its own ZeitAus with a period range and then
 * opens an account sheet, or brings an already open one to the front. The range comes from the
 * global drilldown range when the global drilldown action matches wParam and a start year is set.
 * Otherwise it comes from the global variable fiscal-year periods. Open sheets are remembered in a
 * dictionary keyed by account, period text and mandant. The same ZeitAus object is passed to every
 * sheet it creates.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// verstecktes Feld des MDI-Fensters, das ein Kontoblatt öffnet (wParam: Aktion, lParam: Konto)
	public class clsFi_dfZeitAnzKontoblatt : SalDataField
	{
		public fcFi_ZeitAus ZeitAus = new fcFi_ZeitAus();

		private readonly System.Collections.Generic.Dictionary<string, frmFKtoBlatt> blätter = new System.Collections.Generic.Dictionary<string, frmFKtoBlatt>();

		public clsFi_dfZeitAnzKontoblatt()
		{
			Visible = false;
			TabStop = false;
			WindowActions += clsFi_dfZeitAnzKontoblatt_WindowActions;
		}

		private void clsFi_dfZeitAnzKontoblatt_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					clsFi_dfZeitAnzKontoblatt_OnSAM_Click(sender, e);
					break;
			}
		}

		private void clsFi_dfZeitAnzKontoblatt_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.WaitCursor(true);
			SalNumber mandant = ZeitAus.nDrilldownMandant;
			fcFi_ZeitAus drilldown = Var.Statics.gFiDrillDownZeitAus;
			// The drilldown range is used only if the global action equals this click's wParam, so
			// a leftover drilldown for another action falls back to the variable periods.
			if (Var.Statics.gnFiDrillDownAktion == e.WParam && !drilldown.nKaJahrVon.IsNull)
			{
				ZeitAus.SetzePerioden(drilldown.nKaJahrVon, drilldown.nAbsPeriodeVon, drilldown.nKaJahrBis, drilldown.nAbsPeriodeBis);
			}
			else
			{
				ZeitAus.SetzeGeschäftsjahrPerioden(Var.Statics.gnFi_VariabelPerJahrVon, Var.Statics.gnFi_VariabelPerPeriodeVon, Var.Statics.gnFi_VariabelPerJahrBis, Var.Statics.gnFi_VariabelPerPeriodeBis);
			}
			ZeitAus.nDrilldownMandant = mandant;
			// The key is account, period text and mandant, e.g. lParam 4711, Text "1/2024 -
			// 12/2024" and mandant 0 give "4711|1/2024 - 12/2024|0".
			string schlüssel = e.LParam.ToString() + "|" + (string)ZeitAus.Text() + "|" + mandant.ToString();
			frmFKtoBlatt offen;
			// Closed sheets stay in the dictionary as disposed forms, so the IsDisposed check
			// makes a repeated click open a new sheet instead of showing a dead one.
			if (blätter.TryGetValue(schlüssel, out offen) && !offen.IsDisposed)
			{
				Basis.Int.ZeigeFenster(offen, SalWindowHandle.Null);
			}
			else
			{
				// The indexer overwrites a disposed entry under the same key.
				blätter[schlüssel] = frmFKtoBlatt.CreateWindow(FindForm(), e.LParam, e.WParam, this, ZeitAus, 0);
			}
			Sal.WaitCursor(false);
		}
	}
}

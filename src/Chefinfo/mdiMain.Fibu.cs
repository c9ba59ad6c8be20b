/*
 * Handles the finance display actions of the main MDI window. Each *_WindowActions method routes
 * the user message SAM_User + 402 to an OnPMFi_Anzeige handler. The three balance handlers follow
 * the same steps: a modal dialog fills the item's ZeitAus settings, GuVBilanz.Check validates
 * them, and then a form or table window is created. The other handlers open a lookup table
 * directly, with the menu item as the parent handle. All of them take the request key from
 * Sys.wParam.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;

using Var = Pelsaria.PelsaLin.Basis.Var;

namespace Pelsaria.PelsaLin.Chefinfo
{
	public partial class mdiMain : clsMDIHera
	{
		/// <summary>
		/// Unlike the period and opening variants, this handler passes the global Mandant's
		/// IsKopforNorm result as the fourth dialog argument instead of 0.
		/// </summary>
		private void BilanzAkt_OnPMFi_Anzeige(object sender, WindowActionsEventArgs e)
		{
			// The action is marked handled first, so it counts as handled even when the dialog is
			// cancelled or the check fails.
			e.Handled = (SalBoolean)true;
		
			// The dialog writes the user's choices into ZeitAus. A false result ends the action
			// with Return false and the wait cursor turned off.
			if (!dlgFiAGuVBilanz.ModalDialog(this, BilanzAkt.ZeitAus, Sys.wParam, ((SalNumber)((Var.Statics.GlobalMandant).IsKopforNorm())), (SalNumber)0)) {
				Sal.WaitCursor((SalBoolean)false);
				e.Return = (SalNumber)(SalBoolean)false;
				return;
			}
		
			// Validates the chosen Auswertungskreis and AufbauID for the wParam key before any
			// window opens. On failure, Return is false and nothing is created.
			if (!GuVBilanz.Check(Sys.wParam, BilanzAkt.ZeitAus.i_nAuswertungskreis, BilanzAkt.ZeitAus.nAufbauID)) {
				e.Return = (SalNumber)(SalBoolean)false;
				return;
			}
		
			Sal.WaitCursor((SalBoolean)false);
			// nAusgabeArt 1 opens the form view and 4 opens the table view. Any other value opens
			// nothing and leaves hWndAnzeige as it was.
			if (BilanzAkt.ZeitAus.nAusgabeArt == 1) {
				BilanzAkt.hWndAnzeige = ((SalWindowHandle)(frmFiFGuVBilanz.CreateWindow(this, BilanzAkt.ZeitAus, ((SalWindowHandle)(BilanzAkt)))));
			} else if (BilanzAkt.ZeitAus.nAusgabeArt == 4) {
		
				BilanzAkt.hWndAnzeige = ((SalWindowHandle)(tblFiTGuVBilanz.CreateWindow(this, BilanzAkt.ZeitAus, ((SalWindowHandle)(BilanzAkt)))));
			}

		}
		/// <summary>
		/// Only SAM_User + 402 is dispatched; every other action falls through without being marked
		/// handled.
		/// </summary>
		private void BilanzPer_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case Sys.SAM_User + 402:
					BilanzPer_OnPMFi_Anzeige(sender, e);
					break;
			}
		}

		/// <summary>
		/// Same steps as the current-balance handler, but with 0 as the fourth dialog argument.
		/// </summary>
		private void BilanzPer_OnPMFi_Anzeige(object sender, WindowActionsEventArgs e)
		{
			e.Handled = (SalBoolean)true;
		
			if (!dlgFiAGuVBilanz.ModalDialog(this, BilanzPer.ZeitAus, Sys.wParam, (SalNumber)0, (SalNumber)0)) {
				Sal.WaitCursor((SalBoolean)false);
				e.Return = (SalNumber)(SalBoolean)false;
				return;
			}
		
			if (!GuVBilanz.Check(Sys.wParam, BilanzPer.ZeitAus.i_nAuswertungskreis, BilanzPer.ZeitAus.nAufbauID)) {
				e.Return = (SalNumber)(SalBoolean)false;
				return;
			}
		
			Sal.WaitCursor((SalBoolean)false);
			if (BilanzPer.ZeitAus.nAusgabeArt == 1) {
				BilanzPer.hWndAnzeige = ((SalWindowHandle)(frmFiFGuVBilanz.CreateWindow(this, BilanzPer.ZeitAus, ((SalWindowHandle)(BilanzPer)))));
			} else if (BilanzPer.ZeitAus.nAusgabeArt == 4) {
		
				BilanzPer.hWndAnzeige = ((SalWindowHandle)(tblFiTGuVBilanz.CreateWindow(this, BilanzPer.ZeitAus, ((SalWindowHandle)(BilanzPer)))));
			}

		}
		private void BilanzEröff_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case Sys.SAM_User + 402:
					BilanzEröff_OnPMFi_Anzeige(sender, e);
					break;
			}
		}

		/// <summary>
		/// Same steps as the period handler, including 0 as the fourth dialog argument, applied to
		/// the opening-balance item.
		/// </summary>
		private void BilanzEröff_OnPMFi_Anzeige(object sender, WindowActionsEventArgs e)
		{
			e.Handled = (SalBoolean)true;
		
			if (!dlgFiAGuVBilanz.ModalDialog(this, BilanzEröff.ZeitAus, Sys.wParam, (SalNumber)0, (SalNumber)0)) {
				Sal.WaitCursor((SalBoolean)false);
				e.Return = (SalNumber)(SalBoolean)false;
				return;
			}
		
			if (!GuVBilanz.Check(Sys.wParam, BilanzEröff.ZeitAus.i_nAuswertungskreis, BilanzEröff.ZeitAus.nAufbauID)) {
				e.Return = (SalNumber)(SalBoolean)false;
				return;
			}
		
			Sal.WaitCursor((SalBoolean)false);
			if (BilanzEröff.ZeitAus.nAusgabeArt == 1) {
				BilanzEröff.hWndAnzeige = ((SalWindowHandle)(frmFiFGuVBilanz.CreateWindow(this, BilanzEröff.ZeitAus, ((SalWindowHandle)(BilanzEröff)))));
			} else if (BilanzEröff.ZeitAus.nAusgabeArt == 4) {
		
				BilanzEröff.hWndAnzeige = ((SalWindowHandle)(tblFiTGuVBilanz.CreateWindow(this, BilanzEröff.ZeitAus, ((SalWindowHandle)(BilanzEröff)))));
			}

		}
		private void BuchText_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case Sys.SAM_User + 402:
					BuchText_OnPMFi_Anzeige(sender, e);
					break;
			}
		}

		/// <summary>
		/// Opens the table with no dialog or check, and the returned handle is not kept.
		/// </summary>
		private void BuchText_OnPMFi_Anzeige(object sender, WindowActionsEventArgs e)
		{
			e.Handled = (SalBoolean)true;
		
		
			tblVBuText.CreateWindow(this, ((SalWindowHandle)(BuchText)));

		}
		private void Steuerart_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case Sys.SAM_User + 402:
					Steuerart_OnPMFi_Anzeige(sender, e);
					break;
			}
		}

		/// <summary>
		/// Same direct pattern, opening the tax-type table under Steuerart.
		/// </summary>
		private void Steuerart_OnPMFi_Anzeige(object sender, WindowActionsEventArgs e)
		{
			e.Handled = (SalBoolean)true;
		
		
			tblVSteArt.CreateWindow(this, ((SalWindowHandle)(Steuerart)));

		}
		private void Steuerklasse_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case Sys.SAM_User + 402:
					Steuerklasse_OnPMFi_Anzeige(sender, e);
					break;
			}
		}

		/// <summary>
		/// Same direct pattern, opening the tax-class table under Steuerklasse.
		/// </summary>
		private void Steuerklasse_OnPMFi_Anzeige(object sender, WindowActionsEventArgs e)
		{
			e.Handled = (SalBoolean)true;
		
		
			tblVSteKlasse.CreateWindow(this, ((SalWindowHandle)(Steuerklasse)));

		}
		private void Steuertabelle_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case Sys.SAM_User + 402:
					Steuertabelle_OnPMFi_Anzeige(sender, e);
					break;
			}
		}

		/// <summary>
		/// Same direct pattern, opening the tax-rate table under Steuertabelle.
		/// </summary>
		private void Steuertabelle_OnPMFi_Anzeige(object sender, WindowActionsEventArgs e)
		{
			e.Handled = (SalBoolean)true;
		
		
			tblVSteSatz.CreateWindow(this, ((SalWindowHandle)(Steuertabelle)));

		}
		/// <summary>
		/// Only SAM_Create is dispatched for this button.
		/// </summary>
		private void pbJournal_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType) {
				case Sys.SAM_Create:
					pbJournal_OnSAM_Create(sender, e);
					break;
			}
		}

		/// <summary>
		/// Marks creation as handled and does no other work.
		/// </summary>
		private void pbJournal_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = (SalBoolean)true;
		}
	}
}

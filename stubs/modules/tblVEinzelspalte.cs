// Stellvertreter für die Einzelspalten (tblVEinzelspalte von General): cif_einzelspalte
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	public class tblVEinzelspalte : frmStandInListe
	{
		public const int FensterNummer = 6;

		public tblVEinzelspalte()
		{
			WindowActions += tblVEinzelspalte_WindowActions;
		}

		public static tblVEinzelspalte CreateWindow(Control owner, SalWindowHandle hWndAufrufer)
		{
			tblVEinzelspalte fenster = new tblVEinzelspalte();
			fenster.Einrichten(Var.Statics.CiFenster.Name(FensterNummer), "cif_einzelspalte", "", hWndAufrufer);
			App.Statics.tblVEinzelspalte = fenster;
			Var.Statics.CiFenster.Create(FensterNummer, fenster, hWndAufrufer);
			fenster.Öffnen(owner);
			return fenster;
		}

		private void tblVEinzelspalte_WindowActions(object sender, WindowActionsEventArgs e)
		{
			// vom MDI-Fenster: lParam ist der Schlüssel der Zeile
			if (e.ActionType == 16687)
			{
				e.Handled = true;
				Zeigen(e.LParam);
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (App.Statics.tblVEinzelspalte == this)
			{
				App.Statics.tblVEinzelspalte = null;
				Var.Statics.CiFenster.Destroy(FensterNummer);
			}
			base.OnFormClosed(e);
		}
	}
}

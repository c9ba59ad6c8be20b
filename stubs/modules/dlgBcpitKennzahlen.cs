// Stellvertreter für den Kennzahlen-Dialog des Business Cockpits (dlgBcpitKennzahlen): die Kennzahlen (fibu_kennzahl)
using System.Windows.Forms;
using Pelsaria.PelsaLin.General;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Chefinfo
{
	public class dlgBcpitKennzahlen : frmStandInListe
	{
		public const int FensterNummer = 25;

		public static SalNumber ModalDialog(Control owner)
		{
			using (dlgBcpitKennzahlen dialog = new dlgBcpitKennzahlen())
			{
				dialog.Einrichten(General.Var.Statics.CiFenster.Name(FensterNummer), "fibu_kennzahl", "i_kennzahl_refid", SalWindowHandle.Null);
				App.Statics.dlgBcpitKennzahlen = dialog;
				General.Var.Statics.CiFenster.Create(FensterNummer, dialog);
				try
				{
					return dialog.ShowDialog(owner);
				}
				finally
				{
					General.Var.Statics.CiFenster.Destroy(FensterNummer);
					App.Statics.dlgBcpitKennzahlen = null;
				}
			}
		}
	}
}

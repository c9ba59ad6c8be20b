// Stand-in for the Business Cockpit's key-figure dialog (dlgBcpitKennzahlen): lists the key figures (fibu_kennzahl) it offers.
using System.Windows.Forms;
using Pelsaria.PelsaLin.General;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>The key figures of the open firm (fibu_kennzahl) for the Business Cockpit, modal; Chefinfo window 25.</summary>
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

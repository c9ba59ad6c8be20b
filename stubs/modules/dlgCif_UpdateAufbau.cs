// Stand-in for the dialog that updates the Chefinfo layouts from the FIBU accounts (dlgCif_UpdateAufbau of General): lists the layouts (cif_auswertung).
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Shows the Chefinfo layouts (cif_auswertung) that an update would take the new FIBU accounts into; the update
	/// itself belongs to the financial accounting, which this program does not contain: the dialog says so and
	/// returns 0 (nothing updated).
	/// </summary>
	public class dlgCif_UpdateAufbau : frmStandInListe
	{
		public static SalNumber ModalDialog(Control owner, SalNumber nHilfe)
		{
			using (dlgCif_UpdateAufbau dialog = new dlgCif_UpdateAufbau())
			{
				dialog.Einrichten(Basis.Int.NLSTranslate("Aufbauten aktualisieren"), "cif_auswertung", "i_auswert_refid", SalWindowHandle.Null);
				dialog.Shown += (s, e) => dialog.lblHinweis.Text = Basis.Int.NLSTranslate("Die Aktualisierung der Aufbauten aus den Konten gehört zur Finanzbuchhaltung und ist hier nicht enthalten.") + " " + dialog.lblHinweis.Text;
				dialog.ShowDialog(owner);
				return 0;
			}
		}
	}
}

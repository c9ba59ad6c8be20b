// Stellvertreter für dlgCif_UpdateAufbau von General: die Aufbauten (cif_auswertung); das Aktualisieren aus den Konten gehört zur FiBu
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class dlgCif_UpdateAufbau : frmStandInListe
	{
		public static SalNumber ModalDialog(Control owner, SalNumber nHilfe)
		{
			// Lists cif_auswertung only; always returns 0.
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

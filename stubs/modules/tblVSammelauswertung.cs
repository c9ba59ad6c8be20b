// Stellvertreter für die Sammelauswertungen (tblVSammelauswertung): cif_sammelauswertung
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class tblVSammelauswertung : frmStandInListe
	{
		public SalBoolean bÄndern;

		public static SalWindowHandle CreateWindow(Control owner, SalWindowHandle hWndAufrufer, SalBoolean bÄndern)
		{
			tblVSammelauswertung fenster = new tblVSammelauswertung { bÄndern = bÄndern };
			fenster.Einrichten(Basis.Int.NLSTranslate("Sammelauswertung"), "cif_sammelauswertung", "i_sammel_refid", hWndAufrufer);
			fenster.Öffnen(owner);
			return fenster;
		}
	}
}

// Stand-in for the window of the collective evaluations (tblVSammelauswertung): a plain list of cif_sammelauswertung.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>The collective evaluations of the open firm (cif_sammelauswertung); bÄndern: the user may change them.</summary>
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

// Stand-in for the FIBU window of the tax classes (tblVSteKlasse of the FIBU module): a plain list of fibu_steuerklasse.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Steuerklassen of the open firm (fibu_steuerklasse); opened by the MDI's hidden field, which it answers.</summary>
	public class tblVSteKlasse : tblFiListeMitAufrufer
	{
		public static tblVSteKlasse CreateWindow(Control owner, SalWindowHandle hWndAufrufer)
		{
			tblVSteKlasse fenster = new tblVSteKlasse();
			fenster.Einrichten(Basis.Int.NLSTranslate("Steuerklassen"), "fibu_steuerklasse", "i_st_klasse_refid", "", hWndAufrufer);
			fenster.Öffnen(owner);
			return fenster;
		}
	}
}

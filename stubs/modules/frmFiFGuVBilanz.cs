// Stand-in for the FIBU's GuV/Bilanz form window (frmFiFGuVBilanz of General): the lines of the chosen layout (fibu_aufbau) for the range.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>A GuV or Bilanz (Formular): the lines of layout ZeitAus.nAufbauID (fibu_aufbau), titled with the range.</summary>
	public class frmFiFGuVBilanz : frmStandInListe
	{
		public static frmFiFGuVBilanz CreateWindow(Control owner, fcFi_ZeitAus zeitAus, SalWindowHandle hWndAufrufer)
		{
			frmFiFGuVBilanz fenster = new frmFiFGuVBilanz();
			SalString titel = clsFiCi_GuVBilanzAufbau.Bezeichnung(zeitAus.nAufbauID) + " " + zeitAus.Text() + " (" + Basis.Int.NLSTranslate("Formular") + ")";
			fenster.Einrichten(titel, "fibu_aufbau", "si_index", SalWindowHandle.Null);
			fenster.Bedingung = "si_aufbauid = " + (string)Basis.Int.SqlFormatInteger(zeitAus.nAufbauID);
			fenster.Öffnen(owner);
			return fenster;
		}

		/// <summary>The window's handle (SalWindowHandle).</summary>
		public SalWindowHandle ToWindowHandle()
		{
			return this;
		}
	}
}

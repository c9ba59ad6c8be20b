// Stand-in for the FIBU's GuV/Bilanz table window (tblFiTGuVBilanz of General): the lines of the chosen layout (fibu_aufbau) for the range.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>A GuV or Bilanz (Tabelle): the lines of layout ZeitAus.nAufbauID (fibu_aufbau), titled with the range.</summary>
	public class tblFiTGuVBilanz : frmStandInListe
	{
		public static tblFiTGuVBilanz CreateWindow(Control owner, fcFi_ZeitAus zeitAus, SalWindowHandle hWndAufrufer)
		{
			tblFiTGuVBilanz fenster = new tblFiTGuVBilanz();
			SalString titel = clsFiCi_GuVBilanzAufbau.Bezeichnung(zeitAus.nAufbauID) + " " + zeitAus.Text() + " (" + Basis.Int.NLSTranslate("Tabelle") + ")";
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

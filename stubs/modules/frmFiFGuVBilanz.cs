// Stellvertreter für die GuV/Bilanz als Formular (frmFiFGuVBilanz von General): die Zeilen des Aufbaus (fibu_aufbau)
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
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

		public SalWindowHandle ToWindowHandle()
		{
			return this;
		}
	}
}

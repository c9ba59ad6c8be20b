// Stellvertreter für die GuV/Bilanz als Tabelle (tblFiTGuVBilanz von General): die Zeilen des Aufbaus (fibu_aufbau)
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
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

		public SalWindowHandle ToWindowHandle()
		{
			return this;
		}
	}
}

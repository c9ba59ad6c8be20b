// Stellvertreter für die FiBu-Listen und -Reports, die General für die Aktionen des MDI-Fensters öffnet
// (Buchungskreise, Auswertungskreise, Aufbauten, Kontenplan, Summen und Salden, UStVA, Journal): ihre Tabelle
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class frmFiListe : frmStandInListe
	{
		public static frmFiListe CreateWindow(Control owner, SalString titel, string tabelle, string schlüssel)
		{
			return CreateWindow(owner, titel, tabelle, schlüssel, "");
		}

		public static frmFiListe CreateWindow(Control owner, SalString titel, string tabelle, string schlüssel, string bedingung)
		{
			frmFiListe fenster = new frmFiListe();
			fenster.Einrichten(titel, tabelle, schlüssel, SalWindowHandle.Null);
			fenster.Bedingung = bedingung ?? "";
			fenster.Öffnen(owner);
			return fenster;
		}

		public static frmFiListe ÖffnenOderZeigen(frmFiListe offen, Control owner, SalString titel, string tabelle, string schlüssel, string bedingung)
		{
			if (offen != null && !offen.IsDisposed)
			{
				Basis.Int.ZeigeFenster(offen, SalWindowHandle.Null);
				return offen;
			}
			return CreateWindow(owner, titel, tabelle, schlüssel, bedingung);
		}
	}
}

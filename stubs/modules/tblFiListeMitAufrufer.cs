// Basis der Stellvertreter für die Suchfenster von FiBu und KORE, die für einen Aufrufer geöffnet werden:
// die Liste ihrer Tabelle; die übernommene Zeile geht an den Aufrufer
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class tblFiListeMitAufrufer : frmStandInListe
	{
		protected void Einrichten(SalString titel, string tabelle, string schlüssel, string bedingung, SalWindowHandle aufrufer)
		{
			Einrichten(titel, tabelle, schlüssel, aufrufer);
			Bedingung = bedingung ?? "";
			if (aufrufer.Window is clsFi_dfAnzeige feld)
			{
				// das verborgene Feld des MDI-Fensters holt das Fenster nur nach vorn, es übernimmt keine Zeile
				feld.hWndAnzeige = this;
				hWndAufrufer = SalWindowHandle.Null;
			}
		}
	}
}

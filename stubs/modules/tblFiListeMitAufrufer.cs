// Plain base of the stand-ins for the FIBU/KORE look-up windows opened for a caller (texts, tax keys, accounts,
// account groups, cost types/centres/objects): a list of their table that answers the caller with the row taken.
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// A look-up window: lists its table, answers the caller (PM_Hallo, wParam = lParam = the key) and, opened by a
	/// hidden field of the MDI window (clsFi_dfAnzeige), registers with it so that the field brings it to the front
	/// instead of opening it twice (that field takes no row: the window then answers nobody).
	/// </summary>
	public class tblFiListeMitAufrufer : frmStandInListe
	{
		protected void Einrichten(SalString titel, string tabelle, string schlüssel, string bedingung, SalWindowHandle aufrufer)
		{
			Einrichten(titel, tabelle, schlüssel, aufrufer);
			Bedingung = bedingung ?? "";
			if (aufrufer.Window is clsFi_dfAnzeige feld)
			{
				// the MDI's field only keeps the window to bring it to the front; it takes no row
				feld.hWndAnzeige = this;
				hWndAufrufer = SalWindowHandle.Null;
			}
		}
	}
}

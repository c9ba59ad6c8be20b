// Stand-in for the FIBU list and report windows that General opens for the MDI window's actions (Buchungskreise,
// Auswertungskreise, layouts, Kontenplan, Summen und Salden, VAT reports, journal): a plain list of their table.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>A FIBU window listing the rows of one table of the open firm, titled for its purpose.</summary>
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

		/// <summary>Brings the open window to the front, or opens a new one when it is closed.</summary>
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

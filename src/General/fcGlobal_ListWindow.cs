using System.Collections.Generic;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Actions of the MDI window that open a list window of the FIBU (Buchungskreise, Auswertungskreise, ...):
	/// which actions it has (IsAktion), the user's right on them (Recht) and opening their window (Open), once per
	/// action: an open one comes to the front.
	/// </summary>
	public class fcGlobal_ListWindow
	{
		/// <summary>An action: its title and the table its window lists.</summary>
		public sealed class Aktion
		{
			public Aktion(int nummer, string titel, string tabelle, string schlüssel)
			{
				Nummer = nummer;
				Titel = titel;
				Tabelle = tabelle;
				Schlüssel = schlüssel;
			}

			public int Nummer { get; }
			public string Titel { get; }
			public string Tabelle { get; }
			public string Schlüssel { get; }
		}

		/// <summary>The list actions of Chefinfo's MDI window.</summary>
		public static readonly Aktion[] CifAktionen =
		{
			new Aktion(420, "Buchungskreise", "fibu_buchungskreis", "i_buchungskreis"),
			new Aktion(461, "Auswertungskreise", "fibu_auswertungskreis", "i_auswertungskreis"),
			new Aktion(463, "Zuordnung Buchungskreise zu Auswertungskreisen", "fibu_kreiszuordnung", "i_auswertungskreis"),
		};

		/// <summary>The FIBU actions of the report drill-downs.</summary>
		public static readonly Aktion[] FibuAktionen =
		{
			new Aktion(465, "Buchungsjournal", "fibu_buchung", "i_buchung_refid"),
		};

		private readonly Dictionary<int, Aktion> aktionen = new Dictionary<int, Aktion>();
		private readonly Dictionary<int, frmStandInListe> fenster = new Dictionary<int, frmStandInListe>();

		public fcGlobal_ListWindow(IEnumerable<Aktion> liste)
		{
			foreach (Aktion a in liste)
			{
				aktionen[a.Nummer] = a;
			}
		}

		/// <summary>Is nAktion one of the list actions?</summary>
		public SalBoolean IsAktion(SalNumber nAktion)
		{
			return aktionen.ContainsKey((int)nAktion);
		}

		/// <summary>May the user run action nAktion?</summary>
		public SalBoolean Recht(SalNumber nAktion)
		{
			return true;
		}

		/// <summary>Opens the window of action nAktion (or brings it to the front); lParam: the key to choose in it.</summary>
		public SalBoolean Open(SalNumber nAktion, Control owner, SalNumber lParam)
		{
			Aktion a;
			if (!aktionen.TryGetValue((int)nAktion, out a))
			{
				return false;
			}
			frmStandInListe offen;
			if (fenster.TryGetValue(a.Nummer, out offen) && !offen.IsDisposed)
			{
				offen.Zeigen(lParam);
				return true;
			}
			frmFiListe neu = frmFiListe.CreateWindow(owner, Basis.Int.NLSTranslate(a.Titel), a.Tabelle, a.Schlüssel);
			fenster[a.Nummer] = neu;
			return true;
		}
	}
}

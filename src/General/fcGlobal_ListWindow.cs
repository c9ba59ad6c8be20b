/*
 * Maps MDI action numbers to list windows and opens one window per action. The constructor indexes
 * the given actions by number. IsAktion answers whether a number belongs to this instance. Open
 * creates a list window, or brings back the one still open for that action. Open windows are kept
 * per action number, so a window that has been disposed is replaced on the next Open.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// Aktionen des MDI-Fensters, die ein Listenfenster der FIBU öffnen (je Aktion eines; ein offenes kommt nach vorn)
	public class fcGlobal_ListWindow
	{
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

		public static readonly Aktion[] CifAktionen =
		{
			new Aktion(420, "Buchungskreise", "fibu_buchungskreis", "i_buchungskreis"),
			new Aktion(461, "Auswertungskreise", "fibu_auswertungskreis", "i_auswertungskreis"),
			new Aktion(463, "Zuordnung Buchungskreise zu Auswertungskreisen", "fibu_kreiszuordnung", "i_auswertungskreis"),
		};

		public static readonly Aktion[] FibuAktionen =
		{
			new Aktion(465, "Buchungsjournal", "fibu_buchung", "i_buchung_refid"),
		};

		/// <summary>
		/// Filled once by the constructor and only read afterwards.
		/// </summary>
		private readonly Dictionary<int, Aktion> aktionen = new Dictionary<int, Aktion>();
		private readonly Dictionary<int, frmStandInListe> fenster = new Dictionary<int, frmStandInListe>();

		public fcGlobal_ListWindow(IEnumerable<Aktion> liste)
		{
			foreach (Aktion a in liste)
			{
				// This is an indexer assignment, not Add, so a repeated number keeps the last
				// action instead of throwing.
				aktionen[a.Nummer] = a;
			}
		}

		public SalBoolean IsAktion(SalNumber nAktion)
		{
			return aktionen.ContainsKey((int)nAktion);
		}

		// Chefinfo führt keine Rechte je Aktion
		public SalBoolean Recht(SalNumber nAktion)
		{
			return true;
		}

		public SalBoolean Open(SalNumber nAktion, Control owner, SalNumber lParam)
		{
			Aktion a;
			// An unknown number opens nothing and returns false.
			if (!aktionen.TryGetValue((int)nAktion, out a))
			{
				return false;
			}
			frmStandInListe offen;
			// A disposed entry counts as closed and falls through, so a new window overwrites it
			// below.
			if (fenster.TryGetValue(a.Nummer, out offen) && !offen.IsDisposed)
			{
				offen.Zeigen(lParam);
				return true;
			}
			// The title is translated before use, while table and key are passed on unchanged.
			frmFiListe neu = frmFiListe.CreateWindow(owner, Basis.Int.NLSTranslate(a.Titel), a.Tabelle, a.Schlüssel);
			fenster[a.Nummer] = neu;
			return true;
		}
	}
}

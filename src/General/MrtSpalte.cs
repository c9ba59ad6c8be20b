namespace Pelsaria.PelsaLin.General
{
	/// <summary>A component (column) of a report shown or hidden; a hidden one gives its room to the others.</summary>
	public class MrtSpalte
	{
		public string Komponente;
		public bool Sichtbar;

		public MrtSpalte(string komponente, bool sichtbar, bool platzFreigeben)
		{
			Komponente = komponente;
			Sichtbar = sichtbar;
		}
	}
}

/*
 * Says whether one report component, given by name, is shown.
 */
namespace Pelsaria.PelsaLin.General
{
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

namespace Pelsaria.PelsaLin.General
{
	// Aktion einer Report-Komponente (z. B. "dName"): ein Klick sendet der MDI PM_RSNotify. Aktion ist "Nummer,Wert";
	// {Tabelle.Spalte} im Wert steht für die Spalte der geklickten Zeile (oder der ersten Zeile der Tabelle).
	public class MrtAktion
	{
		public string Komponente;
		public string Aktion;
		public string Hinweis;

		public MrtAktion(string komponente, string aktion, string hinweis)
		{
			Komponente = komponente;
			Aktion = aktion;
			Hinweis = hinweis;
		}
	}
}

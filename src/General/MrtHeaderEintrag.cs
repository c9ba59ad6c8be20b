namespace Pelsaria.PelsaLin.General
{
	// Text des Reportkopfs (eine Variable der Vorlage, z. B. eine Spaltenüberschrift)
	public class MrtHeaderEintrag
	{
		public string Name;
		public string Text;

		public MrtHeaderEintrag(string name, string text)
		{
			Name = name;
			Text = text;
		}
	}
}

namespace Pelsaria.PelsaLin.General
{
	/// <summary>A text of the report's header (a variable of the template, e.g. the title of a column).</summary>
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

using System.Collections.Generic;

namespace Pelsaria.PelsaLin.General
{
	// Select-Liste eines Reports: Datenbankspalten und die Variablen (":name"), in die sie gelesen werden
	public class SqlBuilder
	{
		private readonly List<string> spalten = new List<string>();
		private readonly List<string> ziele = new List<string>();

		protected void AddSelectColumn(string spalte, string ziel)
		{
			spalten.Add(spalte);
			ziele.Add(ziel);
		}

		public string GetSelectList() => string.Join(", ", spalten);

		public string GetIntoList() => string.Join(", ", ziele);
	}
}

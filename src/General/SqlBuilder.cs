using System.Collections.Generic;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Select list of a report: database columns and the variables (":name") they are fetched into.</summary>
	public class SqlBuilder
	{
		private readonly List<string> spalten = new List<string>();
		private readonly List<string> ziele = new List<string>();

		/// <summary>Adds a database column and its INTO variable.</summary>
		protected void AddSelectColumn(string spalte, string ziel)
		{
			spalten.Add(spalte);
			ziele.Add(ziel);
		}

		public string GetSelectList() => string.Join(", ", spalten);

		public string GetIntoList() => string.Join(", ", ziele);
	}
}

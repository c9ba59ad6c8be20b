using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>The conditions of a report's WHERE clause, collected in parts (each a condition without WHERE, joined by AND).</summary>
	public class WhereBuilder
	{
		private readonly List<string> teile = new List<string>();

		public WhereBuilder()
		{
		}

		public WhereBuilder(SalString sSql)
		{
			AddPredefinedSql(sSql);
		}

		/// <summary>Adds a condition as written (it may itself hold "AND ..." lines); an empty one is left out.</summary>
		public void AddPredefinedSql(SalString sSql)
		{
			string s = ((string)sSql).Trim();
			if (s.Length > 0)
			{
				teile.Add(s);
			}
		}

		/// <summary>
		/// The conditions: nArt 1 as a list of conditions ("a = 1 AND b = 2", for a caller that adds WHERE itself),
		/// otherwise as a clause ("WHERE a = 1 AND b = 2"); empty when there are none.
		/// </summary>
		public SalString GetSql(SalNumber nArt)
		{
			string s = string.Join("\r\nAND ", teile);
			if (s.Length == 0)
			{
				return SalString.Null;
			}
			return nArt == 1 ? (SalString)s : (SalString)("WHERE " + s);
		}
	}
}

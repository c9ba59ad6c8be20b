using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// Bedingungen der WHERE-Klausel eines Reports, in Teilen gesammelt und mit AND verbunden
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

		public void AddPredefinedSql(SalString sSql)
		{
			string s = ((string)sSql).Trim();
			if (s.Length > 0)
			{
				// The parentheses keep an OR inside one part from binding across the AND between
				// parts.
				teile.Add("(" + s + ")");
			}
		}

		// nArt 1: nur die Bedingungen (der Aufrufer setzt WHERE davor), sonst mit WHERE
		public SalString GetSql(SalNumber nArt)
		{
			string s = string.Join("\r\nAND ", teile);
			// If no part was added, the result is SalString.Null, not an empty WHERE.
			if (s.Length == 0)
			{
				return SalString.Null;
			}
			return nArt == 1 ? (SalString)s : (SalString)("WHERE " + s);
		}
	}
}

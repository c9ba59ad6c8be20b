/*
 * Collects text entries in the order they were added; Get joins them with CRLF, so three entries
 * give two line breaks.
 */
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class fcCif_LiProtokoll
	{
		private readonly List<string> einträge = new List<string>();

		public void Clear()
		{
			einträge.Clear();
		}

		public void Add(SalString sText)
		{
			einträge.Add(sText);
		}

		public SalNumber Count()
		{
			return einträge.Count;
		}

		public SalString Get()
		{
			return string.Join("\r\n", einträge);
		}
	}
}

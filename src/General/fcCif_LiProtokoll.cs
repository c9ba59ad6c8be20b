using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>The log of a load of liquidity data: one text per action.</summary>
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

		/// <summary>Number of entries.</summary>
		public SalNumber Count()
		{
			return einträge.Count;
		}

		/// <summary>The entries, one per line.</summary>
		public SalString Get()
		{
			return string.Join("\r\n", einträge);
		}
	}
}

/*
 * Loads all account identifiers from fibu_kontokennung once per instance, ordered by identifier,
 * into two parallel lists that share the same index. Every accessor calls Laden first. Lookups
 * work in both directions: from identifier to description, and from description, raw or
 * translated, back to identifier.
 */
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.General
{
	// Kontokennungen der FiBu (fibu_kontokennung), gelesen beim ersten Zugriff
	public class fcFi_KtoKennung
	{
		private List<SalNumber> kennungen;
		private List<SalString> beschreibungen;

		private sealed class LadenLocals
		{
			public SalNumber nKennung = 0;
			public SalString sBeschreibung = "";
			public SalNumber nFetch = 0;
		}

		private void Laden()
		{
			// The lists are created before connecting, so a failed connect leaves them empty for
			// this instance and no retry follows.
			if (kennungen != null)
				return;
			kennungen = new List<SalNumber>();
			beschreibungen = new List<SalString>();
			LadenLocals l = new LadenLocals();
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return;
			using (new SqlContext(l))
			{
				if (hSql.PrepareAndExecute(
					"SELECT i_kennung, c_beschreibung\r\n" +
					"FROM fibu_kontokennung\r\n" +
					"ORDER BY i_kennung\r\n" +
					"INTO :nKennung, :sBeschreibung"))
				{
					while (hSql.FetchNext(ref l.nFetch))
					{
						kennungen.Add(l.nKennung);
						beschreibungen.Add(l.sBeschreibung);
					}
				}
			}
			hSql.Disconnect();
		}

		public SalNumber ItemCount()
		{
			Laden();
			return kennungen.Count;
		}

		public SalNumber Item(SalNumber nIndex)
		{
			Laden();
			// With three identifiers, index 2 returns the last one, while index 3 or -1 returns
			// Null.
			return nIndex >= 0 && nIndex < kennungen.Count ? kennungen[(int)nIndex] : SalNumber.Null;
		}

		public SalString GetBeschreibung(SalNumber nKennung)
		{
			Laden();
			int i = kennungen.IndexOf(nKennung);
			return i >= 0 ? beschreibungen[i] : SalString.Null;
		}

		public SalNumber GetKennung(SalString sBeschreibung)
		{
			Laden();
			for (int i = 0; i < kennungen.Count; i++)
			{
				// The first entry whose stored or translated description matches wins. No match
				// gives 0, not Null.
				if (beschreibungen[i] == sBeschreibung || Basis.Int.NLSTranslate(beschreibungen[i]) == sBeschreibung)
					return kennungen[i];
			}
			return 0;
		}
	}
}

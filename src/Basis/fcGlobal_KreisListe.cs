/*
 * Loads, for the current firm, the reference IDs from a table and column given by the caller, in
 * ascending order, and answers lookups from that cached list. Laden must run before the queries;
 * until then the list is empty.
 */
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.Basis
{
	public class fcGlobal_KreisListe
	{
		private readonly string tabelle;
		private readonly string spalte;
		private readonly List<fcGlobal_Kreis> kreise = new List<fcGlobal_Kreis>();

		private sealed class LadenLocals
		{
			public SalNumber nRefID = 0;
			public SalNumber nFetch = 0;
		}

		public fcGlobal_KreisListe(string tabelle, string spalte)
		{
			this.tabelle = tabelle;
			this.spalte = spalte;
		}

		internal SalBoolean Laden(SalSqlHandle hSql)
		{
			kreise.Clear();
			LadenLocals l = new LadenLocals();
			using (new SqlContext(l))
			{
				if (!hSql.PrepareAndExecute(
					"SELECT " + spalte + "\r\n" +
					"FROM " + tabelle + "\r\n" +
					"WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" +
					"ORDER BY " + spalte + "\r\n" +
					"INTO :nRefID"))
					return false;
				while (hSql.FetchNext(ref l.nFetch))
					kreise.Add(new fcGlobal_Kreis { nRefID = l.nRefID });
				// Returns TRUE only when fetching stopped at end of data, not when a fetch failed.
				return l.nFetch == Sys.FETCH_EOF;
			}
		}

		public SalBoolean NurStandardBuchungskreis()
		{
			// Also returns TRUE for an empty list; any non-zero ID makes it FALSE.
			foreach (fcGlobal_Kreis k in kreise)
				if (k.nRefID != 0)
					return false;
			return true;
		}

		public fcGlobal_Kreis GetItemByRefID(SalNumber nRefID)
		{
			foreach (fcGlobal_Kreis k in kreise)
				if (k.nRefID == nRefID)
					return k;
			// A miss returns a new entry with a Null ID, not null.
			return new fcGlobal_Kreis();
		}
	}
}

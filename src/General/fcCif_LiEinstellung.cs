/*
 * Reads the current firm's liquidity planning settings from cif_li_einstellung and caches them for
 * that firm. Both properties call Laden first, so the query runs on first access and again
 * whenever BasisVar.gsFirmRefID no longer matches the cached firm. Zurücksetzen forces the next
 * access to reload. A failed connect or query leaves the cache unset, so the next access tries
 * again.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	// Einstellungen der Liquiditätsplanung des Mandanten (cif_li_einstellung), gelesen beim ersten Zugriff
	public class fcCif_LiEinstellung
	{
		/// <summary>
		/// Firm id of the cached values. Null means nothing is cached yet.
		/// </summary>
		private SalString geladenFür = SalString.Null;
		private SalNumber planGrenze = 0;
		private SalDateTime letzteLadung = SalDateTime.Null;

		private sealed class Locals
		{
			public SalNumber nPlanGrenze = 0;
			public SalDateTime dtLetzteLadung = SalDateTime.Null;
		}

		// Monate ab Beginn eines Reports, ab denen Planzahlen gelten
		public SalNumber i_nPlanGrenze
		{
			get { Laden(); return planGrenze; }
			// Laden runs before the assignment, so a later first load cannot overwrite the value
			// while the firm stays the same.
			set { Laden(); planGrenze = value; }
		}

		public SalDateTime i_dtLetzteLadung
		{
			get { Laden(); return letzteLadung; }
		}

		public void Zurücksetzen()
		{
			geladenFür = SalString.Null;
		}

		private void Laden()
		{
			if (!geladenFür.IsNull && geladenFür == BasisVar.gsFirmRefID)
				return;
			planGrenze = 0;
			letzteLadung = SalDateTime.Null;
			Locals l = new Locals();
			SalSqlHandle hSql = new SalSqlHandle();
			// The return comes before geladenFür is set, so the defaults 0 and Null are returned
			// now and the next access retries.
			if (!hSql.Connect())
				return;
			try
			{
				using (new SqlContext(l))
				{
					SalNumber fetch = 0;
					if (hSql.PrepareAndExecute("SELECT si_plangrenze, dt_letzte_ladung FROM cif_li_einstellung WHERE i_firm_refid = "
						+ BasisVar.gsFirmRefID + "\r\nINTO :nPlanGrenze, :dtLetzteLadung"))
					{
						if (hSql.FetchNext(ref fetch))
						{
							planGrenze = l.nPlanGrenze.IsNull ? (SalNumber)0 : l.nPlanGrenze;
							letzteLadung = l.dtLetzteLadung;
						}
						// This is set even when no row was fetched, so a firm without settings
						// caches the defaults 0 and Null.
						geladenFür = BasisVar.gsFirmRefID;
					}
				}
			}
			finally
			{
				hSql.Disconnect();
			}
		}
	}
}

using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Settings of the liquidity planning of the open firm (cif_li_einstellung), read when first asked for the firm:
	/// the plan limit (months after the start of a report from which plan figures count) and the time of the last load.
	/// </summary>
	public class fcCif_LiEinstellung
	{
		private SalString geladenFür = SalString.Null;
		private SalNumber planGrenze = 0;
		private SalDateTime letzteLadung = SalDateTime.Null;

		private sealed class Locals
		{
			public SalNumber nPlanGrenze = 0;
			public SalDateTime dtLetzteLadung = SalDateTime.Null;
		}

		/// <summary>Months from the start of a report to the plan limit (0 when the firm has no setting).</summary>
		public SalNumber i_nPlanGrenze
		{
			get { Laden(); return planGrenze; }
			set { Laden(); planGrenze = value; }
		}

		/// <summary>When the liquidity data were loaded last (Null: never).</summary>
		public SalDateTime i_dtLetzteLadung
		{
			get { Laden(); return letzteLadung; }
		}

		/// <summary>Reads the settings again at the next use.</summary>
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

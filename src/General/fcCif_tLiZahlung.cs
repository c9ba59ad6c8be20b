using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Access to the loaded payments of the liquidity planning (cif_li_zahlung): Get selects the firm's payments (one by its
	/// number, or those of further conditions "AND ..."), Fetch reads them one by one.
	/// </summary>
	public class fcCif_tLiZahlung
	{
		public SalSqlHandle hSql = SalSqlHandle.Null;
		/// <summary>The amount loaded, in the firm's currency.</summary>
		public SalNumber i_nEigenBrutto = 0;
		/// <summary>The correction entered for it (added in the report).</summary>
		public SalNumber i_nEigenKorrektur = 0;

		private bool eigeneVerbindung;

		public SalBoolean Connect()
		{
			if (hSql != null && hSql.IsConnected)
				return true;
			hSql = new SalSqlHandle();
			eigeneVerbindung = hSql.Connect();
			return eigeneVerbindung;
		}

		public SalBoolean Disconnect()
		{
			if (!eigeneVerbindung || hSql == null || !hSql.IsConnected)
				return false;
			eigeneVerbindung = false;
			return hSql.Disconnect();
		}

		/// <summary>Selects the payment <paramref name="nZahlungRefID"/> (Null: all) of the firm that meet <paramref name="sAnd"/> ("AND ..."), by due date.</summary>
		public SalBoolean Get(SalNumber nZahlungRefID, SalString sAnd)
		{
			if (!Connect())
				return false;
			string sql = "SELECT dec_eigen_brutto, COALESCE(dec_eigen_korrektur, 0)\r\nFROM cif_li_zahlung\r\nWHERE i_firm_refid = " + BasisVar.gsFirmRefID
				+ (nZahlungRefID.IsNull ? "" : " AND i_zahlung_refid = " + nZahlungRefID.ToString(0))
				+ (string)sAnd
				+ "\r\nORDER BY d_netto_faellig, i_zahlung_refid"
				+ "\r\nINTO :i_nEigenBrutto, :i_nEigenKorrektur";
			using (new SqlContext(this))
			{
				return hSql.PrepareAndExecute(sql);
			}
		}

		/// <summary>The next payment into the fields; FALSE at the end.</summary>
		public SalBoolean Fetch()
		{
			SalNumber fetch = 0;
			return hSql != null && hSql.IsConnected && hSql.FetchNext(ref fetch);
		}
	}
}

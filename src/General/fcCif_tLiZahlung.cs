/*
 * Reads the own gross amount and the correction of payments from cif_li_zahlung for the current
 * firm. Get builds, prepares and executes the query on its own or a reused connection. Fetch then
 * steps through the rows into i_nEigenBrutto and i_nEigenKorrektur, ordered by net due date and
 * then payment id.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	// Zugriff auf die geladenen Zahlungen der Liquiditätsplanung (cif_li_zahlung)
	public class fcCif_tLiZahlung
	{
		public SalSqlHandle hSql = SalSqlHandle.Null;
		public SalNumber i_nEigenBrutto = 0;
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

		public SalBoolean Get(SalNumber nZahlungRefID, SalString sAnd)
		{
			if (!Connect())
				return false;
			// A Null id selects all payments of the firm. sAnd is appended right after the id
			// condition, so it must begin with a space and AND. COALESCE turns a missing
			// correction into 0.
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

		public SalBoolean Fetch()
		{
			SalNumber fetch = 0;
			return hSql != null && hSql.IsConnected && hSql.FetchNext(ref fetch);
		}
	}
}

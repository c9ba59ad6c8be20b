/*
 * Looks up account nKonto of the current firm in fibu_konto and, on success, copies its name and
 * account kind into the public fields. A Null account or a failed lookup returns false and leaves
 * those fields unchanged.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.General
{
	public class fcFi_Konto
	{
		public SalNumber nKonto = SalNumber.Null;
		public SalString sBezeichnung = "";
		public SalString sKontoArt = "";

		private sealed class Locals
		{
			public SalNumber nKonto = 0;
			public SalString sBezeichnung = "";
			public SalString sKontoArt = "";
			public SalNumber nFetch = 0;
		}

		public SalBoolean BestimmeKonto(SalNumber nArt)
		{
			if (nKonto.IsNull)
			{
				return false;
			}
			Locals l = new Locals { nKonto = nKonto };
			SalSqlHandle h = Basis.Var.Statics.ghSqlFind;
			using (new SqlContext(l))
			{
				string sql = "SELECT c_name, c_kontoart FROM fibu_konto\r\n"
					+ "WHERE i_firm_refid = " + (string)Basis.Var.Statics.gsFirmRefID + " AND i_konto = :nKonto"
					+ (nArt == 0 ? "" : " AND c_kontoart = 'KO'") + "\r\n"
					+ "INTO :sBezeichnung, :sKontoArt";
				// Success requires a fetched row and a fetch status of 0.
				if (h.PrepareAndExecute(sql) && h.FetchNext(ref l.nFetch) && l.nFetch == 0)
				{
					sBezeichnung = l.sBezeichnung;
					sKontoArt = l.sKontoArt;
					return true;
				}
			}
			return false;
		}
	}
}

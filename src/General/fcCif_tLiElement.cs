/*
 * Reads liquidity elements of the current firm from cif_li_element into the four public fields.
 * Get reads one element and can use a caller's handle. Listing goes Prepare, then Execute, then
 * Fetch repeatedly, with each successful Fetch overwriting the fields. Connect reuses any
 * connected hSql and otherwise opens its own, recording that in eigeneVerbindung.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	// Zugriff auf die Liquiditätselemente (cif_li_element): eines mit Get, eine Liste mit Prepare, Execute und Fetch
	public class fcCif_tLiElement
	{
		public SalSqlHandle hSql = SalSqlHandle.Null;
		public SalNumber i_nElementRefID = SalNumber.Null;
		public SalString i_sBezeichnung = "";
		public SalNumber i_nTyp = SalNumber.Null;
		public SalNumber i_nSzenario = SalNumber.Null;

		private const string Spalten = "SELECT i_element_refid, c_bezeichnung, i_typ, i_szenario";
		private const string Ziele = "\r\nINTO :i_nElementRefID, :i_sBezeichnung, :i_nTyp, :i_nSzenario";
		private string statement = "";
		/// <summary>
		/// Disconnect closes hSql only when this flag shows that Connect opened it; a handle
		/// assigned from outside stays open.
		/// </summary>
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

		public void Clear()
		{
			i_nElementRefID = SalNumber.Null;
			i_sBezeichnung = "";
			i_nTyp = SalNumber.Null;
			i_nSzenario = SalNumber.Null;
		}

		public SalBoolean Get(SalSqlHandle h, SalNumber nElementID)
		{
			// Clearing first means a Null id or a failed read always leaves the fields empty
			// rather than holding the previous element.
			Clear();
			if (nElementID.IsNull)
				return false;
			// If no usable handle is passed, Get falls back to this object's own handle and opens
			// it if needed.
			if (h == null || !h.IsConnected)
			{
				Connect();
				h = hSql;
			}
			using (new SqlContext(this))
			{
				SalNumber fetch = 0;
				bool ok = h.PrepareAndExecute(Spalten + "\r\nFROM cif_li_element\r\nWHERE i_firm_refid = " + BasisVar.gsFirmRefID
					+ " AND i_element_refid = " + nElementID.ToString(0) + Ziele) && h.FetchNext(ref fetch);
				if (!ok)
					Clear();
				return ok;
			}
		}

		public SalBoolean Prepare(SalString sFromWhere)
		{
			if (!Connect())
				return false;
			// sFromWhere supplies the FROM and WHERE part, for example "FROM cif_li_element WHERE
			// ...". It sits between the fixed column list and the INTO targets.
			statement = Spalten + "\r\n" + ((string)sFromWhere).Trim() + Ziele;
			using (new SqlContext(this))
			{
				return hSql.Prepare(statement);
			}
		}

		/// <summary>
		/// This only runs the statement last prepared by Prepare on hSql.
		/// </summary>
		public SalBoolean Execute(SalNumber nDummy)
		{
			return hSql != null && hSql.IsConnected && hSql.Execute();
		}

		public SalBoolean Fetch()
		{
			SalNumber fetch = 0;
			return hSql != null && hSql.IsConnected && hSql.FetchNext(ref fetch);
		}
	}
}

using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Access to the elements of the liquidity planning (cif_li_element): one element read by Get, or a list by Prepare/Execute/Fetch.</summary>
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
		private bool eigeneVerbindung;

		/// <summary>Connects the element's cursor (nothing when it is connected).</summary>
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

		/// <summary>Clears the fields.</summary>
		public void Clear()
		{
			i_nElementRefID = SalNumber.Null;
			i_sBezeichnung = "";
			i_nTyp = SalNumber.Null;
			i_nSzenario = SalNumber.Null;
		}

		/// <summary>Reads element <paramref name="nElementID"/> of the open firm on <paramref name="h"/> (the element's cursor when that is not connected); FALSE when there is none.</summary>
		public SalBoolean Get(SalSqlHandle h, SalNumber nElementID)
		{
			Clear();
			if (nElementID.IsNull)
				return false;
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

		/// <summary>Prepares the list of elements: <paramref name="sFromWhere"/> is the statement from its FROM on ("FROM cif_li_element WHERE ...").</summary>
		public SalBoolean Prepare(SalString sFromWhere)
		{
			if (!Connect())
				return false;
			statement = Spalten + "\r\n" + ((string)sFromWhere).Trim() + Ziele;
			using (new SqlContext(this))
			{
				return hSql.Prepare(statement);
			}
		}

		/// <summary>Runs the prepared list (the argument is not used).</summary>
		public SalBoolean Execute(SalNumber nDummy)
		{
			return hSql != null && hSql.IsConnected && hSql.Execute();
		}

		/// <summary>The next element of the list into the fields; FALSE at the end.</summary>
		public SalBoolean Fetch()
		{
			SalNumber fetch = 0;
			return hSql != null && hSql.IsConnected && hSql.FetchNext(ref fetch);
		}
	}
}

using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>A Sql Handle of its own for a FiBu job (an element of a SalArray is created when first used).</summary>
	public class fcFi_SqlHandle
	{
		public SalSqlHandle hSql = SalSqlHandle.Null;

		/// <summary>Connects hSql (a new cursor on the database); TRUE when it is connected.</summary>
		public SalBoolean Connect()
		{
			if (hSql.IsConnected)
				return true;
			hSql = new SalSqlHandle();
			return hSql.Connect();
		}

		/// <summary>Closes the cursor.</summary>
		public SalBoolean Disconnect()
		{
			if (!hSql.IsConnected)
				return false;
			SalBoolean bOk = hSql.Disconnect();
			hSql = SalSqlHandle.Null;
			return bOk;
		}
	}
}

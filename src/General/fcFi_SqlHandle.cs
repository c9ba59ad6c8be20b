/*
 * Wraps one SQL handle. Connect reuses it while connected and otherwise opens a new one, while
 * Disconnect closes it, resets it to Null and returns false when nothing was open.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.General
{
	public class fcFi_SqlHandle
	{
		public SalSqlHandle hSql = SalSqlHandle.Null;

		public SalBoolean Connect()
		{
			if (hSql.IsConnected)
				return true;
			hSql = new SalSqlHandle();
			return hSql.Connect();
		}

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

// Ersatz für Pelsaria.PPJ.Runtime: das SAL-Sql-Handle (Cursor) auf PostgreSQL über Npgsql.
using System;
using System.Collections.Generic;
using Npgsql;

namespace Pelsaria.PPJ.Runtime.Sql
{
	// Bindungen gelten im SalContext/SqlContext, der beim Prepare offen ist; ein SELECT wird beim Execute ganz gelesen
	public class SalSqlHandle
	{
		public static readonly SalSqlHandle Null = new SalSqlHandle(true);

		public static Func<SalSqlHandle, bool> DefaultErrorHandler { get; set; }

		private const int FetchOk = 0;
		private const int FetchEof = 1;
		private const int FetchError = -1;

		private readonly bool isNullHandle;
		private SqlStatementText statement;
		private BindScope scope;
		private List<object[]> rows;
		private int nextRow;

		public SalSqlHandle()
		{
		}

		private SalSqlHandle(bool isNull)
		{
			isNullHandle = isNull;
		}

		public bool IsConnected { get; private set; }

		public int ErrorNumber { get; private set; }

		public string ErrorText { get; private set; } = "";

		public int ErrorPosition { get; private set; }

		public string LastStatement { get; private set; } = "";

		public long RowsAffected { get; private set; }

		public static void RegisterGlobals(Type staticHolder)
		{
			SqlBinder.RegisterGlobals(staticHolder);
		}

		public bool Connect()
		{
			ClearError();
			if (isNullHandle)
				return Fail(null, 1, "The null Sql Handle cannot be connected.");
			if (IsConnected)
				return true;
			try
			{
				SqlDatabase.Attach();
				IsConnected = true;
				return true;
			}
			catch (Exception ex)
			{
				return Fail(null, ex);
			}
		}

		public SalBoolean Disconnect()
		{
			ClearError();
			if (!IsConnected)
				return Fail(null, 1, "The Sql Handle is not connected.");
			IsConnected = false;
			statement = null;
			scope = null;
			rows = null;
			try
			{
				SqlDatabase.Detach();
				return true;
			}
			catch (Exception ex)
			{
				return Fail(null, ex);
			}
		}

		public bool Commit(WhenSqlErrorHandler handler = null)
		{
			ClearError();
			if (!IsConnected)
				return Fail(handler, 1, "The Sql Handle is not connected.");
			try
			{
				SqlDatabase.Commit();
				return true;
			}
			catch (Exception ex)
			{
				return Fail(handler, ex);
			}
		}

		public bool Rollback()
		{
			ClearError();
			if (!IsConnected)
				return Fail(null, 1, "The Sql Handle is not connected.");
			try
			{
				SqlDatabase.Rollback();
				return true;
			}
			catch (Exception ex)
			{
				return Fail(null, ex);
			}
		}

		public SalBoolean Prepare(string sql, WhenSqlErrorHandler handler = null)
		{
			ClearError();
			statement = null;
			rows = null;
			LastStatement = sql ?? "";
			if (!IsConnected)
				return Fail(handler, 1, "The Sql Handle is not connected.");
			if (string.IsNullOrWhiteSpace(sql))
				return Fail(handler, 1, "The SQL statement is empty.");
			statement = SqlStatementText.Parse(sql);
			scope = BindScope.Current ?? BindScope.OfCurrentMessage();
			return true;
		}

		public SalBoolean Execute(WhenSqlErrorHandler handler = null)
		{
			ClearError();
			rows = null;
			if (!IsConnected)
				return Fail(handler, 1, "The Sql Handle is not connected.");
			if (statement == null)
				return Fail(handler, 1, "No SQL statement is prepared.");
			SqlStatementText st = statement;
			try
			{
				List<NpgsqlParameter> parameters = new List<NpgsqlParameter>();
				foreach (string name in st.Inputs)
				{
					BindLocation loc = SqlBinder.Resolve(scope, name);
					parameters.Add(SqlBinder.ToParameter(loc.Get(), loc.Type));
				}
				long affected = 0;
				List<object[]> result = SqlDatabase.Run((connection, transaction) =>
				{
					using (NpgsqlCommand cmd = new NpgsqlCommand(st.CommandText, connection, transaction))
					{
						cmd.CommandTimeout = 0;
						foreach (NpgsqlParameter p in parameters)
							cmd.Parameters.Add(p);
						using (NpgsqlDataReader reader = cmd.ExecuteReader())
						{
							List<object[]> read = null;
							if (reader.FieldCount > 0)
							{
								read = new List<object[]>();
								while (reader.Read())
								{
									object[] values = new object[reader.FieldCount];
									reader.GetValues(values);
									read.Add(values);
								}
							}
							while (reader.NextResult())
							{
							}
							affected = read != null ? read.Count : reader.RecordsAffected;
							return read;
						}
					}
				});
				rows = result;
				nextRow = 0;
				RowsAffected = affected;
				return true;
			}
			catch (Exception ex)
			{
				return Fail(handler, ex);
			}
		}

		public SalBoolean PrepareAndExecute(string sql, WhenSqlErrorHandler handler = null)
		{
			if (!Prepare(sql, handler))
				return false;
			return Execute(handler);
		}

		public SalBoolean FetchNext(ref SalNumber fetchResult, WhenSqlErrorHandler handler = null)
		{
			int code = Fetch(handler);
			fetchResult = code;
			return code == FetchOk;
		}

		public object[] CurrentRow { get; private set; }

		public SalNumber FetchNext()
		{
			return Fetch(null);
		}

		private int Fetch(WhenSqlErrorHandler handler)
		{
			ClearError();
			if (!IsConnected)
			{
				Fail(handler, 1, "The Sql Handle is not connected.");
				return FetchError;
			}
			if (rows == null)
			{
				Fail(handler, 1, "The statement has no result set to fetch from.");
				return FetchError;
			}
			if (nextRow >= rows.Count)
				return FetchEof;
			object[] row = rows[nextRow++];
			CurrentRow = row;
			try
			{
				List<string> targets = statement.Targets;
				if (targets.Count > row.Length)
					throw new SqlBindException("The INTO list names " + targets.Count + " variables, the select list has " + row.Length + " columns.");
				for (int i = 0; i < targets.Count; i++)
					SqlBinder.Fetch(SqlBinder.Resolve(scope, targets[i]), row[i]);
				return FetchOk;
			}
			catch (Exception ex)
			{
				Fail(handler, ex);
				return FetchError;
			}
		}

		private void ClearError()
		{
			ErrorNumber = 0;
			ErrorText = "";
			ErrorPosition = 0;
		}

		private bool Fail(WhenSqlErrorHandler handler, Exception ex)
		{
			if (ex is System.Reflection.TargetInvocationException && ex.InnerException != null)
				ex = ex.InnerException;
			if (ex is PostgresException pg)
			{
				int position = statement != null ? statement.ToSalPosition(pg.Position) : 0;
				return Fail(handler, ErrorCode(pg.SqlState), pg.MessageText + (string.IsNullOrEmpty(pg.Detail) ? "" : "\r\n" + pg.Detail), position);
			}
			return Fail(handler, 1, ex.Message);
		}

		private bool Fail(WhenSqlErrorHandler handler, int number, string text, int position = 0)
		{
			ErrorNumber = number;
			ErrorText = text ?? "";
			ErrorPosition = position;
			if (handler != null)
				handler(this);
			else
				DefaultErrorHandler?.Invoke(this);
			return false;
		}

		// der SQLSTATE als Zahl: nur Ziffern wie sie stehen (23505), sonst die seiner Klasse (42P01 -> 42000); sonst 1
		private static int ErrorCode(string sqlState)
		{
			int n;
			if (sqlState == null || sqlState.Length != 5)
				return 1;
			if (int.TryParse(sqlState, out n))
				return n;
			if (int.TryParse(sqlState.Substring(0, 2), out n))
				return n * 1000;
			return 1;
		}
	}
}

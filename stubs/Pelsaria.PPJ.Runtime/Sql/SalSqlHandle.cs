// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL Sql Handle (cursor) on PostgreSQL through Npgsql.
using System;
using System.Collections.Generic;
using Npgsql;

namespace Pelsaria.PPJ.Runtime.Sql
{
	/// <summary>
	/// A SAL Sql Handle: a cursor on the shared connection (<see cref="SqlDatabase"/>). Prepare keeps the SAL text,
	/// turns :binds into parameters and takes INTO :targets off the statement; binds are resolved in the
	/// SalContext/SqlContext open at Prepare, inputs at Execute, INTO targets at FetchNext.
	/// A SELECT's rows are read completely at Execute; FetchNext walks them.
	/// </summary>
	public class SalSqlHandle
	{
		/// <summary>The handle a Sql Handle variable holds before it is connected; it cannot connect.</summary>
		public static readonly SalSqlHandle Null = new SalSqlHandle(true);

		/// <summary>Reports a failed statement when the call was given no When SqlError handler (set by the application).</summary>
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

		/// <summary>Error code of the last call on this handle (0 after a successful one).</summary>
		public int ErrorNumber { get; private set; }

		public string ErrorText { get; private set; } = "";

		/// <summary>0-based position in the SAL statement text where the error was found (0 if unknown).</summary>
		public int ErrorPosition { get; private set; }

		/// <summary>The SAL text of the statement last prepared.</summary>
		public string LastStatement { get; private set; } = "";

		/// <summary>Rows changed by the last INSERT/UPDATE/DELETE, or rows of the last SELECT.</summary>
		public long RowsAffected { get; private set; }

		/// <summary>Static fields and properties of <paramref name="staticHolder"/> become bind variables everywhere (SAL globals).</summary>
		public static void RegisterGlobals(Type staticHolder)
		{
			SqlBinder.RegisterGlobals(staticHolder);
		}

		/// <summary>Attaches the handle to the shared database connection, opening it if needed.</summary>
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

		/// <summary>Closes the cursor; disconnecting the last handle commits and closes the connection.</summary>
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

		/// <summary>Commits the shared transaction (the work of all handles).</summary>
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

		/// <summary>Rolls back the shared transaction (the work of all handles).</summary>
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

		/// <summary>Compiles a SAL statement: binds are looked up later in the context open now.</summary>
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

		/// <summary>Runs the prepared statement with the current values of its binds.</summary>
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

		/// <summary>
		/// Fetches the next row into the INTO targets. TRUE with <paramref name="fetchResult"/> 0 (FETCH_Ok) for a row,
		/// FALSE with 1 (FETCH_EOF) at the end, FALSE with -1 on an error.
		/// </summary>
		public SalBoolean FetchNext(ref SalNumber fetchResult, WhenSqlErrorHandler handler = null)
		{
			int code = Fetch(handler);
			fetchResult = code;
			return code == FetchOk;
		}

		/// <summary>The values of the row fetched last (for lists filled from a select without INTO).</summary>
		public object[] CurrentRow { get; private set; }

		/// <summary>Fetches the next row; returns the fetch code: 0 FETCH_Ok, 1 FETCH_EOF, -1 error.</summary>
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

		/// <summary>
		/// The SQLSTATE as a number: all digits as they stand (23505), otherwise the code of its class (42P01 -> 42000);
		/// 1 for states without a numeric class.
		/// </summary>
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

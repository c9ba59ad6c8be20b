// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: the one database connection all SQL handles share, on Npgsql.
using System;
using System.Data;
using Npgsql;

namespace Pelsaria.PPJ.Runtime.Sql
{
	/// <summary>
	/// The application's database connection. All connected SalSqlHandles share it and its transaction,
	/// as the cursors of one SQLBase connection do: the first statement after a commit or rollback begins
	/// a transaction, a commit or rollback on any handle ends it for all.
	/// </summary>
	public static class SqlDatabase
	{
		private const string StatementSavepoint = "sal_statement";

		private static NpgsqlConnection connection;
		private static NpgsqlTransaction transaction;
		private static int connectedHandles;

		private static string connectionString;

		/// <summary>The Npgsql connection string (built by the Basis module from Chefinfo.ini); another database
		/// closes the open connection, the next statement connects to the new one.</summary>
		public static string ConnectionString
		{
			get { return connectionString; }
			set
			{
				if (value != connectionString)
					Close();
				connectionString = value;
			}
		}

		internal static void Attach()
		{
			Open();
			connectedHandles++;
		}

		/// <summary>A handle disconnects; with the last one the pending transaction is committed and the connection closed.</summary>
		internal static void Detach()
		{
			if (connectedHandles > 0)
				connectedHandles--;
			if (connectedHandles > 0)
				return;
			try
			{
				Commit();
			}
			finally
			{
				Close();
			}
		}

		private static NpgsqlConnection Open()
		{
			if (connection != null && connection.State == ConnectionState.Open)
				return connection;
			Close();
			if (string.IsNullOrEmpty(ConnectionString))
				throw new InvalidOperationException("No database is configured (SqlDatabase.ConnectionString is empty).");
			// PostgreSQL's error detail (e.g. the duplicate key) belongs in the error text the user sees
			NpgsqlConnectionStringBuilder settings = new NpgsqlConnectionStringBuilder(ConnectionString) { IncludeErrorDetail = true };
			NpgsqlConnection c = new NpgsqlConnection(settings.ConnectionString);
			c.Open();
			connection = c;
			return c;
		}

		private static void Close()
		{
			transaction = null;
			if (connection != null)
			{
				connection.Dispose();
				connection = null;
			}
		}

		/// <summary>Runs one statement inside the shared transaction, under a savepoint so that a failure leaves the transaction usable.</summary>
		internal static T Run<T>(Func<NpgsqlConnection, NpgsqlTransaction, T> statement)
		{
			NpgsqlConnection c = Open();
			if (transaction == null || transaction.Connection == null)
				transaction = c.BeginTransaction();
			transaction.Save(StatementSavepoint);
			T result;
			try
			{
				result = statement(c, transaction);
			}
			catch
			{
				RollbackStatement();
				throw;
			}
			transaction.Release(StatementSavepoint);
			return result;
		}

		private static void RollbackStatement()
		{
			if (connection == null || connection.State != ConnectionState.Open)
			{
				// the connection broke: what was not committed is gone; the next statement reconnects
				Close();
				return;
			}
			try
			{
				transaction.Rollback(StatementSavepoint);
			}
			catch (Exception)
			{
				// the transaction is no longer usable: end it so that the next statement begins a new one
				try
				{
					transaction.Rollback();
				}
				catch (Exception)
				{
					Close();
				}
				transaction = null;
			}
		}

		internal static void Commit()
		{
			if (transaction == null)
				return;
			NpgsqlTransaction t = transaction;
			transaction = null;
			try
			{
				t.Commit();
			}
			finally
			{
				t.Dispose();
				if (connection != null && connection.State != ConnectionState.Open)
					Close();
			}
		}

		internal static void Rollback()
		{
			if (transaction == null)
				return;
			NpgsqlTransaction t = transaction;
			transaction = null;
			try
			{
				t.Rollback();
			}
			finally
			{
				t.Dispose();
				if (connection != null && connection.State != ConnectionState.Open)
					Close();
			}
		}
	}
}

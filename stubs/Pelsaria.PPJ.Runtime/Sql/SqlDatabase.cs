// Ersatz für Pelsaria.PPJ.Runtime: die eine Datenbankverbindung, die alle Sql-Handles teilen (Npgsql).
using System;
using System.Data;
using Npgsql;

namespace Pelsaria.PPJ.Runtime.Sql
{
	// alle Sql-Handles teilen Verbindung und Transaktion wie die Cursor einer SQLBase-Verbindung: die erste Anweisung
	// nach Commit oder Rollback beginnt eine, Commit oder Rollback auf irgendeinem Handle beendet sie für alle
	public static class SqlDatabase
	{
		private const string StatementSavepoint = "sal_statement";

		private static NpgsqlConnection connection;
		private static NpgsqlTransaction transaction;
		private static int connectedHandles;

		private static string connectionString;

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
			// die Einzelheiten des Fehlers (z. B. der doppelte Schlüssel) gehören in den Fehlertext, den der Benutzer sieht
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
				// die Verbindung ist abgerissen: nicht Festgeschriebenes ist verloren, die nächste Anweisung verbindet neu
				Close();
				return;
			}
			try
			{
				transaction.Rollback(StatementSavepoint);
			}
			catch (Exception)
			{
				// die Transaktion ist nicht mehr brauchbar: beenden, damit die nächste Anweisung eine neue beginnt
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

// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: bind scope of a function's locals for SQL statements.
using System;

namespace Pelsaria.PPJ.Runtime.Sql
{
	/// <summary>
	/// While open, statements prepared on a SalSqlHandle resolve :binds against <c>locals</c>, then <c>window</c>
	/// (and its parents), then the registered globals.
	/// </summary>
	public sealed class SqlContext : IDisposable
	{
		private BindScope scope;

		public SqlContext(object locals) : this(locals, null)
		{
		}

		public SqlContext(object locals, object window)
		{
			scope = BindScope.Push(window, locals);
		}

		public void Dispose()
		{
			BindScope.Pop(scope);
			scope = null;
		}
	}
}

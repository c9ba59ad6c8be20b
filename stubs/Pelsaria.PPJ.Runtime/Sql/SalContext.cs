// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: bind scope of a window (and a method's locals) for SQL statements.
using System;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PPJ.Runtime.Windows
{
	/// <summary>
	/// While open, statements prepared on a SalSqlHandle resolve :binds against <c>locals</c>, then <c>window</c>
	/// (and its parents), then the registered globals.
	/// </summary>
	public sealed class SalContext : IDisposable
	{
		private BindScope scope;

		public SalContext(object window) : this(window, null)
		{
		}

		public SalContext(object window, object locals)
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

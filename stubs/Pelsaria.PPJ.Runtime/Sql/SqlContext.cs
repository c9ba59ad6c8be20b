// Ersatz für Pelsaria.PPJ.Runtime: Bindebereich der lokalen Variablen einer Funktion; solange er offen ist, suchen
// SQL-Anweisungen :Namen in den lokalen Variablen, im Fenster (und seinen Eltern), dann in den Globalen.
using System;

namespace Pelsaria.PPJ.Runtime.Sql
{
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

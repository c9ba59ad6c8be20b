// Ersatz für Pelsaria.PPJ.Runtime: Bindebereich eines Fensters (und lokaler Variablen) für SQL-Anweisungen.
using System;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PPJ.Runtime.Windows
{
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

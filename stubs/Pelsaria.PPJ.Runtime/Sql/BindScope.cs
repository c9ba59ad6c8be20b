// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: the stack of bind scopes SalContext/SqlContext open.
using System.Collections.Generic;

namespace Pelsaria.PPJ.Runtime.Sql
{
	/// <summary>What a SQL bind name may refer to: a function's locals and the window the code runs in.</summary>
	internal sealed class BindScope
	{
		[System.ThreadStatic]
		private static List<BindScope> stack;

		internal BindScope(object window, object locals)
		{
			Window = window;
			Locals = locals;
		}

		internal object Window { get; }
		internal object Locals { get; }

		/// <summary>The innermost open scope, or null outside any context.</summary>
		internal static BindScope Current
		{
			get { return stack == null || stack.Count == 0 ? null : stack[stack.Count - 1]; }
		}

		/// <summary>Outside any context: the window whose message is being processed (its form), as SAL binds in the
		/// scope of the code that runs; null when no message is being processed.</summary>
		internal static BindScope OfCurrentMessage()
		{
			System.Windows.Forms.Control target = Windows.SalMessaging.CurrentTarget;
			return target == null ? null : new BindScope(Windows.SalWindowTree.FormOf(target) ?? target, null);
		}

		internal static BindScope Push(object window, object locals)
		{
			if (stack == null)
				stack = new List<BindScope>();
			BindScope scope = new BindScope(window, locals);
			stack.Add(scope);
			return scope;
		}

		internal static void Pop(BindScope scope)
		{
			if (stack == null || scope == null)
				return;
			int i = stack.LastIndexOf(scope);
			if (i >= 0)
				stack.RemoveAt(i);
		}
	}
}

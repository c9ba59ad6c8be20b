// Ersatz für Pelsaria.PPJ.Runtime: der Stapel der Bindebereiche, die SalContext und SqlContext öffnen.
using System.Collections.Generic;

namespace Pelsaria.PPJ.Runtime.Sql
{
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

		internal static BindScope Current
		{
			get { return stack == null || stack.Count == 0 ? null : stack[stack.Count - 1]; }
		}

		// außerhalb jedes Kontexts bindet SAL in dem Fenster (seiner Form), dessen Nachricht gerade läuft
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

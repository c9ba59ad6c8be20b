/*
 * Shows a tree as an indented list box. Nodes are Knoten controls, each holding its children in a
 * list under the hidden root outline. InsertChildSorted resolves the parent handle, puts the new
 * node in sorted position and then rebuilds every line of the list from the root. The header text
 * is kept apart from the tree and is set only through the root id.
 */
using System;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// Listbox, die einen Baum eingerückt zeigt
	public class clsTreeViewListBoxExt : SalListBox
	{
		/// <summary>
		/// Root id returned by GetRoot; SetText accepts only this value.
		/// </summary>
		private const int Wurzel = -1;

		public SalString sHeader = "";

		public Basis.clsGlobalNumberBoolStringList Tree = new Basis.clsGlobalNumberBoolStringList();

		public SalNumber GetRoot() => Wurzel;

		public SalBoolean SetText(SalNumber nNode, SalString sText)
		{
			// Any other node id leaves sHeader unchanged and returns false.
			if (nNode != Wurzel)
				return false;
			sHeader = sText;
			return true;
		}

		// ein eigenes Fensterobjekt, damit das Handle eines Knotens nicht Null ist
		private sealed class Knoten : System.Windows.Forms.Control
		{
			internal readonly System.Collections.Generic.List<Knoten> Kinder = new System.Collections.Generic.List<Knoten>();
		}

		/// <summary>
		/// Hidden root; its children are the top-level lines, and the root itself is never listed.
		/// </summary>
		private readonly Knoten outline = new Knoten();

		public SalWindowHandle InsertChildSorted(SalWindowHandle hParent, SalNumber bBereich, SalString sText)
		{
			// A handle to this list box stands for the root. Any other handle must be a Knoten
			// already reachable from outline, otherwise Null is returned.
			Knoten eltern = hParent.Window == this ? outline : hParent.Window as Knoten;
			if (eltern == null || (eltern != outline && !Enthält(outline, eltern)))
				return SalWindowHandle.Null;
			Knoten neu = new Knoten { Text = sText };
			int i = 0;
			// Skips every sibling whose text compares less than or equal to the new text, so equal
			// texts keep insertion order. Example: siblings "A", "C" and new "B" stop i at 1.
			while (i < eltern.Kinder.Count && string.Compare(eltern.Kinder[i].Text, neu.Text, StringComparison.CurrentCulture) <= 0)
				i++;
			eltern.Kinder.Insert(i, neu);
			// The whole list is rebuilt after each insert, so the list index of existing lines can
			// shift.
			Items.Clear();
			Zeige(outline, 0);
			return new SalWindowHandle(neu);
		}

		private static bool Enthält(Knoten k, Knoten gesucht)
		{
			foreach (Knoten kind in k.Kinder)
				if (kind == gesucht || Enthält(kind, gesucht))
					return true;
			return false;
		}

		private void Zeige(Knoten k, int ebene)
		{
			foreach (Knoten kind in k.Kinder)
			{
				// Three spaces per depth level, so a grandchild of the root (depth 2) gets six
				// spaces.
				Items.Add(new string(' ', 3 * ebene) + kind.Text);
				Zeige(kind, ebene + 1);
			}
		}
	}
}

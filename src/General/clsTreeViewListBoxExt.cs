using System;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// List box that shows a tree (a root with a header text and its nodes). The nodes are kept in <see cref="Tree"/>
	/// as (parent node, "is an area", caption); node ids are the indexes Tree.Add returns, the root is -1.
	/// </summary>
	public class clsTreeViewListBoxExt : SalListBox
	{
		/// <summary>Root node id.</summary>
		private const int Wurzel = -1;

		/// <summary>Text of the root node.</summary>
		public SalString sHeader = "";

		/// <summary>The nodes below the root.</summary>
		public Basis.clsGlobalNumberBoolStringList Tree = new Basis.clsGlobalNumberBoolStringList();

		/// <summary>The root node.</summary>
		public SalNumber GetRoot() => Wurzel;

		/// <summary>Sets the caption of a node; for the root the header.</summary>
		public SalBoolean SetText(SalNumber nNode, SalString sText)
		{
			if (nNode != Wurzel)
				return false;
			sHeader = sText;
			return true;
		}

		/// <summary>A node of the outline (InsertChildSorted): a window object of its own, so that its handle is not Null.</summary>
		private sealed class Knoten : System.Windows.Forms.Control
		{
			internal readonly System.Collections.Generic.List<Knoten> Kinder = new System.Collections.Generic.List<Knoten>();
		}

		/// <summary>The nodes directly below the list box (the outline's root is the list box itself).</summary>
		private readonly Knoten outline = new Knoten();

		/// <summary>
		/// Inserts a node with caption <paramref name="sText"/> below the node <paramref name="hParent"/> (a handle
		/// InsertChildSorted returned, or the list box for the top level), after the siblings whose caption sorts before
		/// it, shows the outline indented by level and returns the new node's handle (Null if hParent is no node here).
		/// </summary>
		public SalWindowHandle InsertChildSorted(SalWindowHandle hParent, SalNumber bBereich, SalString sText)
		{
			Knoten eltern = hParent.Window == this ? outline : hParent.Window as Knoten;
			if (eltern == null || (eltern != outline && !Enthält(outline, eltern)))
				return SalWindowHandle.Null;
			Knoten neu = new Knoten { Text = sText };
			int i = 0;
			while (i < eltern.Kinder.Count && string.Compare(eltern.Kinder[i].Text, neu.Text, StringComparison.CurrentCulture) <= 0)
				i++;
			eltern.Kinder.Insert(i, neu);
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
				Items.Add(new string(' ', 3 * ebene) + kind.Text);
				Zeige(kind, ebene + 1);
			}
		}
	}
}

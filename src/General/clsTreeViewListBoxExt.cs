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

		/// <summary>Inserts a node, sorted by caption, below the node window <paramref name="hParent"/>.</summary>
		public SalWindowHandle InsertChildSorted(SalWindowHandle hParent, SalNumber bBereich, SalString sText)
		{
			throw new NotImplementedException("clsTreeViewListBoxExt.InsertChildSorted: insert a node below hParent, sorted by caption, and return the new node's handle (only the unused outline code of frmFMBZuordnung calls it)");
		}
	}
}

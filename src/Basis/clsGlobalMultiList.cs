using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>List box of the Basis module in which several entries can be selected.</summary>
	public class clsGlobalMultiList : SalListBox
	{
		/// <summary>SalListInsertItem at the end; returns the index.</summary>
		public SalNumber AddListItem(SalString sText)
		{
			return AddListItem(-1, sText);
		}

		/// <summary>Several entries can be selected at once.</summary>
		public bool AllowMultipleSelection
		{
			get { return SelectionMode != SelectionMode.One; }
			set { SelectionMode = value ? SelectionMode.MultiExtended : SelectionMode.One; }
		}
	}
}

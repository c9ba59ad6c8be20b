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
	}
}

/*
 * A list box that adds AddListItem(text), which calls the two-argument overload with position -1.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalMultiList : SalListBox
	{
		public SalNumber AddListItem(SalString sText)
		{
			return AddListItem(-1, sText);
		}
	}
}

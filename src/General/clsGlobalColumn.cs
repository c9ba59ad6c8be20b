/*
 * Gives table columns their own class on top of SalTableColumn without adding any behaviour.
 */
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	public class clsGlobalColumn : SalTableColumn
	{
	}
}

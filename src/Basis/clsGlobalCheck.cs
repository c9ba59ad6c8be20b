/*
 * Derives from SalCheckBox without adding or changing any member.
 */
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalCheck : SalCheckBox
	{
	}
}

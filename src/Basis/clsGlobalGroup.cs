/*
 * Derives from SalGroupBox without adding or changing any member.
 */
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalGroup : SalGroupBox
	{
	}
}

/*
 * Load options as single bits (1, 2, 4, 8), combined by OR.
 */
namespace Pelsaria.PelsaLin.General
{
	public enum CI_LIQUI_LoadOptions
	{
		gdat_selected = 1,
		gdat_change = 2,
		gdat_noXform = 4,
		gdat_noLog = 8,
	}
}

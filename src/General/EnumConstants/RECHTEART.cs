/*
 * The write right reuses the value of fcCif_Fenster.RECHT_Schreiben.
 */
namespace Pelsaria.PelsaLin.General.EnumConstants
{
	public enum RECHTEART
	{
		RECHTEART_WRITE = fcCif_Fenster.RECHT_Schreiben,
	}
}

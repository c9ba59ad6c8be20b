namespace Pelsaria.PelsaLin.General.EnumConstants
{
	/// <summary>Rights on a window (clsGlobalTblVerwaltung.inRechteArt), as fcCif_Fenster.Recht gives them.</summary>
	public enum RECHTEART
	{
		RECHTEART_WRITE = fcCif_Fenster.RECHT_Schreiben,
	}
}

namespace Pelsaria.PelsaLin.General
{
	/// <summary>The FIBU layouts (Aufbau, fibu_aufbau.si_aufbauid) of GuV and Bilanz.</summary>
	public enum Aw_GuVBilAufbaukennung
	{
		aw_GuV = 1,
		aw_Bilanz = 2,
		aw_Eröff_Bilanz = 3,
		aw_GuV_HR = 4,
	}
}

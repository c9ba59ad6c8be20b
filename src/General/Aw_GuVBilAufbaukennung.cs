namespace Pelsaria.PelsaLin.General
{
	// Aufbauten von GuV und Bilanz (fibu_aufbau.si_aufbauid)
	public enum Aw_GuVBilAufbaukennung
	{
		aw_GuV = 1,
		aw_Bilanz = 2,
		aw_Eröff_Bilanz = 3,
		aw_GuV_HR = 4,
	}
}

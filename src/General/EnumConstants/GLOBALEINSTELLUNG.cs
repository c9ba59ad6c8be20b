namespace Pelsaria.PelsaLin.General.EnumConstants
{
	// Nummern der globalen Optionen (Basis.Var.Statics.GlobalOption.GetNumber)
	public enum GLOBALEINSTELLUNG
	{
		MANDFARBEN_GELB = 24,
		ZEIGE_CI_REF_ID = 69,
	}
}

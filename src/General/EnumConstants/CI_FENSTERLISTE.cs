namespace Pelsaria.PelsaLin.General.EnumConstants
{
	// Nummern der Chefinfo-Fenster im Register General.Var.Statics.CiFenster
	public enum CI_FENSTERLISTE
	{
		CI_FENSTER_ELEMENT = 18,
	}
}

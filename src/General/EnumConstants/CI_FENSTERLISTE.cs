namespace Pelsaria.PelsaLin.General.EnumConstants
{
	/// <summary>Numbers of the Chefinfo windows in the window register (General.Var.Statics.CiFenster).</summary>
	public enum CI_FENSTERLISTE
	{
		CI_FENSTER_ELEMENT = 18,
	}
}

namespace Pelsaria.PelsaLin.General.EnumConstants
{
	/// <summary>Numbers of the global options (Basis.Var.Statics.GlobalOption.GetNumber).</summary>
	public enum GLOBALEINSTELLUNG
	{
		/// <summary>Colour of the columns that show internal numbers.</summary>
		MANDFARBEN_GELB = 24,
		/// <summary>Show the internal reference numbers.</summary>
		ZEIGE_CI_REF_ID = 69,
	}
}

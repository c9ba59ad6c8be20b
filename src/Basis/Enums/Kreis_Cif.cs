namespace Pelsaria.PelsaLin.Basis.Enums
{
	/// <summary>Chefinfo windows opened through the window list (CiFenster) from other windows.</summary>
	public enum Kreis_Cif
	{
		/// <summary>Kennzahl formulas (tblVKennzahlen, window 16).</summary>
		Kennzahlen = 16,
	}
}

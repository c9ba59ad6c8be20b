namespace Pelsaria.PelsaLin.Basis.Enums
{
	/// <summary>Slots of Chefinfo windows that keep their settings in the profile.</summary>
	public enum Cif_IniFenster
	{
		/// <summary>Import of plan figures (tblImportPlan, window 12).</summary>
		Planzahlen_importieren___tblImportBestellplan___tblImportanforderung___cmbJahr_kop = 12,
	}
}

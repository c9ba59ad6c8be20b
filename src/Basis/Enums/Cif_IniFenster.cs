/*
 * Enum with one member. Its value of 12 is 1000 less than the same-named member of Hilfe_Cif.
 */
namespace Pelsaria.PelsaLin.Basis.Enums
{
	public enum Cif_IniFenster
	{
		Planzahlen_importieren___tblImportBestellplan___tblImportanforderung___cmbJahr_kop = 12,
	}
}

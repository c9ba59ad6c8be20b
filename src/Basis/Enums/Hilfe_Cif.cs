/*
 * Enum of integer context numbers. Most values lie in the 1000 range, and one lies outside it.
 * Kennzahlen and the long Planzahlen member match Kreis_Cif and Cif_IniFenster plus 1000.
 */
namespace Pelsaria.PelsaLin.Basis.Enums
{
	// Kontextnummern der Hilfe von Chefinfo (Modul 1037)
	public enum Hilfe_Cif
	{
		Chefinfo = 1000,
		Aufbau = 1002,
		tblVAuswertung = 1003,
		dlgCif_AufbauÜbernahme = 1004,
		Spaltenaufbau = 1005,
		Spalten = 1006,
		CiSchalelonen = 1008,
		Planzahlen_importieren___tblImportBestellplan___tblImportanforderung___cmbJahr_kop = 1012,
		EDIT_MANDIETRANTENBEREICHE_UND_MID_MANDANTEN_ZUR_STEUERBERATERFREIGABE_ZUWEISEN = 1013,
		Kennzahlen = 1016,
		hilfe_CI_Liqui = 1018,
		FI_703_4 = 7034,
	}
}

namespace Pelsaria.PelsaLin.General
{
	// Elementtypen unter den Namen des Zeilenaufbaus, mit den Werten von CI_LIQUI_ElementenTyp
	public enum CI_LIQUI_ELEMENTE
	{
		Debitoren = CI_LIQUI_ElementenTyp.CI_LIQUI_AUSGANGSRECHNUNG,
		Kreditoren = CI_LIQUI_ElementenTyp.CI_LIQUI_EINGANGSRECHNUNG,
		LiquidiErmittelt = CI_LIQUI_ElementenTyp.CI_LIQUI_EINGANGGELD,
		LiquidiPlanKum = CI_LIQUI_ElementenTyp.CI_LIQUI_ANGEBOT,
		LiquidiPlanEinzel = CI_LIQUI_ElementenTyp.CI_LIQUI_EINKAUF,
		Konto = CI_LIQUI_ElementenTyp.CI_LIQUI_MANUELLE_PLANUNG,
		Sachkonto = CI_LIQUI_ElementenTyp.CI_LIQUI_SALDO,
		// Typen, die das Pflegefenster nicht anbietet
		ZusKonto = 32768,
		Bankkonto = 65536,
		Kostenstelle = 131072,
	}
}

namespace Pelsaria.PelsaLin.General
{
	// Typen der Liquiditätselemente (cif_li_element.i_typ): einzelne Bits, eine Auswahl von Typen ist ihr ODER
	public enum CI_LIQUI_ElementenTyp
	{
		CI_LIQUI_UMSATZERLÖSE = 1,
		CI_LIQUI_EINGANGGELD = 2,
		CI_LIQUI_MATERIALAUFWAND = 4,
		CI_LIQUI_AUSGANGSRECHNUNG = 8,
		CI_LIQUI_LFZ_LIEFERSAKDO = 16,
		CI_LIQUI_MANUELLE_PLANUNG = 32,
		CI_LIQUI_EINKAUF = 64,
		CI_LIQUI_ANGEBOT = 128,
		CI_LIQUI_EINGANGSRECHNUNG = 256,
		CI_LIQUI_SALDO = 512,

		// dieselben Typen unter den Namen des Liquiditätsreports
		Bestand = CI_LIQUI_SALDO,
		ueberFaelligeDebitoren = CI_LIQUI_AUSGANGSRECHNUNG,
		// Typen, die nur der Report kennt (das Pflegefenster bietet sie nicht an)
		ContiBestand = 1024,
		GesamtBestand = 2048,
		Kredit = 4096,
		Festgeld = 8192,
		Darlehen = 16384,
	}
}

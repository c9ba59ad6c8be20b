namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Types of the liquidity planning's elements (cif_li_element.i_typ). The values are single bits, so that a set of
	/// types is their OR (the loader's choice of elements, dlgCiLiquiLoadData). The maintenance window offers the first ten;
	/// the other names are the ones the liquidity report and the line structure use for the same types.
	/// </summary>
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

		/// <summary>Bank balance: the balance of the line's accounts, rolled forward by the report.</summary>
		Bestand = CI_LIQUI_SALDO,
		/// <summary>Receivables (outgoing invoices); the report puts the overdue ones into its first column.</summary>
		ueberFaelligeDebitoren = CI_LIQUI_AUSGANGSRECHNUNG,
		/// <summary>Types the report knows but the maintenance window does not offer.</summary>
		ContiBestand = 1024,
		GesamtBestand = 2048,
		Kredit = 4096,
		Festgeld = 8192,
		Darlehen = 16384,
	}
}

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// The element types under the names of the line structure (tblVCiLiquiZeilenAufbau); same values as
	/// CI_LIQUI_ElementenTyp, plus three types the maintenance window does not offer.
	/// </summary>
	public enum CI_LIQUI_ELEMENTE
	{
		/// <summary>Open items of the customers.</summary>
		Debitoren = CI_LIQUI_ElementenTyp.CI_LIQUI_AUSGANGSRECHNUNG,
		/// <summary>Open items of the suppliers.</summary>
		Kreditoren = CI_LIQUI_ElementenTyp.CI_LIQUI_EINGANGSRECHNUNG,
		/// <summary>Payments received.</summary>
		LiquidiErmittelt = CI_LIQUI_ElementenTyp.CI_LIQUI_EINGANGGELD,
		/// <summary>Sales orders (Auftrag) of the merchandise system.</summary>
		LiquidiPlanKum = CI_LIQUI_ElementenTyp.CI_LIQUI_ANGEBOT,
		/// <summary>Purchase orders (Bestellung) of the merchandise system.</summary>
		LiquidiPlanEinzel = CI_LIQUI_ElementenTyp.CI_LIQUI_EINKAUF,
		/// <summary>Plan figures of the line's accounts (manual planning on a scenario).</summary>
		Konto = CI_LIQUI_ElementenTyp.CI_LIQUI_MANUELLE_PLANUNG,
		/// <summary>Balance of the line's balance-sheet accounts.</summary>
		Sachkonto = CI_LIQUI_ElementenTyp.CI_LIQUI_SALDO,
		ZusKonto = 32768,
		Bankkonto = 65536,
		Kostenstelle = 131072,
	}
}

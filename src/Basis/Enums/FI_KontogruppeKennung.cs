namespace Pelsaria.PelsaLin.Basis.Enums
{
	// Arten der Gruppierung (fibu_gruppierung.si_kennung)
	public enum FI_KontogruppeKennung
	{
		Bilanz = 1,
		eKG = 8,
		Sachkonten = 8,
		KLR = 9,
	}
}

namespace Pelsaria.PelsaLin.Chefinfo
{
	public static class PMFI
	{
		// die Drop-down-Spalte zeigt den Eintrag ihrer Nummernspalte
		public const int SetValue = General.EnumConstants.Constants.PMFI_SETVALUE;
	}
}

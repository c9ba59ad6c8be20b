namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>Messages of the FiBu windows.</summary>
	public static class PMFI
	{
		/// <summary>Asks a drop-down column to show the entry of its number column.</summary>
		public const int SetValue = General.EnumConstants.Constants.PMFI_SETVALUE;
	}
}

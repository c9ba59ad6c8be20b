namespace Pelsaria.PelsaLin.General.Var
{
	/// <summary>Global variables of the General module used by the plan figures.</summary>
	public static partial class Statics
	{
		/// <summary>The FiBu's account codes (Kontokennungen).</summary>
		public static fcFi_KtoKennung FiKtoKennung = new fcFi_KtoKennung();
		/// <summary>The "please wait" notice of long runs.</summary>
		public static fcFi_Hinweis FiHinweis = new fcFi_Hinweis();
	}
}

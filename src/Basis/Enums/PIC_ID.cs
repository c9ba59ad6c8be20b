namespace Pelsaria.PelsaLin.Basis.Enums
{
	/// <summary>Numbers of the button pictures of the Basis picture library.</summary>
	public enum PIC_ID
	{
		PIC_FLATOk = 1,
		SORTIEREN_16 = 80,
		PIC_TASTENFELD = 112,
		bmcAuftrag1 = 180,
	}
}

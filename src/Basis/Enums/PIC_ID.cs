/*
 * Enum of four members whose explicit integer values are unrelated to each other.
 */
namespace Pelsaria.PelsaLin.Basis.Enums
{
	public enum PIC_ID
	{
		PIC_FLATOk = 1,
		SORTIEREN_16 = 80,
		PIC_TASTENFELD = 112,
		bmcAuftrag1 = 180,
	}
}

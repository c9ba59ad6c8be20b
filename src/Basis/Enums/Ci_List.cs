/*
 * Enum of sixteen integer members with explicit, non-contiguous values from 2 to 25; each name
 * ends in its own value.
 */
namespace Pelsaria.PelsaLin.Basis.Enums
{
	public enum Ci_List
	{
		WindowFi_2 = 2,
		WindowFi_5 = 5,
		WindowFi_6 = 6,
		WindowFi_7 = 7,
		WindowFi_8 = 8,
		WindowFi_10 = 10,
		WindowFi_11 = 11,
		WindowFi_12 = 12,
		WindowFi_13 = 13,
		WindowFi_14 = 14,
		WindowFi_15 = 15,
		WindowFi_16 = 16,
		WindowFi_18 = 18,
		WindowFi_20 = 20,
		WindowFi_22 = 22,
		WindowFi_25 = 25,
	}
}

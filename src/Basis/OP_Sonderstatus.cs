/*
 * Lists special status values as an enum; its one member equals 1.
 */
namespace Pelsaria.PelsaLin.Basis
{
	public enum OP_Sonderstatus
	{
		bnStandZumDatum = 1,
	}
}

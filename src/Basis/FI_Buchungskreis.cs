/*
 * Enum of two members with values 1 and 2, declared directly in the Basis namespace.
 */
namespace Pelsaria.PelsaLin.Basis
{
	public enum FI_Buchungskreis
	{
		allgemein_alle = 1,
		Aufrufer_templates = 2,
	}
}

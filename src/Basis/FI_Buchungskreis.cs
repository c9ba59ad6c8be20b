namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>What a Buchungskreis list offers: all circles with an "all" entry, or the circles for templates of the caller.</summary>
	public enum FI_Buchungskreis
	{
		allgemein_alle = 1,
		Aufrufer_templates = 2,
	}
}

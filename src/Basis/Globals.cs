namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Global functions of the Basis module for "using static" (the code imports it; the functions it calls are in Int).</summary>
	public static class Globals
	{
	}
}

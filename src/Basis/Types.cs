namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Global types of the Basis module for "using static" (the code imports it without using a member).</summary>
	public static class Types
	{
	}
}

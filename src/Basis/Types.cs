namespace Pelsaria.PelsaLin.Basis
{
	// leer: der Code bindet die Klasse nur mit "using static" ein
	public static class Types
	{
	}
}

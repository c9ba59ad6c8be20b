/*
 * Exactly two fixed instances, one per window number, pass name lookup and window creation on to
 * the global CiFenster register. The private constructor allows no other window numbers.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Chefinfo
{
	// die beiden Fenster von tblPlanzahl im Chefinfo-Fensterregister: Planzahlen (10) und Sachkonten (11)
	public sealed class Cif_Fenster
	{
		public static readonly Cif_Fenster Planzahlen = new Cif_Fenster(10);
		public static readonly Cif_Fenster Sachkonten = new Cif_Fenster(11);

		private readonly int nFenster;

		private Cif_Fenster(int nFenster)
		{
			this.nFenster = nFenster;
		}

		public SalString Name()
		{
			return General.Var.Statics.CiFenster.Name(nFenster, 0);
		}

		public SalBoolean Create(SalWindowHandle hWnd)
		{
			return General.Var.Statics.CiFenster.Create(nFenster, hWnd);
		}
	}
}

using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>
	/// The two windows of tblPlanzahl in the Chefinfo window register (General CiFenster): the plan scenarios
	/// (Planzahlen, 10) and the account balances before the FiBu start (Sachkonten, 11).
	/// </summary>
	public sealed class Cif_Fenster
	{
		public static readonly Cif_Fenster Planzahlen = new Cif_Fenster(10);
		public static readonly Cif_Fenster Sachkonten = new Cif_Fenster(11);

		private readonly int nFenster;

		private Cif_Fenster(int nFenster)
		{
			this.nFenster = nFenster;
		}

		/// <summary>The window's name (its title and the key of its settings).</summary>
		public SalString Name()
		{
			return General.Var.Statics.CiFenster.Name(nFenster, 0);
		}

		/// <summary>Registers <paramref name="hWnd"/> as the open window.</summary>
		public SalBoolean Create(SalWindowHandle hWnd)
		{
			return General.Var.Statics.CiFenster.Create(nFenster, hWnd);
		}
	}
}

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Special status of open items (Var.Statics.gbOPosSonderstatus).</summary>
	public enum OP_Sonderstatus
	{
		/// <summary>No special status: open items as of today.</summary>
		bnKein = 0,
		/// <summary>Open items as of a given date.</summary>
		bnStandZumDatum = 1,
	}
}

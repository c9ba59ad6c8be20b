namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Special status of open items (Var.Statics.gbOPosSonderstatus).</summary>
	public enum OP_Sonderstatus
	{
		/// <summary>Open items as of a given date.</summary>
		bnStandZumDatum = 1,
	}
}

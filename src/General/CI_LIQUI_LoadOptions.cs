namespace Pelsaria.PelsaLin.General
{
	/// <summary>Options of loading liquidity data (bits).</summary>
	public enum CI_LIQUI_LoadOptions
	{
		/// <summary>Load the lines of the chosen elements.</summary>
		gdat_selected = 1,
		/// <summary>Load only lines changed since their last load (cif_li_zeilenaufbau.i_optionen bit 1).</summary>
		gdat_change = 2,
		/// <summary>Keep the corrections entered for the payments (do not reset them).</summary>
		gdat_noXform = 4,
		/// <summary>Show the log of the actions done.</summary>
		gdat_noLog = 8,
	}
}

/*
 * Flat toolbar button preset with "table_selection_all.png" and the translated title and hint for
 * selecting all entries.
 */
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalPBFlatSelectAll : clsGlobalPBFlat
	{
		public clsGlobalPBFlatSelectAll()
		{
			ImageName = "table_selection_all.png";
			Init(Int.NLSTranslate("Alle"), Int.NLSTranslate("Selektiert alle Einträge."));
		}
	}
}

using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Flat tool bar button "Alle".</summary>
	public class clsGlobalPBFlatSelectAll : clsGlobalPBFlat
	{
		public clsGlobalPBFlatSelectAll()
		{
			ImageName = "table_selection_all.png";
			Init(Int.NLSTranslate("Alle"), Int.NLSTranslate("Selektiert alle Einträge."));
		}
	}
}

using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Flat tool bar button "Auswahl".</summary>
	public class clsGlobalPBFlatAuswahl : clsGlobalPBFlat
	{
		public clsGlobalPBFlatAuswahl()
		{
			ImageName = "selection.png";
			Init(Int.NLSTranslate("Auswahl"), Int.NLSTranslate("Öffnet die Auswahl."));
		}
	}
}

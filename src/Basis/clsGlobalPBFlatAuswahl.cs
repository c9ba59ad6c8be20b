/*
 * Flat toolbar button preset with "selection.png" and the translated title and hint for opening
 * the selection.
 */
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalPBFlatAuswahl : clsGlobalPBFlat
	{
		public clsGlobalPBFlatAuswahl()
		{
			ImageName = "selection.png";
			Init(Int.NLSTranslate("Auswahl"), Int.NLSTranslate("Öffnet die Auswahl."));
		}
	}
}

/*
 * Flat toolbar button preset with "copy.png" and the translated title and hint for copying the
 * selected entry.
 */
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalPBFlatKopieren : clsGlobalPBFlat
	{
		public clsGlobalPBFlatKopieren()
		{
			ImageName = "copy.png";
			Init(Int.NLSTranslate("Kopieren"), Int.NLSTranslate("Kopiert den ausgewählten Eintrag."));
		}
	}
}

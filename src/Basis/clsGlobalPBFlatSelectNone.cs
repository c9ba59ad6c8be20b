/*
 * Flat toolbar button preset with "table.png" and the translated title and hint for clearing the
 * selection.
 */
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalPBFlatSelectNone : clsGlobalPBFlat
	{
		public clsGlobalPBFlatSelectNone()
		{
			ImageName = "table.png";
			Init(Int.NLSTranslate("Keine"), Int.NLSTranslate("Hebt die Selektion auf."));
		}
	}
}

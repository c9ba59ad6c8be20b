/*
 * Flat toolbar button preset with "floppy_disk.png" and the translated title and hint for saving
 * the changes.
 */
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalPBFlatSpeichern : clsGlobalPBFlat
	{
		public clsGlobalPBFlatSpeichern()
		{
			ImageName = "floppy_disk.png";
			Init(Int.NLSTranslate("speichern"), Int.NLSTranslate("Änderungen übernehmen"));
		}
	}
}

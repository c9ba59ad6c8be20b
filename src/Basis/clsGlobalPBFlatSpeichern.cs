using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Flat tool bar button "speichern".</summary>
	public class clsGlobalPBFlatSpeichern : clsGlobalPBFlat
	{
		public clsGlobalPBFlatSpeichern()
		{
			ImageName = "floppy_disk.png";
			Init(Int.NLSTranslate("speichern"), Int.NLSTranslate("Änderungen übernehmen"));
		}
	}
}

using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// What a report's dialog asks: title and template, the period from / to, the output kind (cbcGlobal_Ausgabe), further
	/// values of the report (naWert), the selection text and the archive's document type.
	/// </summary>
	public class fcFi_RSZeitAus
	{
		public SalString sTitel = "";
		public SalString sFile = "";
		public SalString sAuswahl = "";
		public SalDateTime dtVon = SalDateTime.Null;
		public SalDateTime dtBis = SalDateTime.Null;
		public SalNumber nAusgabeArt = cbcGlobal_Ausgabe.AUSGABE_Bildschirm;
		/// <summary>Further values of the report (their meaning is the report's).</summary>
		public SalArray<SalNumber> naWert = new SalArray<SalNumber>();
		/// <summary>Document type of an archive print (0: not archived).</summary>
		public SalNumber DMS = 0;
	}
}

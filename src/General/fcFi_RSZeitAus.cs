/*
 * Fields a report dialog fills: title, file, selection, date range, output kind (screen by
 * default), an array of values and a DMS number.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// was der Dialog eines Reports abfragt
	public class fcFi_RSZeitAus
	{
		public SalString sTitel = "";
		public SalString sFile = "";
		public SalString sAuswahl = "";
		public SalDateTime dtVon = SalDateTime.Null;
		public SalDateTime dtBis = SalDateTime.Null;
		public SalNumber nAusgabeArt = cbcGlobal_Ausgabe.AUSGABE_Bildschirm;
		public SalArray<SalNumber> naWert = new SalArray<SalNumber>();
		public SalNumber DMS = 0;
	}
}

/*
 * Holds the header texts and the report file name of a financial accounting report. SetHeader
 * stores title, selection and period, and SetReport stores only the file name; both return true.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class fcFi_RSFibu
	{
		public SalString sTitel = "";
		public SalString sAuswahl = "";
		public SalString sZeitraum = "";
		public SalString sFile = "";

		public SalBoolean SetHeader(SalString sPar_Titel, SalString sPar_Auswahl, SalString sPar_Zeitraum)
		{
			sTitel = sPar_Titel;
			sAuswahl = sPar_Auswahl;
			sZeitraum = sPar_Zeitraum;
			return true;
		}

		public SalBoolean SetReport(SalString sPar_File, SalString sPar_Variante)
		{
			sFile = sPar_File;
			return true;
		}
	}
}

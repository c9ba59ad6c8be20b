using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Header and report file of a FiBu print: title, selection and period as the report preview shows them.</summary>
	public class fcFi_RSFibu
	{
		public SalString sTitel = "";
		public SalString sAuswahl = "";
		public SalString sZeitraum = "";
		public SalString sFile = "";

		/// <summary>Sets the header: title, selection (what is printed) and period.</summary>
		public SalBoolean SetHeader(SalString sPar_Titel, SalString sPar_Auswahl, SalString sPar_Zeitraum)
		{
			sTitel = sPar_Titel;
			sAuswahl = sPar_Auswahl;
			sZeitraum = sPar_Zeitraum;
			return true;
		}

		/// <summary>Sets the report file (.mrt template) and its variant.</summary>
		public SalBoolean SetReport(SalString sPar_File, SalString sPar_Variante)
		{
			sFile = sPar_File;
			return true;
		}
	}
}

using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// The "Archivdruck" button: prints a report into the document archive (DMS). DMS_Init names the archive's
	/// document type, which the window passes on to the report (i_DMSDruck).
	/// </summary>
	public class clsDMSPbGlobalArchivdruck : clsGlobalPushbutton
	{
		/// <summary>Document type of the archive print (0: none).</summary>
		public SalNumber i_DMSDruck = 0;

		public clsDMSPbGlobalArchivdruck()
		{
			Text = Int.NLSTranslate("&Archivieren");
		}

		/// <summary>Sets the document type the button archives as.</summary>
		public SalBoolean DMS_Init(SalSqlHandle hSql, SalNumber nDokumentArt)
		{
			i_DMSDruck = nDokumentArt;
			return true;
		}
	}
}

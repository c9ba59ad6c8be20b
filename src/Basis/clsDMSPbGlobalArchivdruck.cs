/*
 * A push button labelled for archiving. DMS_Init only stores the document type in i_DMSDruck and
 * leaves the SQL handle unused.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsDMSPbGlobalArchivdruck : clsGlobalPushbutton
	{
		public SalNumber i_DMSDruck = 0;

		public clsDMSPbGlobalArchivdruck()
		{
			Text = Int.NLSTranslate("&Archivieren");
		}

		public SalBoolean DMS_Init(SalSqlHandle hSql, SalNumber nDokumentArt)
		{
			i_DMSDruck = nDokumentArt;
			return true;
		}
	}
}

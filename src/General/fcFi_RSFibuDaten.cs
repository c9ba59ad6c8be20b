/*
 * Adds a data record object, created for each instance, to the report fields.
 */
namespace Pelsaria.PelsaLin.General
{
	public class fcFi_RSFibuDaten : fcFi_RSFibu
	{
		public clsRSDataRecord DataRecord = new clsRSDataRecord();
	}
}

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Header and file of a FiBu report with the layout of its data record (RSFibu of the report fields).</summary>
	public class fcFi_RSFibuDaten : fcFi_RSFibu
	{
		public clsRSDataRecord DataRecord = new clsRSDataRecord();
	}
}

namespace Pelsaria.PelsaLin.General
{
	// Report-Teil, den ein FiBu-Reportfeld beimischt (SAL-Mehrfachvererbung); _derived ist das Feld
	public class fcFi_RSReport
	{
		public object _derived;

		public fcFi_RSReport(object derived)
		{
			_derived = derived;
		}
	}
}

// Ersatz für Pelsaria.PPJ.Runtime: der SQL-Fehler, den die Anwendung in OnSqlError sieht.
namespace Pelsaria.PPJ.Runtime.Sql
{
	public class SalSqlError
	{
		public bool Return { get; set; }
	}
}

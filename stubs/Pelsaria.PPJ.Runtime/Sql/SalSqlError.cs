// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: the application-wide SQL error event (SAM_SqlError).
namespace Pelsaria.PPJ.Runtime.Sql
{
	/// <summary>A SQL error handed to the application's OnSqlError; the handler sets what it returns.</summary>
	public class SalSqlError
	{
		public bool Return { get; set; }
	}
}

// Ersatz für Pelsaria.PPJ.Runtime: der SAL-Block "When SqlError" einer SQL-Funktion.
namespace Pelsaria.PPJ.Runtime.Sql
{
	public delegate SalBoolean WhenSqlErrorHandler(SalSqlHandle hSql);
}

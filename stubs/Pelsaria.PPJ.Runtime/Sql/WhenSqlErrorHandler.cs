// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: the SAL "When SqlError" block handed to a SQL call.
namespace Pelsaria.PPJ.Runtime.Sql
{
	/// <summary>Called when the statement of <paramref name="hSql"/> fails; the SQL call still returns FALSE.</summary>
	public delegate SalBoolean WhenSqlErrorHandler(SalSqlHandle hSql);
}

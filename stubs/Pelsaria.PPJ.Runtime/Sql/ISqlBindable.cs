// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: value holder a SQL bind variable can read and fetch into.
namespace Pelsaria.PPJ.Runtime.Sql
{
	/// <summary>
	/// Implemented by data fields and table columns so that :name binds and INTO :name targets reach them.
	/// null or DBNull means SQL NULL.
	/// </summary>
	public interface ISqlBindable
	{
		object GetSqlValue();
		void SetSqlValue(object value);
	}
}

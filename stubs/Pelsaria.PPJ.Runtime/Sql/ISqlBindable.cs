// Ersatz für Pelsaria.PPJ.Runtime: der Wert eines Felds oder einer Spalte, den eine SQL-Bindevariable liest und in den
// INTO holt (null ist NULL).
namespace Pelsaria.PPJ.Runtime.Sql
{
	public interface ISqlBindable
	{
		object GetSqlValue();
		void SetSqlValue(object value);
	}
}

using Pelsaria.PelsaLin.Basis.Helper;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Select list of a report on fibu_kennzahl.</summary>
	public class SqlBuilderFibuKennzahl : SqlBuilder
	{
		/// <summary>Reads column <paramref name="feld"/> into <paramref name="ziel"/> (":name").</summary>
		public void AddSelect(ColumnEnums.FibuKennzahlFields feld, string ziel)
		{
			AddSelectColumn(EnumHelper.GetReportColumnName(feld), ziel);
		}
	}
}

/*
 * Adds a select column named by a FibuKennzahlFields value, through its ReportColumnName
 * attribute.
 */
using Pelsaria.PelsaLin.Basis.Helper;

namespace Pelsaria.PelsaLin.General
{
	public class SqlBuilderFibuKennzahl : SqlBuilder
	{
		public void AddSelect(ColumnEnums.FibuKennzahlFields feld, string ziel)
		{
			AddSelectColumn(EnumHelper.GetReportColumnName(feld), ziel);
		}
	}
}

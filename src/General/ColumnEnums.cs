/*
 * Ties each field of a Fibu-Kennzahl report to its database column through ReportColumnName, which
 * SqlBuilderFibuKennzahl reads.
 */
using Pelsaria.PelsaLin.Basis.Attributes;

namespace Pelsaria.PelsaLin.General
{
	public static class ColumnEnums
	{
		public enum FibuKennzahlFields
		{
			[ReportColumnName("c_name")]
			Name,
			[ReportColumnName("c_beschreibung")]
			Beschreibung,
			[ReportColumnName("lc_formel")]
			Formel,
			[ReportColumnName("i_kennzahl_refid")]
			Id,
		}
	}
}

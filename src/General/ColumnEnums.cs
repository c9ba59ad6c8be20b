using Pelsaria.PelsaLin.Basis.Attributes;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>The columns of tables the reports read, named by what they hold; ReportColumnName gives the database column.</summary>
	public static class ColumnEnums
	{
		/// <summary>Columns of fibu_kennzahl (key figures).</summary>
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

using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>In and out of the MDI's PM_AnKrCif 2: report group, name and parameter in; group column, group variable and ORDER BY out.</summary>
	public class fcReportGetOrder
	{
		public SalNumber i_nRepGruppe = 0;
		public SalString i_sRepName = "";
		public SalNumber i_nParam = 0;
		public SalString i_sRepGrpCol = "";
		public SalString i_sRepGrpVar = "";
		public SalString i_sRepOrder = "";
	}
}

using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// Ein- und Ausgaben von PM_AnKrCif 2 der MDI (ORDER BY eines Reports)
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

using Pelsaria.PPJ.Runtime;
using Xunit;
using CifInt = Pelsaria.PelsaLin.Chefinfo.Int;

namespace Chefinfo.Tests {
	public class ReportTests {
		[Fact]
		public void ReportGetOrder_SortsKeyFiguresByNumberForGroup4AndByNameOtherwise() {
			SalString grpSpalte = "x", grpVar = "y", order = SalString.Null;
			CifInt.ReportGetOrder(4, "Kennzahlen", 0, ref grpSpalte, ref grpVar, ref order);
			Assert.Equal("\r\nORDER BY i_kennzahl_refid", (string)order);
			Assert.True(grpSpalte.IsNull);
			CifInt.ReportGetOrder(1, "Kennzahlen", 0, ref grpSpalte, ref grpVar, ref order);
			Assert.Equal("\r\nORDER BY c_name", (string)order);
		}
	}
}

using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsColSpr : SalTableColumn
	{
		public int SelectionStart { get; set; }

		public SalBoolean Clear()
		{
			Text = "";
			return true;
		}

		// als Zahl gelesen gilt die Zelle der Kontextzeile, wie in SAL
		public static implicit operator SalNumber(clsColSpr col)
		{
			return ReferenceEquals(col, null) ? SalNumber.Null : col.Number;
		}

		// Vergleiche der Zelle: die Operatoren von SalNumber greifen über die Umwandlung nicht
		public static bool operator <(clsColSpr col, SalNumber n) => (SalNumber)col < n;
		public static bool operator >(clsColSpr col, SalNumber n) => (SalNumber)col > n;
	}
}

// Ersatz für Pelsaria.PPJ.Runtime: die Datentypen der SAL-Felder und -Spalten.
namespace Pelsaria.PPJ.Runtime.Windows {
	public enum DataType {
		String = 0,
		Number = 1,
		DateTime = 2,
	}
}

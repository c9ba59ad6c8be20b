// Ersatz für Pelsaria.PPJ.Runtime: der SAL-Typ Decimal (Variablen, die der Code nur deklariert).
namespace Pelsaria.PPJ.Runtime {
	public struct SalDecimal {
	}
}

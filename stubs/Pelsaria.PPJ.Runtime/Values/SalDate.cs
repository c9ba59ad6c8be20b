// Ersatz für Pelsaria.PPJ.Runtime: der SAL-Typ Date (Variablen, die der Code nur deklariert).
namespace Pelsaria.PPJ.Runtime {
	public struct SalDate {
	}
}

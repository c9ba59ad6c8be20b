// Ersatz für Pelsaria.PPJ.Runtime: Basis der SAL-Funktionsklassen (Objekte ohne Fenster).
namespace Pelsaria.PPJ.Runtime {
	public class SalFunctionalClass {
	}
}

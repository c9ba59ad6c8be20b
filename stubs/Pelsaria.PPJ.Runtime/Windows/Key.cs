// Ersatz für Pelsaria.PPJ.Runtime: Tastencodes als SAL-Konstanten KEY_.
namespace Pelsaria.PPJ.Runtime.Windows {
	public enum Key {
		KEY_LEFT = 0x25,
		KEY_UP = 0x26,
		KEY_RIGHT = 0x27,
		KEY_DOWN = 0x28,
	}
}

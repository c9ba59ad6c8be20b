// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: virtual key codes as SAL's KEY_ constants.
namespace Pelsaria.PPJ.Runtime.Windows {
	public enum Key {
		KEY_LEFT = 0x25,
		KEY_UP = 0x26,
		KEY_RIGHT = 0x27,
		KEY_DOWN = 0x28,
	}
}

// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: base of SAL functional classes.
namespace Pelsaria.PPJ.Runtime {
	/// <summary>A SAL functional class: an object with instance variables and functions, no window.</summary>
	public class SalFunctionalClass {
	}
}

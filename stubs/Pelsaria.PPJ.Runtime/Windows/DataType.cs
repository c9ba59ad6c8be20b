// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: data types of SAL fields and columns.
namespace Pelsaria.PPJ.Runtime.Windows {
	public enum DataType {
		String = 0,
		Number = 1,
		DateTime = 2,
	}
}

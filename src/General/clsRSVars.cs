namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// The report variables a report button mixes in (SAL multiple inheritance: clsPbRS is also a clsRSVars).
	/// <see cref="_derived"/> is the button it belongs to.
	/// </summary>
	public class clsRSVars
	{
		public object _derived;

		public clsRSVars(object derived)
		{
			_derived = derived;
		}
	}
}

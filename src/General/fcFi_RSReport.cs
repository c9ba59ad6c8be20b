namespace Pelsaria.PelsaLin.General
{
	/// <summary>The report part a FiBu report field mixes in (SAL multiple inheritance); <see cref="_derived"/> is the field.</summary>
	public class fcFi_RSReport
	{
		public object _derived;

		public fcFi_RSReport(object derived)
		{
			_derived = derived;
		}
	}
}

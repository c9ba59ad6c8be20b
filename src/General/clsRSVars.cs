namespace Pelsaria.PelsaLin.General
{
	// Report-Variablen, die ein Report-Knopf beimischt (SAL-Mehrfachvererbung); _derived ist der Knopf
	public class clsRSVars
	{
		public object _derived;

		public clsRSVars(object derived)
		{
			_derived = derived;
		}
	}
}

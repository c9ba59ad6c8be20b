using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	// Optionen des Benutzers im Profil, Abschnitt [Optionen], Schlüssel "Option<n>"; nicht gesetzt gilt 0
	public class fcGlobal_Option
	{
		internal const string Abschnitt = "Optionen";

		public SalNumber GetNumber(SalNumber nOption)
		{
			string wert = fcGlobal_Profil.Öffnen(fcGlobal_Profil.StandardDatei, false).Lesen(Abschnitt, "Option" + nOption.ToString(0));
			SalString s = wert ?? "";
			return s.IsValidNumber() ? s.ToNumber() : (SalNumber)0;
		}
	}
}

using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// The user's program options (Var.Statics.GlobalOption), numbered as in Enums.SOT, kept in the user's profile,
	/// section [Optionen], key "Option&lt;n&gt;". An option that was never set reads 0.
	/// </summary>
	public class fcGlobal_Option
	{
		internal const string Abschnitt = "Optionen";

		/// <summary>The value of option <paramref name="nOption"/> (0 when not set).</summary>
		public SalNumber GetNumber(SalNumber nOption)
		{
			string wert = fcGlobal_Profil.Öffnen(fcGlobal_Profil.StandardDatei, false).Lesen(Abschnitt, "Option" + nOption.ToString(0));
			SalString s = wert ?? "";
			return s.IsValidNumber() ? s.ToNumber() : (SalNumber)0;
		}
	}
}

using System.Collections.Generic;
using System.Globalization;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// The program's colours (Var.Statics.GlobalFarbe): the user's colour settings from the profile, section [Farben]
	/// (key = colour name, value = colour number as SAL writes it, 0x00BBGGRR, decimal or 0x hex). "ZeileAlternierend": every other table row.
	/// </summary>
	public class fcGlobal_Farbe
	{
		private const string Abschnitt = "Farben";
		private readonly Dictionary<string, SalNumber> farben = new Dictionary<string, SalNumber>();
		private bool initialisiert;

		/// <summary>Reads the colour settings of the user; TRUE when done.</summary>
		public SalBoolean Init()
		{
			farben.Clear();
			fcGlobal_Profil profil = fcGlobal_Profil.Öffnen(fcGlobal_Profil.StandardDatei, false);
			foreach (string name in new[] { "ZeileAlternierend" })
			{
				string wert = profil.Lesen(Abschnitt, name);
				if (wert == null)
					continue;
				int rgb;
				if (wert.StartsWith("0x") && int.TryParse(wert.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
					farben[name] = rgb;
				else if (int.TryParse(wert, NumberStyles.Integer, CultureInfo.InvariantCulture, out rgb))
					farben[name] = rgb;
			}
			initialisiert = true;
			return true;
		}

		/// <summary>The colour <paramref name="sName"/> set by the user, or <paramref name="nStandard"/>.</summary>
		internal SalNumber Farbe(string sName, SalNumber nStandard)
		{
			if (!initialisiert)
				Init();
			SalNumber n;
			return farben.TryGetValue(sName, out n) ? n : nStandard;
		}
	}
}

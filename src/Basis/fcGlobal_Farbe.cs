/*
 * Reads the user's colour overrides from the profile and returns them by name, falling back to the
 * caller's default. Farbe calls Init once before its first lookup, and Init rebuilds the table
 * from scratch.
 */
using System.Collections.Generic;
using System.Globalization;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	// Farben des Benutzers aus dem Profil, Abschnitt [Farben]: Name=Farbnummer wie in SAL (0x00BBGGRR), dezimal oder 0x-hex
	public class fcGlobal_Farbe
	{
		private const string Abschnitt = "Farben";
		private readonly Dictionary<string, SalNumber> farben = new Dictionary<string, SalNumber>();
		private bool initialisiert;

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
				// For example, "0x00FF00" is parsed as hex after the prefix, and anything else
				// must be a plain decimal integer. A value that parses neither way is skipped, so
				// the caller's default applies.
				if (wert.StartsWith("0x") && int.TryParse(wert.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
					farben[name] = rgb;
				else if (int.TryParse(wert, NumberStyles.Integer, CultureInfo.InvariantCulture, out rgb))
					farben[name] = rgb;
			}
			initialisiert = true;
			return true;
		}

		internal SalNumber Farbe(string sName, SalNumber nStandard)
		{
			if (!initialisiert)
				Init();
			SalNumber n;
			return farben.TryGetValue(sName, out n) ? n : nStandard;
		}
	}
}

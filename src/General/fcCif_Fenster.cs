/*
 * Maps the number of a Chefinfo window to a display name, a help topic and an access right. Name
 * returns the German text translated through NLSTranslate unless a nonzero nArt asks for the raw
 * text. Numbers without their own case fall back to a numbered generic name and the general
 * Chefinfo help topic. The right does not depend on the window number.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// die Chefinfo-Fenster (Nummern von Basis.Enums.Ci_List): Register, Namen, Hilfethemen und Rechte
	public class fcCif_Fenster : fcGlobal_Fenster
	{
		/// <summary>
		/// The two values Recht can return.
		/// </summary>
		public const int RECHT_Lesen = 0;
		public const int RECHT_Schreiben = 1;

		private static string NameOf(int n)
		{
			// Numbers without a case here (for example 3 or 9) get the generic name with the
			// number appended, e.g. 9 gives "Chefinfo 9".
			switch (n)
			{
				case 1: return "Report-Zeilenaufbauten";
				case 2: return "Zeilenaufbau";
				case 4: return "Spaltenaufbau";
				case 5: return "Spaltendarstellung";
				case 6: return "Einzelspalten";
				case 7: return "Zusatzspalten";
				case 8: return "Planschablonen";
				case 10: return "Planzahlen";
				case 11: return "Alte Periodensalden";
				case 12: return "Planwerte importieren";
				case 13: return "Mandantenbereiche";
				case 14: return "Zentralmandant";
				case 15: return "Chefinfo";
				case 16: return "Kennzahl Formeln";
				case 18: return "Liquiditätselemente";
				case 20: return "Zahlungen";
				case 22: return "Liquiditäts-Zeilenaufbau";
				case 25: return "Business-Cockpit-Kennzahlen";
				default: return "Chefinfo " + n.ToString();
			}
		}

		public SalString Name(SalNumber n)
		{
			// nArt 0 selects the translated name.
			return Name(n, 0);
		}

		public SalString Name(SalNumber n, SalNumber nArt)
		{
			string name = NameOf((int)n);
			// Only nArt 0 translates; any other value returns the untranslated text.
			return nArt == 0 ? Basis.Int.NLSTranslate(name) : (SalString)name;
		}

		public SalNumber Help(SalNumber n)
		{
			switch ((int)n)
			{
				case 1: return (SalNumber)Basis.Enums.Hilfe_Cif.tblVAuswertung;
				case 2: return (SalNumber)Basis.Enums.Hilfe_Cif.Aufbau;
				case 4: return (SalNumber)Basis.Enums.Hilfe_Cif.Spaltenaufbau;
				case 5: return (SalNumber)Basis.Enums.Hilfe_Cif.Spalten;
				case 8: return (SalNumber)Basis.Enums.Hilfe_Cif.CiSchalelonen;
				case 13: return (SalNumber)Basis.Enums.Hilfe_Cif.EDIT_MANDIETRANTENBEREICHE_UND_MID_MANDANTEN_ZUR_STEUERBERATERFREIGABE_ZUWEISEN;
				case 16: return (SalNumber)Basis.Enums.Hilfe_Cif.Kennzahlen;
				// The three liquidity windows share one help topic.
				case 18:
				case 20:
				case 22: return (SalNumber)Basis.Enums.Hilfe_Cif.hilfe_CI_Liqui;
				// Every number not listed, including 6, 7 and 10 that do have names, gets the
				// general Chefinfo topic.
				default: return (SalNumber)Basis.Enums.Hilfe_Cif.Chefinfo;
			}
		}

		// Chefinfo führt keine Rechte je Fenster; nur eine Leselizenz erlaubt bloß das Lesen
		public SalNumber Recht(SalNumber n)
		{
			return Basis.Var.Statics.gbNurLeselizenz ? RECHT_Lesen : RECHT_Schreiben;
		}
	}
}

using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// Satzaufbau eines Printbase-Reports: die Felder liest niemand (die Engine ist nicht nachgebaut), geprüft wird
	// nur ihre Nummer
	public class clsRSDataRecord
	{
		public SalNumber nRecord = SalNumber.Null;
		public SalNumber nFelder = 0;

		public SalBoolean Create(SalNumber nNummer, SalNumber nBytes, SalNumber nAnzahl)
		{
			if (nNummer.IsNull || nBytes <= 0 || nAnzahl <= 0)
				return false;
			nRecord = nNummer;
			nFelder = nAnzahl;
			return true;
		}

		public SalBoolean DefineFirstField(SalNumber nTyp, SalNumber nLänge)
		{
			return !nRecord.IsNull;
		}

		public SalBoolean DefineFieldOnPrec(SalNumber nFeld, SalNumber nTyp, SalNumber nLänge)
		{
			return !nRecord.IsNull && nFeld >= 1 && nFeld <= nFelder;
		}

		public SalBoolean Destroy()
		{
			nRecord = SalNumber.Null;
			nFelder = 0;
			return true;
		}
	}
}

using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Layout of a record of the "Printbase" report engine: record number, size and its fields (type 1 text of a length,
	/// 4 number, 16 date), each defined after the one before.
	/// </summary>
	public class clsRSDataRecord
	{
		public SalNumber nRecord = SalNumber.Null;
		public SalNumber nFelder = 0;

		/// <summary>Starts the layout of record <paramref name="nNummer"/> with <paramref name="nAnzahl"/> fields in <paramref name="nBytes"/> bytes.</summary>
		public SalBoolean Create(SalNumber nNummer, SalNumber nBytes, SalNumber nAnzahl)
		{
			if (nNummer.IsNull || nBytes <= 0 || nAnzahl <= 0)
				return false;
			nRecord = nNummer;
			nFelder = nAnzahl;
			return true;
		}

		/// <summary>Defines the first field.</summary>
		public SalBoolean DefineFirstField(SalNumber nTyp, SalNumber nLänge)
		{
			return !nRecord.IsNull;
		}

		/// <summary>Defines field <paramref name="nFeld"/> (1-based) after the one before it.</summary>
		public SalBoolean DefineFieldOnPrec(SalNumber nFeld, SalNumber nTyp, SalNumber nLänge)
		{
			return !nRecord.IsNull && nFeld >= 1 && nFeld <= nFelder;
		}

		/// <summary>Drops the layout.</summary>
		public SalBoolean Destroy()
		{
			nRecord = SalNumber.Null;
			nFelder = 0;
			return true;
		}
	}
}

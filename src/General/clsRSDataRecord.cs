using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Layout of a record of the "Printbase" report engine: record number, size and its fields (type 1 text of a length,
	/// 4 number, 16 date), each defined after the one before.
	/// </summary>
	public class clsRSDataRecord
	{
		public struct Feld
		{
			public int Typ;
			public int Länge;
		}

		public SalNumber nRecord = SalNumber.Null;
		public SalNumber nGröße = 0;
		public SalNumber nFelder = 0;
		public readonly List<Feld> Felder = new List<Feld>();

		/// <summary>Starts the layout of record <paramref name="nNummer"/> with <paramref name="nAnzahl"/> fields in <paramref name="nBytes"/> bytes.</summary>
		public SalBoolean Create(SalNumber nNummer, SalNumber nBytes, SalNumber nAnzahl)
		{
			if (nNummer.IsNull || nBytes <= 0 || nAnzahl <= 0)
				return false;
			nRecord = nNummer;
			nGröße = nBytes;
			nFelder = nAnzahl;
			Felder.Clear();
			return true;
		}

		/// <summary>Defines the first field.</summary>
		public SalBoolean DefineFirstField(SalNumber nTyp, SalNumber nLänge)
		{
			if (nRecord.IsNull)
				return false;
			Felder.Clear();
			Felder.Add(new Feld { Typ = nTyp, Länge = nLänge });
			return true;
		}

		/// <summary>Defines field <paramref name="nFeld"/> (1-based) after the one before it.</summary>
		public SalBoolean DefineFieldOnPrec(SalNumber nFeld, SalNumber nTyp, SalNumber nLänge)
		{
			if (nRecord.IsNull || nFeld < 1 || nFeld > nFelder)
				return false;
			Feld f = new Feld { Typ = nTyp, Länge = nLänge };
			int i = (int)nFeld - 1;
			if (i < Felder.Count)
				Felder[i] = f;
			else
			{
				while (Felder.Count < i)
					Felder.Add(new Feld());
				Felder.Add(f);
			}
			return true;
		}

		/// <summary>Drops the layout.</summary>
		public SalBoolean Destroy()
		{
			nRecord = SalNumber.Null;
			nGröße = 0;
			nFelder = 0;
			Felder.Clear();
			return true;
		}
	}
}

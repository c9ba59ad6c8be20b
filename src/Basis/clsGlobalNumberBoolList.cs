/*
 * Keeps an ordered list of number/flag pairs that callers add to and read back by zero-based
 * index. The flag is stored as a bool and handed out again as 1 or 0. Indexes come from Add's
 * return value and stay valid until Clear. Every read by index goes through Valid, so a null,
 * negative or too large index yields false or a null number instead of an exception.
 */
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	// Paare (Nummer, Kennzeichen), z. B. die Mitglieder eines Bereichs: Mandant oder Bereich und "ist Bereich"
	public class clsGlobalNumberBoolList
	{
		private readonly List<KeyValuePair<SalNumber, bool>> items = new List<KeyValuePair<SalNumber, bool>>();

		public SalNumber Add(SalNumber nNumber, SalNumber bFlag)
		{
			items.Add(new KeyValuePair<SalNumber, bool>(nNumber, bFlag));
			return items.Count - 1;
		}

		public SalBoolean Exists(SalNumber nNumber, SalNumber bFlag)
		{
			bool flag = bFlag;
			// Duplicates are allowed; only a pair with both the same number and the same flag
			// counts as a match, so (5, 1) does not match (5, 0).
			return items.Exists(i => i.Key == nNumber && i.Value == flag);
		}

		public SalBoolean Clear()
		{
			items.Clear();
			return true;
		}

		public SalNumber ItemCount() => items.Count;

		public SalBoolean Item(SalNumber nIndex, ref SalNumber nNumber, ref SalNumber bFlag)
		{
			if (!Valid(nIndex))
				return false;
			KeyValuePair<SalNumber, bool> i = items[(int)nIndex];
			nNumber = i.Key;
			bFlag = i.Value ? 1 : 0;
			return true;
		}

		public SalNumber ItemNumber(SalNumber nIndex) => Valid(nIndex) ? items[(int)nIndex].Key : SalNumber.Null;

		public SalBoolean ItemBool(SalNumber nIndex) => Valid(nIndex) && items[(int)nIndex].Value;

		private bool Valid(SalNumber nIndex) => !nIndex.IsNull && nIndex >= 0 && nIndex < items.Count;
	}
}

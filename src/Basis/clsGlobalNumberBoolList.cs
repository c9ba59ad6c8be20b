using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// A list of (number, flag) pairs, e.g. the members of a company area: company or area number and
	/// "is an area". The flag counts as set when it is not 0.
	/// </summary>
	public class clsGlobalNumberBoolList
	{
		private readonly List<KeyValuePair<SalNumber, bool>> items = new List<KeyValuePair<SalNumber, bool>>();

		/// <summary>Appends a pair; returns its index.</summary>
		public SalNumber Add(SalNumber nNumber, SalNumber bFlag)
		{
			items.Add(new KeyValuePair<SalNumber, bool>(nNumber, bFlag));
			return items.Count - 1;
		}

		/// <summary>Is the pair (number, flag) in the list?</summary>
		public SalBoolean Exists(SalNumber nNumber, SalNumber bFlag)
		{
			bool flag = bFlag;
			return items.Exists(i => i.Key == nNumber && i.Value == flag);
		}

		public SalBoolean Clear()
		{
			items.Clear();
			return true;
		}

		public SalNumber ItemCount() => items.Count;

		/// <summary>Reads the pair at <paramref name="nIndex"/> (0-based); FALSE outside the list.</summary>
		public SalBoolean Item(SalNumber nIndex, ref SalNumber nNumber, ref SalNumber bFlag)
		{
			if (!Valid(nIndex))
				return false;
			KeyValuePair<SalNumber, bool> i = items[(int)nIndex];
			nNumber = i.Key;
			bFlag = i.Value ? 1 : 0;
			return true;
		}

		/// <summary>The number at <paramref name="nIndex"/>; NULL outside the list.</summary>
		public SalNumber ItemNumber(SalNumber nIndex) => Valid(nIndex) ? items[(int)nIndex].Key : SalNumber.Null;

		/// <summary>The flag at <paramref name="nIndex"/>; FALSE outside the list.</summary>
		public SalBoolean ItemBool(SalNumber nIndex) => Valid(nIndex) && items[(int)nIndex].Value;

		private bool Valid(SalNumber nIndex) => !nIndex.IsNull && nIndex >= 0 && nIndex < items.Count;
	}
}

// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL decimal variable type (a number with NULL), written from its callers.
using System;

namespace Pelsaria.PPJ.Runtime {
	/// <summary>A decimal SAL variable: holds a SalNumber and behaves like one (NULL included).</summary>
	public struct SalDecimal : IEquatable<SalDecimal> {
		private readonly SalNumber number;

		public static readonly SalDecimal Null = new SalDecimal(SalNumber.Null);

		public SalDecimal(SalNumber number) {
			this.number = number;
		}

		public bool IsNull => number.IsNull;
		public decimal Value => number.Value;

		public static implicit operator SalDecimal(SalNumber n) => new SalDecimal(n);
		public static implicit operator SalNumber(SalDecimal d) => d.number;
		public static implicit operator SalDecimal(decimal d) => new SalDecimal(d);
		public static implicit operator SalDecimal(int i) => new SalDecimal(i);

		public static bool operator ==(SalDecimal a, SalDecimal b) => a.number == b.number;
		public static bool operator !=(SalDecimal a, SalDecimal b) => a.number != b.number;
		public bool Equals(SalDecimal other) => number == other.number;
		public override bool Equals(object obj) => obj is SalDecimal d ? Equals(d) : number.Equals(obj);
		public override int GetHashCode() => number.GetHashCode();
		public override string ToString() => number.ToString();

		/// <summary>The value for a SQL parameter: null for NULL.</summary>
		public object ToObject() => number.ToObject();
		/// <summary>A value from SQL: null/DBNull give NULL.</summary>
		public static SalDecimal FromObject(object o) => SalNumber.FromObject(o);
	}
}

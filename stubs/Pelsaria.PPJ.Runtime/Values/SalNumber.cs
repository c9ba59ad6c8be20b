// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL number type (decimal with NULL), written from its callers.
using System;
using System.Globalization;

namespace Pelsaria.PPJ.Runtime {
	/// <summary>
	/// A SAL Number: a decimal value or NUMBER_Null. A new (default) number is 0, as in SAL.
	/// Arithmetic counts a NULL operand as 0, division by zero gives 0, NULL equals only NULL,
	/// an ordering comparison counts NULL as 0, NULL converts to 0 / false / "".
	/// </summary>
	public struct SalNumber : IEquatable<SalNumber>, IComparable<SalNumber>, IComparable, IConvertible {
		private readonly decimal value;
		private readonly bool isNull;

		public static readonly SalNumber Null = new SalNumber(0m, true);

		public SalNumber(decimal value) {
			this.value = value;
			isNull = false;
		}

		private SalNumber(decimal value, bool isNull) {
			this.value = isNull ? 0m : value;
			this.isNull = isNull;
		}

		/// <summary>True for NUMBER_Null.</summary>
		public bool IsNull => isNull;

		/// <summary>The value; 0 for NUMBER_Null.</summary>
		public decimal Value => isNull ? 0m : value;

		private static SalNumber FromDouble(double d) {
			if (double.IsNaN(d) || double.IsInfinity(d)) {
				return Null;
			}
			try {
				return new SalNumber((decimal)d);
			}
			catch (OverflowException) {
				return Null;
			}
		}

		// Conversions
		public static implicit operator SalNumber(int v) => new SalNumber(v);
		public static implicit operator SalNumber(long v) => new SalNumber(v);
		public static implicit operator SalNumber(decimal v) => new SalNumber(v);
		public static implicit operator SalNumber(double v) => FromDouble(v);
		/// <summary>TRUE is 1, FALSE is 0.</summary>
		public static implicit operator SalNumber(bool v) => new SalNumber(v ? 1 : 0);
		public static implicit operator SalNumber(SalBoolean v) => new SalNumber((bool)v ? 1 : 0);
		/// <summary>null (and DBNull) is NUMBER_Null.</summary>
		public static implicit operator SalNumber(DBNull v) => Null;
		public static explicit operator SalNumber(Enum v) => v == null ? Null : new SalNumber(Convert.ToDecimal(v, CultureInfo.InvariantCulture));

		/// <summary>
		/// The integer part (0 for NULL). Implicit so that a number can index a list or an array and `switch (number)`
		/// with integer cases compiles (NULL goes to case 0); implicit to decimal and double too, so that a number
		/// assigned to those keeps its fraction.
		/// </summary>
		public static implicit operator int(SalNumber n) => (int)Truncate(n.Value, int.MinValue, int.MaxValue);
		public static explicit operator long(SalNumber n) => (long)Truncate(n.Value, long.MinValue, long.MaxValue);
		public static explicit operator short(SalNumber n) => (short)Truncate(n.Value, short.MinValue, short.MaxValue);
		public static explicit operator IntPtr(SalNumber n) => new IntPtr((long)n);
		/// <summary>A number is TRUE when it is neither 0 nor NULL.</summary>
		public static implicit operator bool(SalNumber n) => !n.isNull && n.value != 0m;

		// `x && y` and `x || y` on numbers compile to `false(x) ? x : x & y` and `true(x) ? x : x | y`, while SAL's
		// & and | are bitwise. operator false/true are only used by && and || (conditions use the bool conversion),
		// so when they let the second operand be evaluated they note x, and the & or | that follows for that same x
		// is evaluated as the logical AND/OR that SAL's AND/OR mean.
		[ThreadStatic]
		private static System.Collections.Generic.List<SalNumber> pendingLogical;

		public static bool operator true(SalNumber n) {
			if (n) {
				return true;
			}
			NoteLogical(n);
			return false;
		}

		public static bool operator false(SalNumber n) {
			if (!n) {
				return true;
			}
			NoteLogical(n);
			return false;
		}

		private static void NoteLogical(SalNumber n) {
			if (pendingLogical == null) {
				pendingLogical = new System.Collections.Generic.List<SalNumber>();
			}
			pendingLogical.Add(n);
		}

		private static bool TakeLogical(SalNumber left) {
			System.Collections.Generic.List<SalNumber> p = pendingLogical;
			if (p == null || p.Count == 0) {
				return false;
			}
			SalNumber top = p[p.Count - 1];
			if (top.isNull != left.isNull || top.value != left.value) {
				return false;
			}
			p.RemoveAt(p.Count - 1);
			return true;
		}

		private static decimal Truncate(decimal v, decimal min, decimal max) {
			v = decimal.Truncate(v);
			return v < min ? min : v > max ? max : v;
		}

		// Arithmetic: a NULL operand counts as 0 (hence SAL's `n + 0` to turn NULL into 0); division by zero gives 0
		public static SalNumber operator +(SalNumber a, SalNumber b) => new SalNumber(a.value + b.value);
		public static SalNumber operator -(SalNumber a, SalNumber b) => new SalNumber(a.value - b.value);
		public static SalNumber operator *(SalNumber a, SalNumber b) => new SalNumber(a.value * b.value);
		public static SalNumber operator /(SalNumber a, SalNumber b) => b.value == 0m ? new SalNumber(0m) : new SalNumber(a.value / b.value);
		public static SalNumber operator -(SalNumber a) => new SalNumber(-a.value);
		public static SalNumber operator ++(SalNumber a) => new SalNumber(a.value + 1);

		/// <summary>Bitwise AND of the integer parts (SAL &amp;); as the second step of `x &amp;&amp; y` the logical AND (1/0).</summary>
		public static SalNumber operator &(SalNumber a, SalNumber b) {
			if (TakeLogical(a)) {
				return (bool)a && (bool)b;
			}
			return a.isNull || b.isNull ? Null : new SalNumber((long)a & (long)b);
		}
		/// <summary>Bitwise OR of the integer parts (SAL |); as the second step of `x || y` the logical OR (1/0).</summary>
		public static SalNumber operator |(SalNumber a, SalNumber b) {
			if (TakeLogical(a)) {
				return (bool)a || (bool)b;
			}
			return a.isNull || b.isNull ? Null : new SalNumber((long)a | (long)b);
		}

		// Comparison
		public static bool operator ==(SalNumber a, SalNumber b) => a.isNull == b.isNull && a.value == b.value;
		public static bool operator !=(SalNumber a, SalNumber b) => !(a == b);
		public static bool operator <(SalNumber a, SalNumber b) => a.value < b.value;
		public static bool operator >(SalNumber a, SalNumber b) => a.value > b.value;
		public static bool operator <=(SalNumber a, SalNumber b) => a.value <= b.value;
		public static bool operator >=(SalNumber a, SalNumber b) => a.value >= b.value;

		public bool Equals(SalNumber other) => this == other;
		public override bool Equals(object obj) {
			switch (obj) {
				case SalNumber n: return this == n;
				case null: return isNull;
				case IConvertible c when !(obj is string):
					try {
						return !isNull && value == c.ToDecimal(CultureInfo.InvariantCulture);
					}
					catch (Exception) {
						return false;
					}
				default: return false;
			}
		}
		public override int GetHashCode() => isNull ? -1 : value.GetHashCode();

		/// <summary>NULL sorts before every value.</summary>
		public int CompareTo(SalNumber other) {
			if (isNull || other.isNull) {
				return isNull == other.isNull ? 0 : isNull ? -1 : 1;
			}
			return value.CompareTo(other.value);
		}
		int IComparable.CompareTo(object obj) => CompareTo(obj is SalNumber n ? n : FromObject(obj));

		// SAL functions
		/// <summary>SalNumberToStrX: fixed number of decimals in the current culture, no group separators; "" for NULL.</summary>
		public SalString ToString(SalNumber decimals) {
			if (isNull) {
				return SalString.Null;
			}
			int d = Math.Max(0, Math.Min(28, (int)decimals));
			return Math.Round(value, d, MidpointRounding.AwayFromZero).ToString("F" + d, CultureInfo.CurrentCulture);
		}

		/// <summary>SalFmtFormatNumber with a picture such as "#000" or "#,##0.00" (# optional digit, 0 digit, . decimal point, , grouping); "" for NULL.</summary>
		public SalString ToString(SalString picture) => isNull ? SalString.Null : value.ToString(picture.Value, CultureInfo.CurrentCulture);

		/// <summary>SalNumberToStr with the fewest digits needed; "" for NULL.</summary>
		/// <summary>SalNumberToStr: the number with the given decimals into text; returns the text's length.</summary>
		public SalNumber ToString(SalNumber decimals, ref SalString text) {
			text = ToString(decimals);
			return text.Length;
		}

		// IConvertible: lets .NET (e.g. a DataTable's decimal column) take the number's value; NULL converts like 0.
		TypeCode IConvertible.GetTypeCode() => TypeCode.Object;
		bool IConvertible.ToBoolean(IFormatProvider p) => this;
		byte IConvertible.ToByte(IFormatProvider p) => Convert.ToByte(value, p);
		char IConvertible.ToChar(IFormatProvider p) => Convert.ToChar((int)value);
		DateTime IConvertible.ToDateTime(IFormatProvider p) => throw new InvalidCastException();
		decimal IConvertible.ToDecimal(IFormatProvider p) => value;
		double IConvertible.ToDouble(IFormatProvider p) => (double)value;
		short IConvertible.ToInt16(IFormatProvider p) => Convert.ToInt16(value, p);
		int IConvertible.ToInt32(IFormatProvider p) => Convert.ToInt32(value, p);
		long IConvertible.ToInt64(IFormatProvider p) => Convert.ToInt64(value, p);
		sbyte IConvertible.ToSByte(IFormatProvider p) => Convert.ToSByte(value, p);
		float IConvertible.ToSingle(IFormatProvider p) => (float)value;
		string IConvertible.ToString(IFormatProvider p) => ToString();
		object IConvertible.ToType(Type t, IFormatProvider p) => Convert.ChangeType(value, t, p);
		ushort IConvertible.ToUInt16(IFormatProvider p) => Convert.ToUInt16(value, p);
		uint IConvertible.ToUInt32(IFormatProvider p) => Convert.ToUInt32(value, p);
		ulong IConvertible.ToUInt64(IFormatProvider p) => Convert.ToUInt64(value, p);

		public override string ToString() => isNull ? "" : value.ToString("0.############################", CultureInfo.CurrentCulture);

		/// <summary>TRUE when neither 0 nor NULL.</summary>
		public bool ToBoolean() => this;

		/// <summary>The integer part (0 for NULL).</summary>
		public int ToInt32() => (int)this;

		/// <summary>SalNumberRound: to the nearest integer, halves away from zero.</summary>
		public SalNumber Round() => isNull ? Null : new SalNumber(Math.Round(value, 0, MidpointRounding.AwayFromZero));

		/// <summary>SalNumberLow: the low 16 bits.</summary>
		public SalNumber LowWord() => isNull ? Null : new SalNumber((long)this & 0xFFFF);

		/// <summary>SalNumberHigh: the high 16 bits of the 32-bit value.</summary>
		public SalNumber HighWord() => isNull ? Null : new SalNumber(((long)this >> 16) & 0xFFFF);

		/// <summary>SalNumberMax.</summary>
		public static SalNumber Max(SalNumber a, SalNumber b) {
			if (a.isNull) {
				return b;
			}
			if (b.isNull) {
				return a;
			}
			return a.value >= b.value ? a : b;
		}

		// SQL
		/// <summary>The value for a SQL parameter: null for NULL.</summary>
		public object ToObject() => isNull ? null : (object)value;

		/// <summary>A number from a SQL value: null/DBNull give NULL, strings are read as SalStrToNumber does.</summary>
		public static SalNumber FromObject(object o) {
			switch (o) {
				case null: return Null;
				case DBNull _: return Null;
				case SalNumber n: return n;
				case SalBoolean b: return b ? 1 : 0;
				case bool b: return b ? 1 : 0;
				case decimal d: return d;
				case double d: return FromDouble(d);
				case float f: return FromDouble(f);
				case string s: return ((SalString)s).ToNumber();
				case SalString s: return s.ToNumber();
				case Enum e: return (SalNumber)e;
				case IConvertible c:
					try {
						return new SalNumber(c.ToDecimal(CultureInfo.InvariantCulture));
					}
					catch (Exception) {
						return Null;
					}
				default: return Null;
			}
		}
	}
}

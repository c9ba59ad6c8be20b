// Ersatz für Pelsaria.PPJ.Runtime: der SAL-Typ Number und die SalNumber*-Funktionen.
using System;
using System.Globalization;

namespace Pelsaria.PPJ.Runtime {
	// ein neuer Wert ist 0; NULL ist nur NULL gleich, Vergleiche der Ordnung zählen NULL als 0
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

		public bool IsNull => isNull;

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

		public static implicit operator SalNumber(int v) => new SalNumber(v);
		public static implicit operator SalNumber(long v) => new SalNumber(v);
		public static implicit operator SalNumber(decimal v) => new SalNumber(v);
		public static implicit operator SalNumber(double v) => FromDouble(v);
		public static implicit operator SalNumber(bool v) => new SalNumber(v ? 1 : 0);
		public static implicit operator SalNumber(SalBoolean v) => new SalNumber((bool)v ? 1 : 0);
		public static implicit operator SalNumber(DBNull v) => Null;
		public static explicit operator SalNumber(Enum v) => v == null ? Null : new SalNumber(Convert.ToDecimal(v, CultureInfo.InvariantCulture));

		public static implicit operator int(SalNumber n) => (int)Truncate(n.Value, int.MinValue, int.MaxValue);
		public static explicit operator long(SalNumber n) => (long)Truncate(n.Value, long.MinValue, long.MaxValue);
		public static explicit operator short(SalNumber n) => (short)Truncate(n.Value, short.MinValue, short.MaxValue);
		public static explicit operator IntPtr(SalNumber n) => new IntPtr((long)n);
		public static implicit operator bool(SalNumber n) => !n.isNull && n.value != 0m;

		// `x && y` und `x || y` werden zu `false(x) ? x : x & y` und `true(x) ? x : x | y`, SALs & und | sind aber bitweise:
		// lassen operator false/true (nur von && und || benutzt) den zweiten Operanden rechnen, merken sie sich x, und das
		// folgende & oder | mit demselben x rechnet das logische AND/OR, das SAL meint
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

		// ein NULL-Operand zählt als 0 (daher SALs `n + 0`, um NULL zu 0 zu machen); durch 0 geteilt gibt 0
		public static SalNumber operator +(SalNumber a, SalNumber b) => new SalNumber(a.value + b.value);
		public static SalNumber operator -(SalNumber a, SalNumber b) => new SalNumber(a.value - b.value);
		public static SalNumber operator *(SalNumber a, SalNumber b) => new SalNumber(a.value * b.value);
		public static SalNumber operator /(SalNumber a, SalNumber b) => b.value == 0m ? new SalNumber(0m) : new SalNumber(a.value / b.value);
		public static SalNumber operator -(SalNumber a) => new SalNumber(-a.value);
		public static SalNumber operator ++(SalNumber a) => new SalNumber(a.value + 1);

		public static SalNumber operator &(SalNumber a, SalNumber b) {
			if (TakeLogical(a)) {
				return (bool)a && (bool)b;
			}
			return a.isNull || b.isNull ? Null : new SalNumber((long)a & (long)b);
		}
		public static SalNumber operator |(SalNumber a, SalNumber b) {
			if (TakeLogical(a)) {
				return (bool)a || (bool)b;
			}
			return a.isNull || b.isNull ? Null : new SalNumber((long)a | (long)b);
		}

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

		public int CompareTo(SalNumber other) {
			if (isNull || other.isNull) {
				return isNull == other.isNull ? 0 : isNull ? -1 : 1;
			}
			return value.CompareTo(other.value);
		}
		int IComparable.CompareTo(object obj) => CompareTo(obj is SalNumber n ? n : FromObject(obj));

		public SalString ToString(SalNumber decimals) {
			if (isNull) {
				return SalString.Null;
			}
			int d = Math.Max(0, Math.Min(28, (int)decimals));
			return Math.Round(value, d, MidpointRounding.AwayFromZero).ToString("F" + d, CultureInfo.CurrentCulture);
		}

		public SalString ToString(SalString picture) => isNull ? SalString.Null : value.ToString(picture.Value, CultureInfo.CurrentCulture);

		public SalNumber ToString(SalNumber decimals, ref SalString text) {
			text = ToString(decimals);
			return text.Length;
		}

		// IConvertible: damit .NET (z. B. eine decimal-Spalte einer DataTable) den Wert nehmen kann; NULL wie 0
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

		public bool ToBoolean() => this;

		public int ToInt32() => (int)this;

		public SalNumber Round() => isNull ? Null : new SalNumber(Math.Round(value, 0, MidpointRounding.AwayFromZero));

		public SalNumber LowWord() => isNull ? Null : new SalNumber((long)this & 0xFFFF);

		public SalNumber HighWord() => isNull ? Null : new SalNumber(((long)this >> 16) & 0xFFFF);

		public static SalNumber Max(SalNumber a, SalNumber b) {
			if (a.isNull) {
				return b;
			}
			if (b.isNull) {
				return a;
			}
			return a.value >= b.value ? a : b;
		}

		public object ToObject() => isNull ? null : (object)value;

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

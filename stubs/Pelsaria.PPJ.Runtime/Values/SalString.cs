// Ersatz für Pelsaria.PPJ.Runtime: der SAL-Typ String und die SalStr*-Funktionen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Pelsaria.PPJ.Runtime {
	// nie null: der leere String ist STRING_Null; Vergleiche sind ordinal, Positionen zählen ab 0
	public struct SalString : IEquatable<SalString>, IComparable<SalString>, IComparable, IConvertible {
		private readonly string value;

		public static readonly SalString Null = new SalString("");

		public SalString(string value) {
			this.value = value ?? "";
		}

		public string Value => value ?? "";

		public bool IsNull => Value.Length == 0;

		public SalNumber Length => Value.Length;

		public static implicit operator SalString(string s) => new SalString(s);
		public static implicit operator string(SalString s) => s.Value;

		public static explicit operator bool(SalString s) => !s.IsNull;
		public static bool operator true(SalString s) => !s.IsNull;
		public static bool operator false(SalString s) => s.IsNull;

		public static SalString operator +(SalString a, SalString b) => new SalString(a.Value + b.Value);
		public static bool operator ==(SalString a, SalString b) => string.Equals(a.Value, b.Value, StringComparison.Ordinal);
		public static bool operator !=(SalString a, SalString b) => !(a == b);

		public bool Equals(SalString other) => this == other;
		public override bool Equals(object obj) {
			switch (obj) {
				case SalString s: return this == s;
				case string s: return Value == s;
				case null: return IsNull;
				default: return false;
			}
		}
		public override int GetHashCode() => StringComparer.Ordinal.GetHashCode(Value);
		public int CompareTo(SalString other) => string.CompareOrdinal(Value, other.Value);
		int IComparable.CompareTo(object obj) => CompareTo(FromObject(obj));
		public override string ToString() => Value;

		private static int Clamp(SalNumber n, int max) {
			if (n.IsNull || n.Value < 0) {
				return 0;
			}
			return n.Value > max ? max : (int)n;
		}

		public SalString Left(SalNumber length) => Value.Substring(0, Clamp(length, Value.Length));

		public SalString Right(SalNumber length) {
			int n = Clamp(length, Value.Length);
			return Value.Substring(Value.Length - n, n);
		}

		public SalString Mid(SalNumber position, SalNumber length) {
			int p = Clamp(position, Value.Length);
			return Value.Substring(p, Clamp(length, Value.Length - p));
		}

		public SalString Trim() {
			StringBuilder sb = new StringBuilder(Value.Length);
			bool blank = false;
			foreach (char c in Value.Trim(' ')) {
				if (c == ' ') {
					if (blank) {
						continue;
					}
					blank = true;
				}
				else {
					blank = false;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		public SalNumber Trim(ref SalString target) {
			target = Trim();
			return target.Length;
		}

		public SalString ToUpper() => Value.ToUpper(CultureInfo.CurrentCulture);

		public SalString Repeat(SalNumber count) {
			int n = Clamp(count, int.MaxValue);
			if (n == 0 || Value.Length == 0) {
				return Null;
			}
			StringBuilder sb = new StringBuilder(Value.Length * n);
			for (int i = 0; i < n; i++) {
				sb.Append(Value);
			}
			return sb.ToString();
		}

		// SalStrScan ohne Groß-/Kleinschreibung: % steht für beliebig viele Zeichen, _ für eines, \ nimmt das nächste wörtlich
		public SalNumber Scan(SalString pattern) {
			string s = Value;
			string p = pattern.Value;
			for (int i = 0; i <= s.Length; i++) {
				if (ScanMatch(s, i, p, 0)) {
					return i;
				}
			}
			return -1;
		}

		private static bool ScanMatch(string s, int si, string p, int pi) {
			while (pi < p.Length) {
				char c = p[pi];
				if (c == '%') {
					for (int k = si; k <= s.Length; k++) {
						if (ScanMatch(s, k, p, pi + 1)) {
							return true;
						}
					}
					return false;
				}
				if (si >= s.Length) {
					return false;
				}
				if (c == '_') {
					si++;
					pi++;
					continue;
				}
				if (c == '\\' && pi + 1 < p.Length) {
					pi++;
					c = p[pi];
				}
				if (char.ToUpperInvariant(s[si]) != char.ToUpperInvariant(c)) {
					return false;
				}
				si++;
				pi++;
			}
			return true;
		}

		public SalNumber Tokenize(SalString startDelimiters, SalString endDelimiters, SalArray<SalString> tokens) {
			string s = Value;
			string start = startDelimiters.Value;
			string end = endDelimiters.Value;
			List<string> found = new List<string>();
			int pos = 0;
			while (true) {
				while (pos < s.Length && start.IndexOf(s[pos]) >= 0) {
					pos++;
				}
				if (pos >= s.Length) {
					break;
				}
				int begin = pos;
				while (pos < s.Length && end.IndexOf(s[pos]) < 0) {
					pos++;
				}
				found.Add(s.Substring(begin, pos - begin));
				if (pos < s.Length) {
					pos++;
				}
			}
			if (tokens != null) {
				tokens.Reset();
				for (int i = 0; i < found.Count; i++) {
					tokens[i] = found[i];
				}
			}
			return found.Count;
		}

		private static readonly NumberStyles NumberStyle = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite
			| NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent | NumberStyles.AllowThousands;

		private static bool TryParseNumber(string text, out decimal result) {
			result = 0m;
			string s = (text ?? "").Trim();
			if (s.Length == 0) {
				return false;
			}
			// Dezimalpunkt oder -komma: das letzte der beiden Zeichen, steht es nur einmal; das andere trennt Tausender
			// (1,450.00 wie 1.450,00 und 2000,50)
			string dez = s.LastIndexOf(',') > s.LastIndexOf('.') ? "," : ".";
			if (s.IndexOf(dez) != s.LastIndexOf(dez)) {
				dez = dez == "," ? "." : ",";
			}
			NumberFormatInfo format = new NumberFormatInfo { NumberDecimalSeparator = dez, NumberGroupSeparator = dez == "," ? "." : "," };
			if (decimal.TryParse(s, NumberStyle, format, out result)) {
				return true;
			}
			if (double.TryParse(s, NumberStyle, format, out double d) && !double.IsInfinity(d)) {
				try {
					result = (decimal)d;
					return true;
				}
				catch (OverflowException) {
				}
			}
			return false;
		}

		public SalNumber ToNumber() => TryParseNumber(Value, out decimal d) ? d : 0m;

		// IConvertible: damit .NET (z. B. eine DataTable-Spalte) den Text nehmen kann, Zahlen mit Tausendertrennern eingeschlossen
		private decimal ToDecimalValue(IFormatProvider p) => TryParseNumber(Value, out decimal d) ? d : throw new FormatException();
		TypeCode IConvertible.GetTypeCode() => TypeCode.String;
		bool IConvertible.ToBoolean(IFormatProvider p) => Value.Length > 0;
		byte IConvertible.ToByte(IFormatProvider p) => (byte)ToDecimalValue(p);
		char IConvertible.ToChar(IFormatProvider p) => Convert.ToChar(Value, p);
		DateTime IConvertible.ToDateTime(IFormatProvider p) => Convert.ToDateTime(Value, p);
		decimal IConvertible.ToDecimal(IFormatProvider p) => ToDecimalValue(p);
		double IConvertible.ToDouble(IFormatProvider p) => (double)ToDecimalValue(p);
		short IConvertible.ToInt16(IFormatProvider p) => (short)ToDecimalValue(p);
		int IConvertible.ToInt32(IFormatProvider p) => (int)ToDecimalValue(p);
		long IConvertible.ToInt64(IFormatProvider p) => (long)ToDecimalValue(p);
		sbyte IConvertible.ToSByte(IFormatProvider p) => (sbyte)ToDecimalValue(p);
		float IConvertible.ToSingle(IFormatProvider p) => (float)ToDecimalValue(p);
		string IConvertible.ToString(IFormatProvider p) => Value;
		object IConvertible.ToType(Type t, IFormatProvider p) => Convert.ChangeType(Value, t, p);
		ushort IConvertible.ToUInt16(IFormatProvider p) => (ushort)ToDecimalValue(p);
		uint IConvertible.ToUInt32(IFormatProvider p) => (uint)ToDecimalValue(p);
		ulong IConvertible.ToUInt64(IFormatProvider p) => (ulong)ToDecimalValue(p);

		public bool IsValidNumber() => TryParseNumber(Value, out _);

		private static readonly string[] DateFormats = {
			"yyyy-MM-dd-HH.mm.ss.ffffff", "yyyy-MM-dd-HH.mm.ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss",
			"yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd",
			"dd.MM.yyyy HH:mm:ss", "d.M.yyyy H:mm:ss", "dd.MM.yyyy HH:mm", "d.M.yyyy H:mm", "dd.MM.yyyy", "d.M.yyyy", "d.M.yy",
		};

		internal static bool TryParseDate(string text, out DateTime result) {
			string s = (text ?? "").Trim();
			result = default(DateTime);
			if (s.Length == 0) {
				return false;
			}
			return DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out result)
				|| DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out result);
		}

		public SalDateTime ToDate() => TryParseDate(Value, out DateTime d) ? new SalDateTime(d) : SalDateTime.Null;

		// Strings, die als Handle-Nummer in wParam/lParam gehen (SalHStringToNumber / SalNumberToHString)
		private static readonly Dictionary<long, string> handles = new Dictionary<long, string>();
		private static long nextHandle = 1L << 30; // weit weg von den Nummern der Fensterhandles, damit eine Nummer sagt, was sie ist

		public SalNumber ToHandle() {
			lock (handles) {
				long h = nextHandle++;
				handles[h] = Value;
				return h;
			}
		}

		public static SalString FromHandle(SalNumber handle) => FromHandle((long)handle, false);

		public static SalString FromHandle(IntPtr handle, bool release) => FromHandle(handle.ToInt64(), release);

		private static SalString FromHandle(long handle, bool release) {
			lock (handles) {
				if (!handles.TryGetValue(handle, out string s)) {
					return Null;
				}
				if (release) {
					handles.Remove(handle);
				}
				return s;
			}
		}

		public static SalString FromObject(object o) {
			switch (o) {
				case null: return Null;
				case DBNull _: return Null;
				case SalString s: return s;
				case string s: return s;
				case char[] c: return new string(c);
				case DateTime d: return new SalDateTime(d).ToString();
				case SalDateTime d: return d.ToString();
				case SalNumber n: return n.ToString();
				case bool b: return b ? "1" : "0";
				case decimal d: return new SalNumber(d).ToString();
				case double d: return ((SalNumber)d).ToString();
				case float f: return ((SalNumber)(double)f).ToString();
				case IFormattable f: return f.ToString(null, CultureInfo.CurrentCulture);
				default: return o.ToString();
			}
		}
	}
}

// Ersatz für Pelsaria.PPJ.Runtime: der SAL-Typ Date/Time und die SalDate*-Funktionen.
using System;
using System.Globalization;

namespace Pelsaria.PPJ.Runtime {
	// NULL ist der Anfangswert. Zahlen zählen Tage (Bruchteile sind Teile des Tags); ein NULL-Operand gibt NULL,
	// NULL ist nur NULL gleich, Vergleiche der Ordnung mit NULL sind falsch
	public struct SalDateTime : IEquatable<SalDateTime>, IComparable<SalDateTime>, IComparable {
		private readonly DateTime value;
		private readonly bool hasValue;

		public static readonly SalDateTime Null = default(SalDateTime);

		public SalDateTime(DateTime value) {
			this.value = value;
			hasValue = true;
		}

		public SalDateTime(SalNumber year, SalNumber month, SalNumber day, SalNumber hour, SalNumber minute, SalNumber second) {
			this = Construct(year, month, day, hour, minute, second);
		}

		public SalDateTime(SalNumber year, SalNumber month, SalNumber day) : this(year, month, day, 0, 0, 0) {
		}

		// SalDateConstruct: Monate über 1..12 gehen ins Jahr über, der Tag bleibt im Monat
		private static SalDateTime Construct(SalNumber year, SalNumber month, SalNumber day, SalNumber hour, SalNumber minute, SalNumber second) {
			if (year.IsNull || month.IsNull || day.IsNull) {
				return Null;
			}
			long months = (long)year * 12 + (long)month - 1;
			long y = months >= 0 ? months / 12 : (months - 11) / 12;
			int m = (int)(months - y * 12) + 1;
			if (y < 1 || y > 9999) {
				return Null;
			}
			int dim = DateTime.DaysInMonth((int)y, m);
			long d = Math.Max(1, Math.Min(dim, (long)day));
			DateTime dt = new DateTime((int)y, m, (int)d);
			try {
				dt = dt.AddHours((double)hour.Value).AddMinutes((double)minute.Value).AddSeconds((double)second.Value);
			}
			catch (ArgumentOutOfRangeException) {
				return Null;
			}
			return new SalDateTime(dt);
		}

		public bool IsNull => !hasValue;

		public DateTime Value => hasValue ? value : DateTime.MinValue;

		public static SalDateTime Current => new SalDateTime(DateTime.Now);

		public static implicit operator SalDateTime(DateTime d) => new SalDateTime(d);

		public static explicit operator bool(SalDateTime d) => d.hasValue;
		public static bool operator true(SalDateTime d) => d.hasValue;
		public static bool operator false(SalDateTime d) => !d.hasValue;
		public static bool operator !(SalDateTime d) => !d.hasValue;

		public static SalDateTime operator +(SalDateTime d, SalNumber days) => AddDays(d, days);
		public static SalDateTime operator -(SalDateTime d, SalNumber days) => AddDays(d, -days);

		private static SalDateTime AddDays(SalDateTime d, SalNumber days) {
			if (d.IsNull || days.IsNull) {
				return Null;
			}
			try {
				return new SalDateTime(d.value.AddTicks((long)Math.Round(days.Value * TimeSpan.TicksPerDay)));
			}
			catch (ArgumentOutOfRangeException) {
				return Null;
			}
		}

		public static bool operator ==(SalDateTime a, SalDateTime b) => a.hasValue == b.hasValue && a.Value == b.Value;
		public static bool operator !=(SalDateTime a, SalDateTime b) => !(a == b);
		public static bool operator <(SalDateTime a, SalDateTime b) => a.hasValue && b.hasValue && a.value < b.value;
		public static bool operator >(SalDateTime a, SalDateTime b) => a.hasValue && b.hasValue && a.value > b.value;
		public static bool operator <=(SalDateTime a, SalDateTime b) => a.hasValue && b.hasValue && a.value <= b.value;
		public static bool operator >=(SalDateTime a, SalDateTime b) => a.hasValue && b.hasValue && a.value >= b.value;

		public bool Equals(SalDateTime other) => this == other;
		public override bool Equals(object obj) {
			switch (obj) {
				case SalDateTime d: return this == d;
				case DateTime d: return hasValue && value == d;
				case null: return IsNull;
				default: return false;
			}
		}
		public override int GetHashCode() => hasValue ? value.GetHashCode() : -1;

		public int CompareTo(SalDateTime other) {
			if (IsNull || other.IsNull) {
				return IsNull == other.IsNull ? 0 : IsNull ? -1 : 1;
			}
			return value.CompareTo(other.value);
		}
		int IComparable.CompareTo(object obj) => CompareTo(FromObject(obj));

		public override string ToString() {
			if (IsNull) {
				return "";
			}
			CultureInfo c = CultureInfo.CurrentCulture;
			return value.TimeOfDay == TimeSpan.Zero ? value.ToString("d", c) : value.ToString("G", c);
		}

		public SalString ToString(SalString picture) {
			if (IsNull) {
				return SalString.Null;
			}
			string p = picture.Value;
			if (p.Length == 0) {
				return ToString();
			}
			bool ampm = p.IndexOf("AMPM", StringComparison.Ordinal) >= 0;
			System.Text.StringBuilder f = new System.Text.StringBuilder();
			for (int i = 0; i < p.Length; i++) {
				char c = p[i];
				if (string.CompareOrdinal(p, i, "AMPM", 0, 4) == 0) {
					f.Append("tt");
					i += 3;
				}
				else if (c == 'd' || c == 'M' || c == 'y' || c == 'm' || c == 's' || c == 'f') {
					f.Append(c);
				}
				else if (c == 'h' || c == 'H') {
					f.Append(ampm ? 'h' : 'H');
				}
				else {
					f.Append('\\').Append(c);
				}
			}
			string format = f.ToString();
			// ein einzelner Buchstabe würde als Standardformat gelesen
			if (format.Length == 1) {
				format = "%" + format;
			}
			return value.ToString(format, CultureInfo.CurrentCulture);
		}

		public SalNumber Year() => IsNull ? SalNumber.Null : value.Year;
		public SalNumber Month() => IsNull ? SalNumber.Null : value.Month;
		// 0 = Samstag, 1 = Sonntag, 2 = Montag ... 6 = Freitag
		public SalNumber Weekday() => IsNull ? SalNumber.Null : ((int)value.DayOfWeek + 1) % 7;
		public SalDateTime MonthBegin() => IsNull ? Null : new SalDateTime(new DateTime(value.Year, value.Month, 1));

		public object ToObject() => IsNull ? null : (object)value;

		public static SalDateTime FromObject(object o) {
			switch (o) {
				case null: return Null;
				case DBNull _: return Null;
				case SalDateTime d: return d;
				case DateTime d: return new SalDateTime(d);
				case DateTimeOffset d: return new SalDateTime(d.LocalDateTime);
				case string s: return ((SalString)s).ToDate();
				case SalString s: return s.ToDate();
				default: return Null;
			}
		}
	}

	public static class SalDateTimeExtensions {
		public static bool IsNull(this SalDateTime d) => d.IsNull;
	}
}

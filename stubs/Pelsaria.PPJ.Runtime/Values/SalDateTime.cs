// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL date/time type and the SalDate* functions, written from its callers.
using System;
using System.Globalization;

namespace Pelsaria.PPJ.Runtime {
	/// <summary>
	/// A SAL Date/Time: a date and time or DATETIME_Null. A new (default) value is NULL.
	/// Adding or subtracting a number moves by days (fractions are parts of a day); the difference of two
	/// dates is the number of days. A NULL operand gives NULL; NULL equals only NULL; ordering with NULL is false.
	/// </summary>
	public struct SalDateTime : IEquatable<SalDateTime>, IComparable<SalDateTime>, IComparable {
		private readonly DateTime value;
		private readonly bool hasValue;

		public static readonly SalDateTime Null = default(SalDateTime);

		public SalDateTime(DateTime value) {
			this.value = value;
			hasValue = true;
		}

		/// <summary>SalDateConstruct: months beyond 1..12 carry into the year, the day is kept within the month.</summary>
		public SalDateTime(SalNumber year, SalNumber month, SalNumber day, SalNumber hour, SalNumber minute, SalNumber second) {
			this = Construct(year, month, day, hour, minute, second);
		}

		public SalDateTime(SalNumber year, SalNumber month, SalNumber day) : this(year, month, day, 0, 0, 0) {
		}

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

		/// <summary>True for DATETIME_Null.</summary>
		public bool IsNull => !hasValue;

		/// <summary>The value; DateTime.MinValue for DATETIME_Null.</summary>
		public DateTime Value => hasValue ? value : DateTime.MinValue;

		/// <summary>SalDateCurrent: the current date and time.</summary>
		public static SalDateTime Current => new SalDateTime(DateTime.Now);

		public static implicit operator SalDateTime(DateTime d) => new SalDateTime(d);

		/// <summary>A date used as a condition is TRUE when it is not NULL.</summary>
		public static explicit operator bool(SalDateTime d) => d.hasValue;
		public static bool operator true(SalDateTime d) => d.hasValue;
		public static bool operator false(SalDateTime d) => !d.hasValue;
		public static bool operator !(SalDateTime d) => !d.hasValue;

		// Arithmetic in days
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

		// Comparison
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

		/// <summary>NULL sorts before every value.</summary>
		public int CompareTo(SalDateTime other) {
			if (IsNull || other.IsNull) {
				return IsNull == other.IsNull ? 0 : IsNull ? -1 : 1;
			}
			return value.CompareTo(other.value);
		}
		int IComparable.CompareTo(object obj) => CompareTo(FromObject(obj));

		/// <summary>SalDateToStr: the date (and the time when it is not midnight) in the current culture; "" for NULL.</summary>
		public override string ToString() {
			if (IsNull) {
				return "";
			}
			CultureInfo c = CultureInfo.CurrentCulture;
			return value.TimeOfDay == TimeSpan.Zero ? value.ToString("d", c) : value.ToString("G", c);
		}

		/// <summary>
		/// SalFmtFormatDateTime with a picture: d/dd/ddd/dddd day, M/MM/MMM/MMMM month, yy/yyyy year, hh hour
		/// (24-hour, 12-hour with AMPM), mm minute, ss second, AMPM; everything else is copied. "" for NULL.
		/// </summary>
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
			// A single-letter custom format would be read as a standard format.
			if (format.Length == 1) {
				format = "%" + format;
			}
			return value.ToString(format, CultureInfo.CurrentCulture);
		}

		// SalDate* parts
		/// <summary>SalDateYear.</summary>
		public SalNumber Year() => IsNull ? SalNumber.Null : value.Year;
		/// <summary>SalDateMonth.</summary>
		public SalNumber Month() => IsNull ? SalNumber.Null : value.Month;
		/// <summary>SalDateWeekday: 0 = Saturday, 1 = Sunday, 2 = Monday ... 6 = Friday.</summary>
		public SalNumber Weekday() => IsNull ? SalNumber.Null : ((int)value.DayOfWeek + 1) % 7;
		/// <summary>SalDateMonthBegin: the first day of the month, 00:00.</summary>
		public SalDateTime MonthBegin() => IsNull ? Null : new SalDateTime(new DateTime(value.Year, value.Month, 1));

		// SQL
		/// <summary>The value for a SQL parameter: null for NULL.</summary>
		public object ToObject() => IsNull ? null : (object)value;

		/// <summary>A date from a SQL value: null/DBNull give NULL, strings are read as SalStrToDate does.</summary>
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

	/// <summary>IsNull() as the callers write it on date/time values.</summary>
	public static class SalDateTimeExtensions {
		/// <summary>True for DATETIME_Null.</summary>
		public static bool IsNull(this SalDateTime d) => d.IsNull;
	}
}

// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL date variable type (a date without time, with NULL), written from its callers.
using System;

namespace Pelsaria.PPJ.Runtime {
	/// <summary>A date SAL variable: a SalDateTime without its time part (NULL included).</summary>
	public struct SalDate : IEquatable<SalDate> {
		private readonly SalDateTime date;

		public static readonly SalDate Null = default(SalDate);

		public SalDate(SalDateTime date) {
			this.date = date.IsNull ? SalDateTime.Null : new SalDateTime(date.Value.Date);
		}

		public bool IsNull => date.IsNull;
		public DateTime Value => date.Value;

		public static implicit operator SalDate(SalDateTime d) => new SalDate(d);
		public static implicit operator SalDateTime(SalDate d) => d.date;
		public static implicit operator SalDate(DateTime d) => new SalDate(new SalDateTime(d));

		public static bool operator ==(SalDate a, SalDate b) => a.date == b.date;
		public static bool operator !=(SalDate a, SalDate b) => a.date != b.date;
		public bool Equals(SalDate other) => date == other.date;
		public override bool Equals(object obj) => obj is SalDate d ? Equals(d) : date.Equals(obj);
		public override int GetHashCode() => date.GetHashCode();
		public override string ToString() => date.ToString();

		/// <summary>The value for a SQL parameter: null for NULL.</summary>
		public object ToObject() => date.ToObject();
		/// <summary>A value from SQL: null/DBNull give NULL.</summary>
		public static SalDate FromObject(object o) => SalDateTime.FromObject(o);
	}
}

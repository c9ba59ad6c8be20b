// Ersatz für Pelsaria.PPJ.Runtime: der SAL-Typ Boolean (TRUE/FALSE, als Zahl 1/0).
using System;

namespace Pelsaria.PPJ.Runtime {
	public struct SalBoolean : IEquatable<SalBoolean> {
		private readonly bool value;

		public static readonly SalBoolean True = new SalBoolean(true);
		public static readonly SalBoolean False = new SalBoolean(false);

		public SalBoolean(bool value) {
			this.value = value;
		}

		public static implicit operator SalBoolean(bool b) => new SalBoolean(b);
		public static implicit operator bool(SalBoolean b) => b.value;
		public static explicit operator SalBoolean(SalNumber n) => new SalBoolean(n);

		public static bool operator ==(SalBoolean a, SalBoolean b) => a.value == b.value;
		public static bool operator ==(SalBoolean a, int b) => (a.value ? 1 : 0) == b;
		public static bool operator !=(SalBoolean a, int b) => (a.value ? 1 : 0) != b;
		public static bool operator !=(SalBoolean a, SalBoolean b) => a.value != b.value;

		public bool Equals(SalBoolean other) => value == other.value;
		public override bool Equals(object obj) {
			switch (obj) {
				case SalBoolean b: return value == b.value;
				case bool b: return value == b;
				default: return false;
			}
		}
		public override int GetHashCode() => value ? 1 : 0;

		public override string ToString() => value ? "1" : "0";
	}
}

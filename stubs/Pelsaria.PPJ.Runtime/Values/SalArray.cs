// Ersatz für Pelsaria.PPJ.Runtime: der SAL-Array (feste und dynamische Grenzen).
using System;

namespace Pelsaria.PPJ.Runtime {
	// Grenzen je Dimension: n (0..n-1), "von:bis", "*" oder "von:*" (dynamisch, nur die erste). Lesen über die Grenze
	// gibt den Anfangswert, Schreiben lässt einen dynamischen Array wachsen; Funktionsklassen entstehen beim ersten Lesen
	public class SalArray<T> {
		private readonly int[] lower;
		private readonly int[] length; // je Dimension; bei dynamischer erster Dimension die Zahl der belegten Zeilen
		private readonly bool dynamic;
		private readonly int stride; // Elemente je Zeile der ersten Dimension
		private T[] items;

		public SalArray() {
			lower = new[] { 0 };
			length = new[] { 0 };
			dynamic = true;
			stride = 1;
			items = new T[0];
		}

		public SalArray(params int[] sizes) {
			if (sizes == null || sizes.Length == 0) {
				sizes = new[] { 0 };
				dynamic = true;
			}
			lower = new int[sizes.Length];
			length = new int[sizes.Length];
			for (int i = 0; i < sizes.Length; i++) {
				length[i] = Math.Max(0, sizes[i]);
			}
			stride = Stride(length);
			items = new T[dynamic ? 0 : checked(length[0] * stride)];
		}

		public SalArray(params string[] bounds) {
			if (bounds == null || bounds.Length == 0) {
				bounds = new[] { "*" };
			}
			lower = new int[bounds.Length];
			length = new int[bounds.Length];
			for (int i = 0; i < bounds.Length; i++) {
				string b = (bounds[i] ?? "*").Trim();
				int colon = b.IndexOf(':');
				string lo = colon >= 0 ? b.Substring(0, colon).Trim() : "0";
				string hi = colon >= 0 ? b.Substring(colon + 1).Trim() : b;
				lower[i] = int.Parse(lo);
				if (hi == "*") {
					if (i != 0) {
						throw new ArgumentException("Only the first dimension of a SAL array can be dynamic: " + string.Join(",", bounds));
					}
					dynamic = true;
					length[i] = 0;
				}
				else if (colon >= 0) {
					length[i] = Math.Max(0, int.Parse(hi) - lower[i] + 1);
				}
				else {
					length[i] = Math.Max(0, int.Parse(hi));
				}
			}
			stride = Stride(length);
			items = new T[dynamic ? 0 : checked(length[0] * stride)];
		}

		private static int Stride(int[] length) {
			int s = 1;
			for (int i = 1; i < length.Length; i++) {
				s = checked(s * length[i]);
			}
			return s;
		}

		public T this[int index] {
			get => Get(new[] { index });
			set => Set(new[] { index }, value);
		}

		public T this[SalNumber index] {
			get => Get(new[] { (int)index });
			set => Set(new[] { (int)index }, value);
		}

		public T this[int index1, int index2] {
			get => Get(new[] { index1, index2 });
			set => Set(new[] { index1, index2 }, value);
		}

		private int Position(int[] index, bool forWrite) {
			if (index.Length != lower.Length) {
				throw new IndexOutOfRangeException("SAL array has " + lower.Length + " dimension(s), " + index.Length + " index(es) given.");
			}
			int pos = 0;
			for (int d = index.Length - 1; d >= 1; d--) {
				int i = index[d] - lower[d];
				if (i < 0 || i >= length[d]) {
					throw new IndexOutOfRangeException("SAL array index " + index[d] + " out of bounds.");
				}
			}
			int mul = 1;
			for (int d = index.Length - 1; d >= 1; d--) {
				pos += (index[d] - lower[d]) * mul;
				mul *= length[d];
			}
			int first = index[0] - lower[0];
			if (dynamic) {
				if (first < 0) {
					if (forWrite) {
						throw new IndexOutOfRangeException("SAL array index " + index[0] + " below the lower bound " + lower[0] + ".");
					}
					return -1;
				}
				if (first >= length[0]) {
					if (!forWrite) {
						return -1;
					}
					Grow(first + 1);
				}
			}
			else if (first < 0 || first >= length[0]) {
				throw new IndexOutOfRangeException("SAL array index " + index[0] + " out of bounds.");
			}
			return first * stride + pos;
		}

		private void Grow(int rows) {
			int need = checked(rows * stride);
			if (items.Length < need) {
				int cap = Math.Max(need, Math.Min(int.MaxValue / 2, items.Length) * 2);
				Array.Resize(ref items, cap);
			}
			length[0] = rows;
		}

		private static bool CreatesInstances => !typeof(T).IsValueType && typeof(T) != typeof(string) && !typeof(T).IsAbstract
			&& typeof(T).GetConstructor(Type.EmptyTypes) != null;

		private T Get(int[] index) {
			int pos = Position(index, false);
			if (pos < 0) {
				if (!CreatesInstances) {
					return default(T);
				}
				pos = Position(index, true);
			}
			if (items[pos] == null && CreatesInstances) {
				items[pos] = (T)Activator.CreateInstance(typeof(T));
			}
			return items[pos];
		}

		private void Set(int[] index, T value) {
			int pos = Position(index, true);
			items[pos] = value;
		}

		public SalNumber GetUpperBound(SalNumber dimension) {
			int d = Dimension(dimension);
			return lower[d] + length[d] - 1;
		}

		public SalBoolean SetUpperBound(SalNumber dimension, SalNumber upperBound) {
			int d = Dimension(dimension);
			if (d != 0 || !dynamic) {
				return false;
			}
			int rows = Math.Max(0, (int)upperBound - lower[0] + 1);
			if (rows < length[0]) {
				Array.Clear(items, rows * stride, (length[0] - rows) * stride);
				length[0] = rows;
			}
			else if (rows > length[0]) {
				Grow(rows);
			}
			return true;
		}

		internal void Reset() {
			if (dynamic) {
				SetUpperBound(1, lower[0] - 1);
			}
			else {
				Array.Clear(items, 0, items.Length);
			}
		}

		public T[] GetArray(SalNumber dimensions) {
			return items;
		}

		private int Dimension(SalNumber dimension) {
			int d = (int)dimension - 1;
			if (d < 0 || d >= lower.Length) {
				throw new ArgumentOutOfRangeException(nameof(dimension), "SAL array has " + lower.Length + " dimension(s).");
			}
			return d;
		}
	}
}

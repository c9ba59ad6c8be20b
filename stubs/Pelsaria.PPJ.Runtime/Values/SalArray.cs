// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL arrays (fixed and dynamic), written from its callers.
using System;

namespace Pelsaria.PPJ.Runtime {
	/// <summary>
	/// A SAL array. Bounds are given per dimension: a size n (0..n-1), "low:high", or "*" / "low:*" for a dynamic
	/// first dimension. A dynamic array grows when an element beyond its upper bound is written; reading beyond it
	/// gives the default value (0, "", NULL date) without growing. Elements of a class type (functional classes) are
	/// created when they are first read, as SAL creates the instances of an array of functional classes.
	/// Outside the bounds of a fixed dimension an IndexOutOfRangeException is thrown.
	/// </summary>
	public class SalArray<T> {
		private readonly int[] lower;
		private readonly int[] length;   // per dimension; for a dynamic first dimension the number of used rows
		private readonly bool dynamic;
		private readonly int stride;     // elements per row of the first dimension
		private T[] items;

		/// <summary>A dynamic one-dimensional array from index 0 (SAL [*]).</summary>
		public SalArray() {
			lower = new[] { 0 };
			length = new[] { 0 };
			dynamic = true;
			stride = 1;
			items = new T[0];
		}

		/// <summary>A fixed array with the given number of elements per dimension, each from index 0.</summary>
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

		/// <summary>An array with SAL bounds per dimension: "n", "low:high", "*" or "low:*" (dynamic, first dimension only).</summary>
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

		/// <summary>
		/// Flat position of the element, or -1 when the first index is beyond the used rows of a dynamic array
		/// (or before its lower bound).
		/// </summary>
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

		/// <summary>SalArrayGetUpperBound: the highest index of the dimension (1-based); lower bound - 1 when a dynamic array is empty.</summary>
		public SalNumber GetUpperBound(SalNumber dimension) {
			int d = Dimension(dimension);
			return lower[d] + length[d] - 1;
		}

		/// <summary>SalArraySetUpperBound: sets the upper bound of the dynamic dimension; -1 (below the lower bound) empties the array.</summary>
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

		/// <summary>Empties a dynamic array; sets every element of a fixed one to its default.</summary>
		internal void Reset() {
			if (dynamic) {
				SetUpperBound(1, lower[0] - 1);
			}
			else {
				Array.Clear(items, 0, items.Length);
			}
		}

		/// <summary>The live element storage (row-major, index 0 is the lower bound), e.g. to pass an element by ref.</summary>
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

// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: the SAL string/number/date functions called as Sal.*, written from its callers.
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PPJ.Runtime {
	public static partial class Sal {
		/// <summary>SalStrLop: removes the first character of the string and returns its code (0 for an empty string).</summary>
		public static SalNumber StrLop(ref SalString s) {
			string v = s.Value;
			if (v.Length == 0) {
				return 0;
			}
			s = v.Substring(1);
			return (int)v[0];
		}

		/// <summary>SalStrLeftX.</summary>
		public static SalString StrLeftX(SalString s, SalNumber length) => s.Left(length);

		/// <summary>
		/// SalIsNull on a data field or table column (at its context row): true when its value is NULL or empty.
		/// Generic so that a field class with its own conversion to a value type still binds here.
		/// </summary>
		public static SalBoolean IsNull<TField>(TField field) where TField : class, ISqlBindable {
			object v = field?.GetSqlValue();
			return v == null || v is System.DBNull || (v is string s && s.Length == 0);
		}
	}
}

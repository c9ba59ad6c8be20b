// Ersatz für Pelsaria.PPJ.Runtime: SALs Text- und Zahlfunktionen, die der Code als Sal.* aufruft.
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PPJ.Runtime {
	public static partial class Sal {
		public static SalNumber StrLop(ref SalString s) {
			string v = s.Value;
			if (v.Length == 0) {
				return 0;
			}
			s = v.Substring(1);
			return (int)v[0];
		}

		public static SalString StrLeftX(SalString s, SalNumber length) => s.Left(length);

		// SalIsNull auf einem Feld oder einer Spalte; generisch, damit auch eine Feldklasse mit eigener Umwandlung in einen Werttyp hierher bindet
		public static SalBoolean IsNull<TField>(TField field) where TField : class, ISqlBindable {
			object v = field?.GetSqlValue();
			return v == null || v is System.DBNull || (v is string s && s.Length == 0);
		}
	}
}

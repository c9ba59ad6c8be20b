// Ersatz für Pelsaria.PPJ.Runtime: findet SAL-Bindevariablen nach Namen und wandelt ihre Werte um.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using NpgsqlTypes;

namespace Pelsaria.PPJ.Runtime.Sql
{
	internal sealed class SqlBindException : Exception
	{
		internal SqlBindException(string message) : base(message)
		{
		}
	}

	internal abstract class BindLocation
	{
		internal abstract Type Type { get; }
		internal abstract object Get();
		internal abstract void Set(object value);
	}

	internal sealed class ObjectLocation : BindLocation
	{
		private readonly object value;

		internal ObjectLocation(object value)
		{
			this.value = value;
		}

		internal override Type Type => value.GetType();
		internal override object Get() => value;
		internal override void Set(object v) => throw new SqlBindException("A window cannot be fetched into.");
	}

	internal sealed class MemberLocation : BindLocation
	{
		private readonly BindLocation owner;
		private readonly MemberInfo member;

		internal MemberLocation(BindLocation owner, MemberInfo member)
		{
			this.owner = owner;
			this.member = member;
		}

		internal override Type Type => member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;

		internal override object Get()
		{
			object target = owner?.Get();
			if (owner != null && target == null)
				throw new SqlBindException("The object holding " + member.Name + " is null.");
			return member is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)member).GetValue(target, null);
		}

		internal override void Set(object value)
		{
			object target = owner?.Get();
			if (owner != null && target == null)
				throw new SqlBindException("The object holding " + member.Name + " is null.");
			if (member is FieldInfo f)
			{
				if (f.IsInitOnly || f.IsLiteral)
					throw new SqlBindException(member.Name + " is read-only.");
				f.SetValue(target, value);
			}
			else
			{
				PropertyInfo p = (PropertyInfo)member;
				if (!p.CanWrite)
					throw new SqlBindException(member.Name + " is read-only.");
				p.SetValue(target, value, null);
			}
			// ein struct-Besitzer wurde als Kopie geändert: zurückschreiben
			if (owner != null && target.GetType().IsValueType)
				owner.Set(target);
		}
	}

	internal sealed class ElementLocation : BindLocation
	{
		private readonly BindLocation array;
		private readonly int index;

		internal ElementLocation(BindLocation array, int index)
		{
			this.array = array;
			this.index = index;
		}

		internal override Type Type
		{
			get
			{
				Type t = array.Type;
				return t.IsArray ? t.GetElementType() : Indexer(t).PropertyType;
			}
		}

		internal override object Get()
		{
			object a = Array();
			return a is Array clr ? clr.GetValue(index) : Indexer(a.GetType()).GetValue(a, new object[] { IndexArgument(a.GetType()) });
		}

		internal override void Set(object value)
		{
			object a = Array();
			if (a is Array clr)
				clr.SetValue(value, index);
			else
				Indexer(a.GetType()).SetValue(a, value, new object[] { IndexArgument(a.GetType()) });
		}

		private object Array()
		{
			object a = array.Get();
			if (a == null)
				throw new SqlBindException("The array is null.");
			return a;
		}

		private object IndexArgument(Type t)
		{
			Type p = Indexer(t).GetIndexParameters()[0].ParameterType;
			return p == typeof(int) ? (object)index : SqlBinder.ToTarget(index, p);
		}

		private static PropertyInfo Indexer(Type t)
		{
			PropertyInfo found = null;
			foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				ParameterInfo[] ps = p.GetIndexParameters();
				if (ps.Length != 1)
					continue;
				if (ps[0].ParameterType == typeof(int))
					return p;
				if (found == null && ps[0].ParameterType == typeof(SalNumber))
					found = p;
			}
			if (found == null)
				throw new SqlBindException(t.Name + " is not an array.");
			return found;
		}
	}

	internal static class SqlBinder
	{
		private static readonly List<Type> globals = new List<Type>();
		private static readonly Dictionary<Tuple<Type, string, bool>, MemberInfo> memberCache = new Dictionary<Tuple<Type, string, bool>, MemberInfo>();

		internal static void RegisterGlobals(Type holder)
		{
			if (holder != null && !globals.Contains(holder))
				globals.Add(holder);
		}

		internal static BindLocation Resolve(BindScope scope, string name)
		{
			string path = name;
			string indexText = null;
			int bracket = name.IndexOf('[');
			if (bracket >= 0)
			{
				path = name.Substring(0, bracket);
				indexText = name.Substring(bracket + 1, name.Length - bracket - 2);
			}
			string[] parts = path.Split('.');

			BindLocation loc = FindRoot(scope, parts[0]);
			int next = 1;
			if (loc == null && parts.Length > 1)
			{
				object window = FindWindowByTypeName(scope, parts[0]);
				if (window != null)
					loc = new ObjectLocation(window);
			}
			if (loc == null)
				throw new SqlBindException("Bind variable :" + name + " not found.");
			for (; next < parts.Length; next++)
			{
				object owner = loc.Get();
				Type t = owner != null ? owner.GetType() : loc.Type;
				MemberInfo m = FindMember(t, parts[next], false);
				if (m == null)
					throw new SqlBindException("Bind variable :" + name + ": " + t.Name + " has no member " + parts[next] + ".");
				loc = new MemberLocation(loc, m);
			}
			if (indexText != null)
				loc = new ElementLocation(loc, Index(scope, indexText, name));
			return loc;
		}

		private static int Index(BindScope scope, string text, string name)
		{
			int i;
			if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
				return i;
			string inner = text.StartsWith(":") ? text.Substring(1) : text;
			object v = Resolve(scope, inner).Get();
			if (v is ISqlBindable b)
				v = b.GetSqlValue();
			return (int)(decimal)ToTarget(v, typeof(decimal));
		}

		private static BindLocation FindRoot(BindScope scope, string name)
		{
			if (scope != null)
			{
				if (scope.Locals != null)
				{
					BindLocation l = MemberOf(scope.Locals, name);
					if (l != null)
						return l;
				}
				for (object w = scope.Window; w != null; w = ParentOf(w))
				{
					BindLocation l = MemberOf(w, name);
					if (l != null)
						return l;
				}
			}
			foreach (Type holder in globals)
			{
				MemberInfo m = FindMember(holder, name, true);
				if (m != null)
					return new MemberLocation(null, m);
			}
			return null;
		}

		private static BindLocation MemberOf(object target, string name)
		{
			MemberInfo m = FindMember(target.GetType(), name, false);
			return m == null ? null : new MemberLocation(new ObjectLocation(target), m);
		}

		private static object ParentOf(object window)
		{
			if (window is Control c)
				return c.Parent;
			PropertyInfo p = window.GetType().GetProperty("ParentForm", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				?? window.GetType().GetProperty("Parent", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return p != null && p.GetIndexParameters().Length == 0 ? p.GetValue(window, null) : null;
		}

		// :a.b mit a dem Namen einer Fensterklasse: das Kontextfenster, seine Eltern oder Kinder, sonst eine offene Form oder ein Fenster darin
		private static object FindWindowByTypeName(BindScope scope, string typeName)
		{
			if (scope != null && scope.Window != null)
			{
				for (object w = scope.Window; w != null; w = ParentOf(w))
					if (IsWindowNamed(w, typeName))
						return w;
				if (scope.Window is Control cw)
				{
					Control found = FindInside(cw, typeName);
					if (found != null)
						return found;
				}
			}
			List<Form> forms = new List<Form>();
			foreach (Form f in Application.OpenForms)
			{
				forms.Add(f);
				if (f.IsMdiContainer)
					forms.AddRange(f.MdiChildren);
			}
			foreach (Form f in forms)
				if (IsWindowNamed(f, typeName))
					return f;
			foreach (Form f in forms)
			{
				Control found = FindInside(f, typeName);
				if (found != null)
					return found;
			}
			return null;
		}

		private static Control FindInside(Control parent, string typeName)
		{
			Queue<Control> queue = new Queue<Control>();
			foreach (Control c in parent.Controls)
				queue.Enqueue(c);
			while (queue.Count > 0)
			{
				Control c = queue.Dequeue();
				if (c is MdiClient)
					continue;
				if (IsWindowNamed(c, typeName))
					return c;
				foreach (Control child in c.Controls)
					queue.Enqueue(child);
			}
			return null;
		}

		private static bool IsWindowNamed(object w, string typeName)
		{
			return string.Equals(w.GetType().Name, typeName, StringComparison.OrdinalIgnoreCase);
		}

		private static MemberInfo FindMember(Type type, string name, bool staticOnly)
		{
			Tuple<Type, string, bool> key = Tuple.Create(type, name.ToLowerInvariant(), staticOnly);
			MemberInfo cached;
			lock (memberCache)
				if (memberCache.TryGetValue(key, out cached))
					return cached;
			MemberInfo found = Search(type, name, staticOnly, StringComparison.Ordinal)
				?? Search(type, name, staticOnly, StringComparison.OrdinalIgnoreCase);
			lock (memberCache)
				memberCache[key] = found;
			return found;
		}

		private static MemberInfo Search(Type type, string name, bool staticOnly, StringComparison cmp)
		{
			BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly
				| (staticOnly ? 0 : BindingFlags.Instance);
			for (Type t = type; t != null && !IsFrameworkType(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(flags))
					if (string.Equals(f.Name, name, cmp))
						return f;
				foreach (PropertyInfo p in t.GetProperties(flags))
					if (p.GetIndexParameters().Length == 0 && p.CanRead && string.Equals(p.Name, name, cmp))
						return p;
			}
			return null;
		}

		private static bool IsFrameworkType(Type t)
		{
			return t.Assembly == typeof(object).Assembly || t.Assembly == typeof(Control).Assembly
				|| t.Assembly == typeof(System.ComponentModel.Component).Assembly;
		}

		internal static NpgsqlParameter ToParameter(object value, Type declaredType)
		{
			if (value is ISqlBindable bindable)
			{
				value = bindable.GetSqlValue();
				declaredType = null;
			}
			if (value is SalNumber n)
				return n.IsNull ? Null(NpgsqlDbType.Numeric) : Param(NpgsqlDbType.Numeric, n.Value);
			// Text geht ohne Typ, wie SQLBase einen String für eine Zahl- oder Datumsspalte nimmt: PostgreSQL gibt ihm den Typ der Spalte
			if (value is SalString s)
				return s.IsNull ? Null(NpgsqlDbType.Unknown) : Param(NpgsqlDbType.Unknown, s.Value);
			if (value is SalDateTime d)
				return d.IsNull ? Null(NpgsqlDbType.Timestamp) : Param(NpgsqlDbType.Timestamp, Unspecified(d.Value));
			if (value is SalBoolean b)
				return Param(NpgsqlDbType.Numeric, (bool)b ? 1m : 0m);
			if (value == null || value is DBNull)
			{
				if (declaredType == typeof(string))
					return Null(NpgsqlDbType.Unknown);
				if (declaredType == typeof(DateTime?))
					return Null(NpgsqlDbType.Timestamp);
				if (declaredType != null && Nullable.GetUnderlyingType(declaredType) != null)
					return Null(NpgsqlDbType.Numeric);
				return new NpgsqlParameter { Value = DBNull.Value };
			}
			if (value is string str)
				return str.Length == 0 ? Null(NpgsqlDbType.Unknown) : Param(NpgsqlDbType.Unknown, str);
			if (value is DateTime dt)
				return Param(NpgsqlDbType.Timestamp, Unspecified(dt));
			if (value is bool bo)
				return Param(NpgsqlDbType.Numeric, bo ? 1m : 0m);
			if (value is Enum)
				return Param(NpgsqlDbType.Numeric, Convert.ToDecimal(Convert.ToInt64(value, CultureInfo.InvariantCulture)));
			if (value is int || value is long || value is short || value is byte || value is decimal || value is double || value is float
				|| value is uint || value is ulong || value is ushort || value is sbyte)
				return Param(NpgsqlDbType.Numeric, Convert.ToDecimal(value, CultureInfo.InvariantCulture));
			throw new SqlBindException("A value of type " + value.GetType().Name + " cannot be bound.");
		}

		private static NpgsqlParameter Param(NpgsqlDbType type, object value)
		{
			return new NpgsqlParameter { NpgsqlDbType = type, Value = value };
		}

		private static NpgsqlParameter Null(NpgsqlDbType type)
		{
			return new NpgsqlParameter { NpgsqlDbType = type, Value = DBNull.Value };
		}

		private static DateTime Unspecified(DateTime d)
		{
			return d.Kind == DateTimeKind.Unspecified ? d : DateTime.SpecifyKind(d.Kind == DateTimeKind.Utc ? d.ToLocalTime() : d, DateTimeKind.Unspecified);
		}

		internal static void Fetch(BindLocation target, object dbValue)
		{
			if (dbValue is DBNull)
				dbValue = null;
			Type t = target.Type;
			if (typeof(ISqlBindable).IsAssignableFrom(t) || !IsValueTarget(t))
			{
				object current = target.Get();
				if (current is ISqlBindable bindable)
				{
					bindable.SetSqlValue(dbValue);
					return;
				}
			}
			target.Set(ToTarget(dbValue, t));
		}

		private static bool IsValueTarget(Type t)
		{
			return t.IsValueType || t == typeof(string);
		}

		internal static object ToTarget(object v, Type t)
		{
			bool isNull = v == null || v is DBNull;
			Type u = Nullable.GetUnderlyingType(t);
			if (u != null)
				return isNull ? null : ToTarget(v, u);
			if (t == typeof(SalNumber))
				return isNull ? SalNumber.Null : new SalNumber(ToDecimal(v));
			if (t == typeof(SalString))
				return isNull ? SalString.Null : (SalString)ToText(v);
			if (t == typeof(SalDateTime))
				return isNull ? SalDateTime.Null : (SalDateTime)ToDateTime(v);
			if (t == typeof(SalBoolean))
				return (SalBoolean)(!isNull && ToDecimal(v) != 0);
			if (t == typeof(string))
				return isNull ? "" : ToText(v);
			if (t == typeof(decimal))
				return isNull ? 0m : ToDecimal(v);
			if (t == typeof(int))
				return isNull ? 0 : (int)ToDecimal(v);
			if (t == typeof(long))
				return isNull ? 0L : (long)ToDecimal(v);
			if (t == typeof(double))
				return isNull ? 0d : (double)ToDecimal(v);
			if (t == typeof(bool))
				return !isNull && ToDecimal(v) != 0;
			if (t == typeof(DateTime))
				return isNull ? DateTime.MinValue : ToDateTime(v);
			if (t == typeof(object))
				return isNull ? null : v;
			throw new SqlBindException("A value cannot be fetched into a variable of type " + t.Name + ".");
		}

		private static decimal ToDecimal(object v)
		{
			switch (v)
			{
				case decimal d: return d;
				case bool b: return b ? 1m : 0m;
				case SalNumber n: return n.Value;
				case string s:
					decimal r;
					if (decimal.TryParse(s.Trim(), NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out r))
						return r;
					throw new SqlBindException("'" + s + "' is not a number.");
				case DateTime _:
					throw new SqlBindException("A date cannot be fetched into a number.");
				default:
					return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
			}
		}

		private static string ToText(object v)
		{
			switch (v)
			{
				case string s: return s;
				case DateTime d: return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
				case bool b: return b ? "1" : "0";
				default: return Convert.ToString(v, CultureInfo.InvariantCulture);
			}
		}

		private static DateTime ToDateTime(object v)
		{
			switch (v)
			{
				case DateTime d: return d.Kind == DateTimeKind.Utc ? d.ToLocalTime() : d;
				case DateTimeOffset o: return o.LocalDateTime;
				case string s:
					DateTime r;
					if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out r))
						return r;
					throw new SqlBindException("'" + s + "' is not a date.");
				default:
					throw new SqlBindException("A " + v.GetType().Name + " cannot be fetched into a date.");
			}
		}
	}
}

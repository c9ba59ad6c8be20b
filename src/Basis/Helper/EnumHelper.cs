/*
 * Turns an enum value into a column name. It uses the ReportColumnName attribute on the matching
 * public static field, or else the member name. Values with no named member throw
 * ArgumentException. Where members share a value, Enum.GetName chooses which one.
 */
using System;
using System.Reflection;
using Pelsaria.PelsaLin.Basis.Attributes;

namespace Pelsaria.PelsaLin.Basis.Helper
{
	public static class EnumHelper
	{
		public static string GetReportColumnName(Enum value)
		{
			string member = Enum.GetName(value.GetType(), value);
			if (member == null)
				throw new ArgumentException("No member of " + value.GetType().Name + " has the value " + value + ".", "value");
			FieldInfo field = value.GetType().GetField(member, BindingFlags.Public | BindingFlags.Static);
			ReportColumnNameAttribute attribute = field == null ? null : (ReportColumnNameAttribute)Attribute.GetCustomAttribute(field, typeof(ReportColumnNameAttribute));
			return attribute != null ? attribute.Name : member;
		}
	}
}

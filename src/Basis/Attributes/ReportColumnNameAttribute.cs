/*
 * Attribute that gives a field one column name, which EnumHelper.GetReportColumnName reads back.
 */
using System;

namespace Pelsaria.PelsaLin.Basis.Attributes
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class ReportColumnNameAttribute : Attribute
	{
		public ReportColumnNameAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}

using System;

namespace Pelsaria.PelsaLin.Basis.Attributes
{
	/// <summary>Name of the report data column an enum member stands for.</summary>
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

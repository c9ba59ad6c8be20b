namespace Pelsaria.PelsaLin.General
{
	/// <summary>Arguments a module adds to a report's selection beyond the common ones (none of Chefinfo's reports has any).</summary>
	public interface IApplicationSpecificReportArguments
	{
	}
}

namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>Kinds of statement the columns build their part of (wParam of PM_Sql).</summary>
	public static class WinStType
	{
		public const int InsertClause = 2;
	}
}

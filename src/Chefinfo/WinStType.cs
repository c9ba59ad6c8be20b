namespace Pelsaria.PelsaLin.Chefinfo
{
	// Art der SQL-Anweisung (wParam von PM_Sql) unter dem Namen, den tblVDarstellung verwendet
	public static class WinStType
	{
		public const int InsertClause = 2;
	}
}

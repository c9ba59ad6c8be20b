namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>Row flags tblVDarstellung looks for (AnyRows, FindNextRow), with the values its save and add need.</summary>
	public static class WinRows
	{
		/// <summary>Rows the user selected (ROW_Selected).</summary>
		public const int Selected = 2;
		/// <summary>Changed rows (ROW_Edited).</summary>
		public const int Changed = 4;
		/// <summary>Rows entered but not yet stored (ROW_New): while there are any, the next number is one more.</summary>
		public const int Read = 8;
		/// <summary>Rows marked for deletion (ROW_MarkDeleted): all of their column definitions go with them.</summary>
		public const int All = 0x20;
	}
}

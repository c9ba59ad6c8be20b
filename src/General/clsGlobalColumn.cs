using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Table column of the General module (a plain column; text and numbers are read and written at the context row).</summary>
	public class clsGlobalColumn : SalTableColumn
	{
	}
}

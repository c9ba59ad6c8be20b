/*
 * Number column for one month's share in a plan template. On creation it shows six decimals. On
 * PM_Sql it adds its column dec_proz_<month> to the table's SQL through SqlBuild. On PM_Validate
 * an empty cell becomes 0 and the row passes.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// Spalte einer Planschablone: Anteil des Monats inMonat (cif_planschablone.dec_proz_<Monat>), die zwölf ergeben 1
	public class clsCif_cnPlanproz : Basis.clsColSpr
	{
		public const int PM_Sql = 16584;
		public const int PM_Validate = 16685;

		public SalNumber inMonat = 0;

		public clsCif_cnPlanproz()
		{
			DataType = DataType.Number;
			TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			WindowActions += clsCif_cnPlanproz_WindowActions;
		}

		private void clsCif_cnPlanproz_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					e.Handled = true;
					SetFormat("0.000000");
					break;
				case PM_Sql:
					e.Handled = true;
					// A month outside 1..12 adds no column; for example, inMonat 3 gives
					// dec_proz_3.
					if (inMonat >= 1 && inMonat <= 12)
						Basis.Int.SqlBuild(Sys.wParam, this, "dec_proz_" + inMonat.ToString(0));
					break;
				case PM_Validate:
					e.Handled = true;
					if (IsEmpty())
						Number = 0;
					e.Return = true;
					break;
			}
		}
	}
}

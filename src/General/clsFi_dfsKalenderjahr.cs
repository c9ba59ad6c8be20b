/*
 * Four-digit number field that is filled on creation with the year of the fiscal-year start,
 * falling back to today's date when none is set. Validation is handed on to the field's own
 * PM_Validate message.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// Eingabefeld eines Jahres, vorbelegt mit dem laufenden Geschäftsjahr
	public class clsFi_dfsKalenderjahr : Basis.clsGlobalEditNumber
	{
		private const int PM_Validate = 16685;

		public clsFi_dfsKalenderjahr()
		{
			MaxLength = 4;
			WindowActions += clsFi_dfsKalenderjahr_WindowActions;
		}

		private void clsFi_dfsKalenderjahr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					e.Handled = true;
					// With gdtGeschäftsjahresbeginn null the current date is used, so the field is
					// never left empty on creation.
					SalDateTime dt = Basis.Var.Statics.gdtGeschäftsjahresbeginn.IsNull ? SalDateTime.Current : Basis.Var.Statics.gdtGeschäftsjahresbeginn;
					Number = Basis.Int.GlobalErmJahr(dt);
					break;
				case Basis.Int.PM_Mußfeld:
					e.Handled = true;
					// Marks the field as mandatory with wParam and returns that same wParam as the
					// result.
					Basis.Int.MarkMußfeld(this, e.WParam);
					e.Return = e.WParam;
					break;
				case Sys.SAM_Validate:
					// ein eingegebenes Jahr prüft das Feld in PM_Validate
					e.Handled = true;
					// SAM_Validate's result is whatever the field answers to PM_Validate, sent
					// with both parameters 0.
					e.Return = SendMessage(PM_Validate, 0, 0);
					break;
			}
		}
	}
}

/*
 * Escape-key pushbutton whose SAM_Click closes the form it sits on. Its caption also serves as its
 * state: SetCancelState switches between the translated close and cancel texts. GetCancelState
 * compares the current caption with the cancel text after both have passed through
 * Int.StrPrepareButtonTextToCompare.
 */
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	// Esc-Knopf: "schließen" schließt das Fenster; bei ungespeicherten Änderungen heißt er "abbrechen", was das Fenster selbst behandelt
	public class clsGlobalPbFrmEsc : clsGlobalPushbutton
	{
		public clsGlobalPbFrmEsc()
		{
			Text = Int.NLSTranslate("schli&eßen");
			AcceleratorKey = Keys.Escape;
			WindowActions += clsGlobalPbFrmEsc_WindowActions;
		}

		public SalBoolean GetCancelState()
		{
			return Int.StrPrepareButtonTextToCompare(Text) == Int.StrPrepareButtonTextToCompare(Int.NLSTranslate("&abbrechen"));
		}

		public SalBoolean SetCancelState(SalBoolean bCancel)
		{
			return SetText(bCancel ? Int.NLSTranslate("&abbrechen") : Int.NLSTranslate("schli&eßen"));
		}

		public SalBoolean SetText(SalString sText)
		{
			Text = sText;
			return true;
		}

		private void clsGlobalPbFrmEsc_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Click:
					e.Handled = true;
					Form form = FindForm();
					// A button that is on no form has nothing to close, so the click is then only
					// marked handled.
					if (form != null)
					{
						form.Close();
					}
					break;
			}
		}
	}
}

using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// The Esc button of a window: "schließen" closes the window (its class SAM_Click); while the window holds
	/// unsaved changes it reads "abbrechen" (cancel state), which the window handles itself.
	/// </summary>
	public class clsGlobalPbFrmEsc : clsGlobalPushbutton
	{
		public clsGlobalPbFrmEsc()
		{
			Text = Int.NLSTranslate("schli&eßen");
			AcceleratorKey = Keys.Escape;
			WindowActions += clsGlobalPbFrmEsc_WindowActions;
		}

		/// <summary>TRUE while the button reads "abbrechen" (the window has unsaved changes).</summary>
		public SalBoolean GetCancelState()
		{
			return Int.StrPrepareButtonTextToCompare(Text) == Int.StrPrepareButtonTextToCompare(Int.NLSTranslate("&abbrechen"));
		}

		/// <summary>Switches between "abbrechen" (TRUE) and "schließen".</summary>
		public SalBoolean SetCancelState(SalBoolean bCancel)
		{
			return SetText(bCancel ? Int.NLSTranslate("&abbrechen") : Int.NLSTranslate("schli&eßen"));
		}

		/// <summary>SalSetWindowText: the button's text ("&amp;abbrechen" puts it into the cancel state).</summary>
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
					if (form != null)
					{
						form.Close();
					}
					break;
			}
		}
	}
}

/*
 * Date field for a report period that validates its own input and shows or hides the label
 * assigned to Label together with itself. On leaving the field, WinForms validation is turned into
 * SAM_Validate, answered by its own handler, so only edited text is checked and an invalid date
 * keeps the focus.
 */
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// Datumsfeld eines Report-Zeitraums mit seinem Label
	public class clsFi_dfdPeriode : SalDataField
	{
		public Control Label;

		public clsFi_dfdPeriode()
		{
			DataType = DataType.DateTime;
			Format = "dd.MM.yyyy";
			Size = new System.Drawing.Size(120, 22);
			WindowActions += clsFi_dfdPeriode_WindowActions;
		}

		/// <summary>
		/// Hides the inherited Clear so callers get ClearField's result as a SalBoolean.
		/// </summary>
		public new SalBoolean Clear()
		{
			return ClearField();
		}

		public SalBoolean IsVisible()
		{
			return Visible;
		}

		/// <summary>
		/// Label may stay null; then only the field itself is shown, and the method still returns
		/// true.
		/// </summary>
		public SalBoolean ShowWindowAndLabel()
		{
			Visible = true;
			if (Label != null)
				Label.Visible = true;
			return true;
		}

		public SalBoolean HideWindowAndLabel()
		{
			Visible = false;
			if (Label != null)
				Label.Visible = false;
			return true;
		}

		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			// Unedited text is not checked again, so leaving an untouched field never shows the
			// date message.
			if (!IsModified())
				return;
			// SAM_Validate bekommt in wParam das Fenster, das den Fokus erhält (0: keines)
			Control ziel = Fokus(FindForm());
			SalNumber r = SalMessaging.SendRaw(this, Sys.SAM_Validate, ziel != null && ziel != this ? Sal.WindowHandleToNumber(ziel) : (SalNumber)0, 0);
			// Only an explicit 0 blocks leaving the field; a null result counts as success, and
			// then the modified flag is reset so the next exit skips validation.
			if (!r.IsNull && r == 0)
			{
				e.Cancel = true;
				return;
			}
			SetModified(false);
		}

		/// <summary>
		/// Follows ActiveControl down nested containers to the innermost focused control; if the
		/// walk stops on a container, e.g. a form with nothing active, it returns null and wParam
		/// becomes 0.
		/// </summary>
		private static Control Fokus(Control c)
		{
			while (c is ContainerControl cc && cc.ActiveControl != null && cc.ActiveControl != c)
				c = cc.ActiveControl;
			return c is ContainerControl ? null : c;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			// Passes every released key on as WM_KEYUP with the key code in wParam, after the base
			// handling has run.
			SalMessaging.Send(this, Sys.WM_KEYUP, (int)e.KeyCode, 0);
		}

		private void clsFi_dfdPeriode_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Validate:
					e.Handled = true;
					// Text that does not parse to a date returns the result of MessageCancel; an
					// empty field passes with 1, so leaving it blank is allowed.
					if (!IsEmpty() && DateTime.IsNull)
					{
						e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie ein gültiges Datum ein."));
						return;
					}
					e.Return = 1;
					break;
				case clsFrmReport.PM_ShowLabel:
					e.Handled = true;
					if (Label != null)
						Label.Visible = true;
					break;
				case clsFrmReport.PM_HideLabel:
					e.Handled = true;
					if (Label != null)
						Label.Visible = false;
					break;
			}
		}
	}
}

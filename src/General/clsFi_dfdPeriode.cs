using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Date field of a report's period (from / to) with its label: shown and hidden together with the label
	/// (also by PM_ShowLabel / PM_HideLabel), a released key is sent to it as WM_KEYUP (wParam the key code) for the
	/// arrow-key steps of the selection forms. When the user leaves a changed field, SAM_Validate gets the window that
	/// receives the focus in wParam (its handle number, 0 when none); its class accepts a date or an empty field and
	/// refuses any other text.
	/// </summary>
	public class clsFi_dfdPeriode : SalDataField
	{
		/// <summary>The background text that labels the field.</summary>
		public Control Label;

		public clsFi_dfdPeriode()
		{
			DataType = DataType.DateTime;
			Format = "dd.MM.yyyy";
			Size = new System.Drawing.Size(120, 22);
			WindowActions += clsFi_dfdPeriode_WindowActions;
		}

		/// <summary>Empties the field.</summary>
		public new SalBoolean Clear()
		{
			return ClearField();
		}

		/// <summary>SalIsWindowVisible.</summary>
		public SalBoolean IsVisible()
		{
			return Visible;
		}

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
			if (!IsModified())
				return;
			Control ziel = Fokus(FindForm());
			SalNumber r = SalMessaging.SendRaw(this, Sys.SAM_Validate, ziel != null && ziel != this ? Sal.WindowHandleToNumber(ziel) : (SalNumber)0, 0);
			if (!r.IsNull && r == 0)
			{
				e.Cancel = true;
				return;
			}
			SetModified(false);
		}

		/// <summary>The innermost control that has (or is getting) the focus.</summary>
		private static Control Fokus(Control c)
		{
			while (c is ContainerControl cc && cc.ActiveControl != null && cc.ActiveControl != c)
				c = cc.ActiveControl;
			return c is ContainerControl ? null : c;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			SalMessaging.Send(this, Sys.WM_KEYUP, (int)e.KeyCode, 0);
		}

		private void clsFi_dfdPeriode_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Validate:
					e.Handled = true;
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

using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Push button of the Basis module; AcceleratorKey clicks it from anywhere in its window.</summary>
	public class clsGlobalPushbutton : SalPushbutton
	{
		private Form hookedForm;

		/// <summary>Colour of the button's image that is drawn transparent.</summary>
		public System.Drawing.Color TransparentColor { get; set; } = System.Drawing.Color.Empty;

		/// <summary>A key that clicks the button (Keys.None: none).</summary>
		public Keys AcceleratorKey { get; set; } = Keys.None;

		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated(e);
			Form f = FindForm();
			if (f == hookedForm)
			{
				return;
			}
			if (hookedForm != null)
			{
				hookedForm.KeyDown -= Form_KeyDown;
			}
			hookedForm = f;
			if (hookedForm != null)
			{
				hookedForm.KeyPreview = true;
				hookedForm.KeyDown += Form_KeyDown;
			}
		}

		private void Form_KeyDown(object sender, KeyEventArgs e)
		{
			if (AcceleratorKey != Keys.None && e.KeyData == AcceleratorKey && Visible && Enabled && !IsDisposed)
			{
				e.Handled = true;
				OnClick(System.EventArgs.Empty);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && hookedForm != null)
			{
				hookedForm.KeyDown -= Form_KeyDown;
				hookedForm = null;
			}
			base.Dispose(disposing);
		}
	}
}

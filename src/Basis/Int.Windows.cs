using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Members of Basis.Int that only the Basis window classes use.</summary>
	public static partial class Int
	{
		/// <summary>Message to an input field: wParam TRUE = the field must be filled.</summary>
		public const int PM_Mußfeld = 16726;

		/// <summary>Background colour of a field that must be filled.</summary>
		public static readonly Color MußfeldFarbe = Color.FromArgb(255, 255, 204);

		/// <summary>Colours a field as one that must be filled (or back to normal).</summary>
		public static void MarkMußfeld(Control c, SalNumber bMußfeld)
		{
			c.BackColor = bMußfeld ? MußfeldFarbe : SystemColors.Window;
		}
	
		/// <summary>
		/// Makes a form at least as big as its designed client area plus tool bar and status bar (the designer code
		/// sizes the client area, not the form) and lets the client area fill the rest.
		/// </summary>
		public static void FitClientArea(Form form, clsGlobalToolBar toolBar, Control clientArea, clsGlobalStatusBar statusBar)
		{
			int top = toolBar != null && toolBar.Create ? toolBar.Height : 0;
			int bottom = statusBar != null && statusBar.Create ? statusBar.Height : 0;
			Size need = new Size(clientArea.Width, top + clientArea.Height + bottom);
			Size have = form.ClientSize;
			if (need.Width > have.Width || need.Height > have.Height)
			{
				form.ClientSize = new Size(System.Math.Max(need.Width, have.Width), System.Math.Max(need.Height, have.Height));
			}
			clientArea.Dock = DockStyle.Fill;
		}
	}
}

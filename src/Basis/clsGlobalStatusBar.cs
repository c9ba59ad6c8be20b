using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Status bar of the Basis windows: a line at the bottom of the window that shows a text.</summary>
	public class clsGlobalStatusBar : SalFrame
	{
		private readonly Label text = new Label();

		public clsGlobalStatusBar()
		{
			Dock = DockStyle.Bottom;
			Height = 22;
			BorderStyle = BorderStyle.Fixed3D;
			text.Dock = DockStyle.Fill;
			text.TextAlign = ContentAlignment.MiddleLeft;
			text.AutoEllipsis = true;
			Controls.Add(text);
		}

		/// <summary>FALSE: the window has no status bar (the same as Visible, also before the window is shown).</summary>
		public bool Create
		{
			get { return create; }
			set { Visible = value; }
		}

		/// <summary>Whether the bar is to be shown (Visible reads FALSE while the window is not shown yet).</summary>
		private bool create = true;

		protected override void SetVisibleCore(bool value)
		{
			create = value;
			base.SetVisibleCore(value);
		}

		/// <summary>The text the status bar shows.</summary>
		public SalString StatusText
		{
			get { return text.Text; }
			set { text.Text = value; }
		}
	}
}

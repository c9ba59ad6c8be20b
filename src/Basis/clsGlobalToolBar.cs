using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Tool bar of the Basis windows: a strip at the top of the window that holds buttons and fields.</summary>
	public class clsGlobalToolBar : SalFrame
	{
		public clsGlobalToolBar()
		{
			Dock = DockStyle.Top;
			Height = 45;
		}

		/// <summary>FALSE: the window has no tool bar (the same as Visible, also before the window is shown).</summary>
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
	}
}

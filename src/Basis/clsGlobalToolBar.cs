using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalToolBar : SalFrame
	{
		public clsGlobalToolBar()
		{
			Dock = DockStyle.Top;
			Height = 45;
		}

		public bool Create
		{
			get { return create; }
			set { Visible = value; }
		}

		// Visible liest FALSE, solange das Fenster nicht gezeigt ist; create merkt sich, ob die Leiste gezeigt wird
		private bool create = true;

		protected override void SetVisibleCore(bool value)
		{
			create = value;
			base.SetVisibleCore(value);
		}
	}
}

using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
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

		public SalString StatusText
		{
			get { return text.Text; }
			set { text.Text = value; }
		}
	}
}

using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// Flat tool bar button. Init gives its caption and hint; its class SAM_Create makes it flat. The product draws
	/// ImageName/ImageId; there are no images here, so the button shows its caption.
	/// </summary>
	public class clsGlobalPBFlat : clsGlobalPushbutton
	{
		private ToolTip toolTip;

		public clsGlobalPBFlat()
		{
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
			Font = new Font(SystemFonts.DefaultFont.FontFamily, 7f);
			WindowActions += clsGlobalPBFlat_WindowActions;
		}

		// Größe der Knöpfe in den Werkzeugleisten
		protected override Size DefaultSize => new Size(36, 33);

		/// <summary>Name of the button's image (png).</summary>
		public string ImageName { get; set; } = "";

		/// <summary>Number of the button's image in the product's image list.</summary>
		public Enums.PIC_ID ImageId { get; set; }

		/// <summary>Caption and hint of the button.</summary>
		public SalBoolean Init(SalString sTitel, SalString sHinweis)
		{
			Text = sTitel;
			string tip = sHinweis.IsNull ? (string)sTitel : (string)sTitel + "\r\n" + (string)sHinweis;
			if (toolTip == null)
			{
				toolTip = new ToolTip();
			}
			toolTip.SetToolTip(this, tip.Replace("&", ""));
			return true;
		}

		/// <summary>Caption (also the hint) of the button.</summary>
		public SalBoolean Init(SalString sTitel)
		{
			return Init(sTitel, SalString.Null);
		}

		private void clsGlobalPBFlat_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					e.Handled = true;
					FlatStyle = FlatStyle.Flat;
					FlatAppearance.BorderSize = 0;
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && toolTip != null)
			{
				toolTip.Dispose();
				toolTip = null;
			}
			base.Dispose(disposing);
		}
	}
}

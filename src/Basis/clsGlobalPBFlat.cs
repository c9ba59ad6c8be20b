/*
 * Turns the shared pushbutton into a borderless flat toolbar button with a 7-point font, a 36 by
 * 33 default size and a tooltip built from its title and hint. Subclasses set ImageName and call
 * Init in their constructors. The flat look is applied again when the window receives SAM_Create,
 * and the one ToolTip the button creates is disposed with it.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	// flacher Knopf der Werkzeugleiste; Bilder (ImageName, ImageId) gibt es nicht, er zeigt seine Beschriftung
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

		public string ImageName { get; set; } = "";

		public Enums.PIC_ID ImageId { get; set; }

		public SalBoolean Init(SalString sTitel, SalString sHinweis)
		{
			Text = sTitel;
			string tip = sHinweis.IsNull ? (string)sTitel : (string)sTitel + "\r\n" + (string)sHinweis;
			// Calling Init again reuses the same tooltip and only replaces its text.
			if (toolTip == null)
			{
				toolTip = new ToolTip();
			}
			// Every ampersand is removed, so the title "&Drucken..." shows as "Drucken..." in the
			// tooltip, with the hint on a second line.
			toolTip.SetToolTip(this, tip.Replace("&", ""));
			return true;
		}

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

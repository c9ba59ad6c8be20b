/*
 * Status strip for the MDI frame. It has a stretching message label on the left and, on the right,
 * company and user labels with a left border. ShowFirmAndUser fills those two from the global
 * settings. ISupportInitialize only suspends layout and resumes it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class clsMDIStatusBar : StatusStrip, ISupportInitialize
	{
		private readonly ToolStripStatusLabel message = new ToolStripStatusLabel { Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
		private readonly ToolStripStatusLabel firm = new ToolStripStatusLabel { BorderSides = ToolStripStatusLabelBorderSides.Left };
		private readonly ToolStripStatusLabel user = new ToolStripStatusLabel { BorderSides = ToolStripStatusLabelBorderSides.Left };

		public clsMDIStatusBar()
		{
			Dock = DockStyle.Bottom;
			Items.AddRange(new ToolStripItem[] { message, firm, user });
		}

		public string Message
		{
			get => message.Text;
			// Null becomes "", so the label never gets a null text.
			set => message.Text = value ?? "";
		}

		public void ShowFirmAndUser()
		{
			// Company reference ID and company name, joined by a space.
			firm.Text = (string)Basis.Var.Statics.gsFirmRefID + " " + (string)Basis.Var.Statics.gsFirmaMandantenname;
			user.Text = (string)Basis.Var.Statics.gsFibuBenutzer;
		}

		public void BeginInit()
		{
			SuspendLayout();
		}

		public void EndInit()
		{
			ResumeLayout(true);
		}
	}
}

/*
 * Shows a list of notices under a title label, with a close button at the bottom. CreateWindow
 * builds the window and shows it. AddHinweis splits text into list lines. SetOptimalDialogWidth
 * sizes the window to the widest text, so it only accounts for lines added before it runs. The
 * PM_SetFocus message brings the window forward and focuses the list, and a click on the button
 * closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// Fenster mit einer Liste von Hinweisen (z. B. den Aktionen eines Ladens)
	public class wndOpHinweisliste : SalForm
	{
		public const int PM_SetFocus = 16729;

		public Basis.clsGlobalLabel lblTitel;
		public ListBox lbHinweise;
		public Basis.clsGlobalPushbutton pbSchließen;

		public wndOpHinweisliste(SalString sTitel)
		{
			Name = "wndOpHinweisliste";
			Text = Basis.Int.NLSTranslate("Hinweise");
			Size = new Size(460, 320);
			lblTitel = new Basis.clsGlobalLabel { Name = "lblTitel", Text = sTitel, Dock = DockStyle.Top, Height = 22, Padding = new Padding(6, 4, 6, 0) };
			lbHinweise = new ListBox { Name = "lbHinweise", Dock = DockStyle.Fill, IntegralHeight = false, HorizontalScrollbar = true };
			pbSchließen = new Basis.clsGlobalPushbutton { Name = "pbSchließen", Text = Basis.Int.NLSTranslate("schli&eßen"), Dock = DockStyle.Bottom, Height = 28 };
			pbSchließen.WindowActions += pbSchließen_WindowActions;
			// The fill list is added first so that the title and the button dock around it.
			Controls.Add(lbHinweise);
			Controls.Add(lblTitel);
			Controls.Add(pbSchließen);
			WindowActions += wndOpHinweisliste_WindowActions;
		}

		public static wndOpHinweisliste CreateWindow(Control owner, SalString sTitel)
		{
			wndOpHinweisliste w = new wndOpHinweisliste(sTitel);
			w.Show(owner);
			return w;
		}

		public SalBoolean AddHinweis(SalString sHinweise)
		{
			// Both CRLF and LF split lines, and empty lines are dropped, so "a\r\n\r\nb" adds two
			// items.
			foreach (string zeile in ((string)sHinweise).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
				lbHinweise.Items.Add(zeile);
			return true;
		}

		public SalBoolean SetOptimalDialogWidth()
		{
			// Starts from the title width, then takes the widest list line.
			int breite = TextRenderer.MeasureText(lblTitel.Text ?? "", lblTitel.Font).Width;
			foreach (object o in lbHinweise.Items)
				breite = Math.Max(breite, TextRenderer.MeasureText(o.ToString(), lbHinweise.Font).Width);
			int max = Screen.PrimaryScreen != null ? Screen.PrimaryScreen.WorkingArea.Width - 40 : 1000;
			// The width is the widest text plus 50, at least 300, and at most the primary working
			// area minus 40 (or 1000 without a screen). Text 400 px wide gives 450, and text 200
			// px wide gives 300.
			Width = Math.Min(max, Math.Max(300, breite + 50));
			return true;
		}

		private void wndOpHinweisliste_WindowActions(object sender, WindowActionsEventArgs e)
		{
			// Marking the message as handled keeps it from being processed further once the window
			// has taken focus.
			if (e.ActionType == PM_SetFocus)
			{
				e.Handled = true;
				BringToFront();
				Activate();
				lbHinweise.Focus();
			}
		}

		private void pbSchließen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				Close();
			}
		}
	}
}

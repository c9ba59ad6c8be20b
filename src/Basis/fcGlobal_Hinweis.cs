/*
 * Manages one modeless progress window with three text lines and a bar from 0 to 100, built only
 * when first needed. Anzeigen builds the window if needed, centres it on the owner's form when
 * that form is visible, resets the bar and shows it. SetText and SetFortschritt change its
 * contents, and Zeichnen repaints at once so the changes show without waiting for the message
 * loop. Schliessen closes the window and drops the reference, so the next Anzeigen or SetText
 * builds a fresh one.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	// "Bitte warten"-Fenster langer Läufe: drei Zeilen (0 was, 1 woran, 2 Hinweis) und ein Fortschrittsbalken
	public class fcGlobal_Hinweis
	{
		private Form fenster;
		private readonly Label[] zeilen = new Label[3];
		private ProgressBar fortschritt;

		public SalBoolean Anzeigen(SalWindowHandle hWndOwner)
		{
			if (fenster == null || fenster.IsDisposed)
				Erzeugen();
			Control owner = hWndOwner.Window;
			Form ownerForm = owner == null ? null : owner.FindForm();
			if (ownerForm != null && ownerForm.Visible)
			{
				fenster.StartPosition = FormStartPosition.Manual;
				Rectangle r = ownerForm.Bounds;
				fenster.Location = new Point(r.Left + (r.Width - fenster.Width) / 2, r.Top + (r.Height - fenster.Height) / 2);
			}
			fortschritt.Value = 0;
			if (!fenster.Visible)
				fenster.Show(ownerForm);
			Zeichnen();
			return true;
		}

		public SalBoolean SetText(SalString sText, SalNumber nZeile)
		{
			int i = (int)nZeile;
			if (i < 0 || i >= zeilen.Length)
				return false;
			// SetText may build the window without showing it; it appears at the next Anzeigen.
			if (fenster == null || fenster.IsDisposed)
				Erzeugen();
			zeilen[i].Text = sText;
			Zeichnen();
			return true;
		}

		public SalBoolean Schliessen()
		{
			if (fenster != null && !fenster.IsDisposed)
				fenster.Close();
			fenster = null;
			return true;
		}

		internal void SetFortschritt(int prozent)
		{
			// Progress sent before Anzeigen or after Schliessen is ignored. Other values are
			// clamped, so 130 becomes 100 and -5 becomes 0.
			if (fenster == null || fenster.IsDisposed)
				return;
			fortschritt.Value = prozent < 0 ? 0 : prozent > 100 ? 100 : prozent;
			Zeichnen();
		}

		private void Erzeugen()
		{
			fenster = new Form
			{
				FormBorderStyle = FormBorderStyle.FixedDialog,
				ControlBox = false,
				ShowInTaskbar = false,
				StartPosition = FormStartPosition.CenterScreen,
				ClientSize = new Size(380, 130),
				Text = Var.Statics.PRODUKT_Name,
			};
			for (int i = 0; i < zeilen.Length; i++)
			{
				zeilen[i] = new Label { AutoSize = false, Location = new Point(12, 10 + i * 26), Size = new Size(356, 22), TextAlign = ContentAlignment.MiddleLeft };
				fenster.Controls.Add(zeilen[i]);
			}
			zeilen[0].Font = new Font(fenster.Font, FontStyle.Bold);
			fortschritt = new ProgressBar { Location = new Point(12, 96), Size = new Size(356, 18), Minimum = 0, Maximum = 100 };
			fenster.Controls.Add(fortschritt);
		}

		private void Zeichnen()
		{
			if (fenster != null && fenster.Visible)
				fenster.Refresh();
		}
	}
}

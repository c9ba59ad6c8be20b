// Plain base of the stand-ins for the KORE list windows whose list a report selection narrows (tblKArten, tblKStellen).
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// A KORE list of the open firm. sParWhereKennung narrows the list (set when a report opens it for its selection);
	/// pbFüllen reads the list again with it.
	/// </summary>
	public class tblKoreListe : tblFiListeMitAufrufer
	{
		/// <summary>Condition of the rows set by a report selection (SQL, without WHERE); Null: all rows.</summary>
		public SalString sParWhereKennung = SalString.Null;

		/// <summary>Reads the list again (SAM_Click).</summary>
		public SalPushbutton pbFüllen = new SalPushbutton();

		public tblKoreListe()
		{
			pbFüllen.Text = Basis.Int.NLSTranslate("Aktualisieren");
			pbFüllen.Dock = DockStyle.Top;
			pbFüllen.WindowActions += pbFüllen_WindowActions;
			Controls.Add(pbFüllen);
		}

		/// <summary>Sets the window up for its table and the report's condition and shows it.</summary>
		protected void Öffnen(Control owner, SalString titel, string tabelle, string schlüssel, SalString sWhere, SalWindowHandle hWndAufrufer)
		{
			sParWhereKennung = sWhere;
			Einrichten(titel, tabelle, schlüssel, sWhere, hWndAufrufer);
			Öffnen(owner);
		}

		private void pbFüllen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				Bedingung = sParWhereKennung;
				Füllen();
			}
		}
	}
}

// Basis der Stellvertreter für die KORE-Listen, die eine Report-Selektion einschränkt (tblKArten, tblKStellen)
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	public class tblKoreListe : tblFiListeMitAufrufer
	{
		public SalString sParWhereKennung = SalString.Null;

		public SalPushbutton pbFüllen = new SalPushbutton();

		public tblKoreListe()
		{
			pbFüllen.Text = Basis.Int.NLSTranslate("Aktualisieren");
			pbFüllen.Dock = DockStyle.Top;
			pbFüllen.WindowActions += pbFüllen_WindowActions;
			Controls.Add(pbFüllen);
		}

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

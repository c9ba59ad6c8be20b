// Stellvertreter für das Sachkontenfenster der FiBu (tblFiKont_Sachkonto von General): fibu_konto (KO)
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class tblFiKont_Sachkonto : tblFiListeMitAufrufer
	{
		public const int FensterNummer = 12;

		public static tblFiKont_Sachkonto CreateWindow(Control owner, SalWindowHandle hWndAufrufer, SalString sWhere)
		{
			tblFiKont_Sachkonto fenster = new tblFiKont_Sachkonto();
			string bedingung = "c_kontoart = 'KO'" + (sWhere.IsNull ? "" : " AND (" + (string)sWhere + ")");
			fenster.Einrichten(Basis.Int.NLSTranslate("Sachkonten"), "fibu_konto", "i_konto", bedingung, hWndAufrufer);
			App.Statics.tblFiKont_Sachkonto = fenster;
			Var.Statics.FiFenster.Create(FensterNummer, fenster, hWndAufrufer);
			fenster.Öffnen(owner);
			return fenster;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (App.Statics.tblFiKont_Sachkonto == this)
			{
				App.Statics.tblFiKont_Sachkonto = null;
				Var.Statics.FiFenster.Destroy(FensterNummer);
			}
			base.OnFormClosed(e);
		}
	}
}

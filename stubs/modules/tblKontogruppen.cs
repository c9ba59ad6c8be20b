// Stellvertreter für die Kontogruppen der FiBu (tblKontogruppen von General): fibu_gruppierung
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class tblKontogruppen : tblFiListeMitAufrufer
	{
		public static tblKontogruppen CreateWindow(Control owner, SalWindowHandle hWndAufrufer, SalNumber nKennung)
		{
			tblKontogruppen fenster = new tblKontogruppen();
			string titel;
			switch ((int)nKennung)
			{
				case (int)Basis.Enums.FI_KontogruppeKennung.Bilanz: titel = "Bilanzgruppen"; break;
				case (int)Basis.Enums.FI_KontogruppeKennung.KLR: titel = "Kostenartengruppen"; break;
				default: titel = "Kontogruppen"; break;
			}
			fenster.Einrichten(Basis.Int.NLSTranslate(titel), "fibu_gruppierung", "i_gruppe", "si_kennung = " + nKennung.ToString(), hWndAufrufer);
			App.Statics.tblKontogruppen = fenster;
			Var.Statics.gbKontogruppe = true;
			fenster.Öffnen(owner);
			return fenster;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (App.Statics.tblKontogruppen == this)
			{
				App.Statics.tblKontogruppen = null;
				Var.Statics.gbKontogruppe = false;
			}
			base.OnFormClosed(e);
		}
	}
}

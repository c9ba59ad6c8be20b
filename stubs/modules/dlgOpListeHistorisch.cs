// Stellvertreter für die historischen OPs der FiBu (dlgOpListeHistorisch von General): fibu_op der Debitoren (nArt 7) oder Kreditoren
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class dlgOpListeHistorisch : frmStandInListe
	{
		public static SalNumber ModalDialog(Control owner, SalNumber nArt, SalNumber nKonto, SalNumber nJahr, SalNumber nPeriode)
		{
			using (dlgOpListeHistorisch dialog = new dlgOpListeHistorisch())
			{
				bool debitoren = nArt == 7;
				dialog.Einrichten(Basis.Int.NLSTranslate(debitoren ? "Historische OPs Debitoren" : "Historische OPs Kreditoren"), "fibu_op", "i_op_refid", SalWindowHandle.Null);
				dialog.Bedingung = "c_kontoart = '" + (debitoren ? "DE" : "KE") + "'" + (nKonto.IsNull ? "" : " AND i_konto = " + (string)Basis.Int.SqlFormatInteger(nKonto));
				return dialog.ShowDialog(owner);
			}
		}
	}
}

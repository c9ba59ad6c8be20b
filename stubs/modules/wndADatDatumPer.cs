// Stellvertreter für das Periodenfenster wndADatDatumPer von General (F10: Auswertung per Datum, gdtFi_PerDatum)
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	public class wndADatDatumPer : frmStandInPeriode
	{
		public static wndADatDatumPer CreateWindow(Control owner, SalWindowHandle hWndFeld)
		{
			wndADatDatumPer fenster = new wndADatDatumPer();
			fenster.Einrichten(Basis.Int.NLSTranslate("Auswertung per Datum"), 3, hWndFeld, SalNumber.Null, SalNumber.Null, SalNumber.Null, SalNumber.Null);
			App.Statics.wndADatDatumPer = fenster;
			Var.Statics.gbFi_PerDatumZeige = true;
			if (!Var.Statics.gdtFi_PerDatum.IsNull)
			{
				fenster.dtDatum.Value = Var.Statics.gdtFi_PerDatum.Value;
			}
			fenster.Öffnen(owner);
			return fenster;
		}

		protected override void Übernehmen()
		{
			Var.Statics.gdtFi_PerDatum = dtDatum.Value.Date;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (App.Statics.wndADatDatumPer == this)
			{
				App.Statics.wndADatDatumPer = null;
				Var.Statics.gbFi_PerDatumZeige = false;
			}
			base.OnFormClosed(e);
		}
	}
}

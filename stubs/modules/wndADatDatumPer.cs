// Stand-in for the FIBU's period window wndADatDatumPer (General, F10 the evaluation date (gdtFi_PerDatum)): asks the values and sets them globally.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>Auswertung per Datum: sets the evaluation date (gdtFi_PerDatum); the field it was opened for gets PM_Hallo. Var.Statics.gbFi_PerDatumZeige is set while it is open.</summary>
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

/*
 * Collects the period, an optional monthly start, the extra-column flag and the output type for
 * the liquidity report, and writes them into the fcFi_RSZeitAus passed in. On the create action
 * the fields are filled from static copies of the last accepted input. The OK click validates the
 * dates before copying them. Only a fully valid OK updates both the target object and the
 * remembered values, then closes the dialog with 1.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.General;

namespace Pelsaria.PelsaLin.Chefinfo
{
	// Dialog des Liquiditätsreports; OK schreibt die Eingaben in den fcFi_RSZeitAus des Reports
	public class dlgCif_LiquiReport : Basis.clsGlobalDialog
	{
		private readonly fcFi_RSZeitAus zeitAus;

		// die Eingaben der letzten Verwendung in dieser Sitzung
		private static SalDateTime letzterVon = SalDateTime.Null;
		private static SalDateTime letzterBis = SalDateTime.Null;
		private static SalDateTime letzterMonatlich = SalDateTime.Null;
		private static bool letzteExtraSpalte;
		private static SalNumber letzteAusgabe = cbcGlobal_Ausgabe.AUSGABE_Bildschirm;

		public Basis.clsGlobalLabel label1;
		public Basis.clsGlobalLabel label2;
		public Basis.clsGlobalLabel label3;
		public Basis.clsGlobalLabel label4;
		public clsFi_dfdPeriode dfdVon;
		public clsFi_dfdPeriode dfdBis;
		public clsFi_dfdPeriode dfdMonatlich;
		public Basis.clsGlobalCheck cbExtraSpalte;
		public cbcGlobal_Ausgabe cmbAusgabe;
		public Basis.clsGlobalAnzString dfsStand;

		public dlgCif_LiquiReport(fcFi_RSZeitAus pZeitAus)
		{
			// Registered as the current instance; Dispose clears the entry only while it still
			// points here, so a newer dialog's entry survives.
			App.Statics.dlgCif_LiquiReport = this;
			zeitAus = pZeitAus;
			InitializeComponent();
		}

		public static SalNumber ModalDialog(Control owner, fcFi_RSZeitAus pZeitAus)
		{
			return new dlgCif_LiquiReport(pZeitAus).ShowDialog(owner);
		}

		private void InitializeComponent()
		{
			label1 = new Basis.clsGlobalLabel { Name = "label1", Location = new Point(10, 50), Size = new Size(150, 16), Text = Basis.Int.NLSTranslate("Auswertung &von:") };
			dfdVon = new clsFi_dfdPeriode { Name = "dfdVon", Location = new Point(165, 47), Label = label1 };
			label2 = new Basis.clsGlobalLabel { Name = "label2", Location = new Point(10, 78), Size = new Size(150, 16), Text = Basis.Int.NLSTranslate("&bis:") };
			dfdBis = new clsFi_dfdPeriode { Name = "dfdBis", Location = new Point(165, 75), Label = label2 };
			label3 = new Basis.clsGlobalLabel { Name = "label3", Location = new Point(10, 106), Size = new Size(150, 16), Text = Basis.Int.NLSTranslate("&monatsweise ab:") };
			dfdMonatlich = new clsFi_dfdPeriode { Name = "dfdMonatlich", Location = new Point(165, 103), Label = label3 };
			cbExtraSpalte = new Basis.clsGlobalCheck { Name = "cbExtraSpalte", Location = new Point(10, 131), Size = new Size(380, 20), Text = Basis.Int.NLSTranslate("Spalte für die vor Beginn fälligen Beträge") };
			label4 = new Basis.clsGlobalLabel { Name = "label4", Location = new Point(10, 159), Size = new Size(150, 16), Text = Basis.Int.NLSTranslate("&Ausgabe:") };
			cmbAusgabe = new cbcGlobal_Ausgabe { Name = "cmbAusgabe", Location = new Point(165, 156), Size = new Size(150, 22) };
			dfsStand = new Basis.clsGlobalAnzString { Name = "dfsStand", Location = new Point(10, 184), Size = new Size(380, 17) };

			frame1.SuspendLayout();
			frame1.Controls.Add(label1);
			frame1.Controls.Add(dfdVon);
			frame1.Controls.Add(label2);
			frame1.Controls.Add(dfdBis);
			frame1.Controls.Add(label3);
			frame1.Controls.Add(dfdMonatlich);
			frame1.Controls.Add(cbExtraSpalte);
			frame1.Controls.Add(label4);
			frame1.Controls.Add(cmbAusgabe);
			frame1.Controls.Add(dfsStand);
			frame1.Size = new Size(400, 210);
			frame1.ResumeLayout(false);
			dfsAktion.Text = Basis.Int.NLSTranslate("Bitte geben Sie den Zeitraum des Liquiditätsreports ein.");
			Name = "dlgCif_LiquiReport";
			Text = Basis.Int.NLSTranslate("Liquiditätsreport");
			WindowActions += dlgCif_LiquiReport_WindowActions;
			pbOk.WindowActions += pbOk_WindowActions;
		}

		private void dlgCif_LiquiReport_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == 16393)
			{
				e.Handled = true;
				// On first use the start is today's date with the time cut off; the other fields
				// stay empty until an OK has stored them.
				dfdVon.DateTime = letzterVon.IsNull ? SalDateTime.Current.Value.Date : letzterVon.Value;
				dfdBis.DateTime = letzterBis;
				dfdMonatlich.DateTime = letzterMonatlich;
				cbExtraSpalte.Checked = letzteExtraSpalte;
				cmbAusgabe.SetSelectedValue(letzteAusgabe);
				SalDateTime stand = General.Var.Statics.gLiEinstellung.i_dtLetzteLadung;
				dfsStand.Text = stand.IsNull
					? Basis.Int.NLSTranslate("Es wurden noch keine Daten geladen.")
					: Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Datenbestand zuletzt aktualisiert am ##1"), stand.ToString(Basis.Var.Statics.gsDateFormat));
				// Forwarded with the original parameters, so the base class still runs its own
				// create handling after the prefill.
				Sal.SendClassMessage(UMSG.Create, e.WParam, e.LParam);
			}
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			SalDateTime von = dfdVon.DateTime, bis = dfdBis.DateTime, monatlich = dfdMonatlich.DateTime;
			if (von.IsNull)
			{
				dfdVon.SetFocus();
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie das Datum ein, ab dem ausgewertet wird."));
				return;
			}
			if (!bis.IsNull && bis < von)
			{
				dfdBis.SetFocus();
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Eingabe ist nicht plausibel!\r\nDer Zeitraumbeginn kann nicht größer als dessen Ende sein."));
				return;
			}
			// The monthly start must lie strictly after the start and no later than the end, if
			// one is given: with start 01.01., 01.01. is refused, and with end 31.03., 01.04. is
			// refused.
			if (!monatlich.IsNull && (monatlich <= von || (!bis.IsNull && monatlich > bis)))
			{
				dfdMonatlich.SetFocus();
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Das Datum, ab dem monatsweise ausgewertet wird, muss im Zeitraum nach dessen Beginn liegen."));
				return;
			}
			zeitAus.dtVon = von;
			zeitAus.dtBis = bis;
			zeitAus.naWert[1] = General.Int.DateToANSIInteger(monatlich);
			// Dates are handed over as integers from DateToANSIInteger; the load date is read
			// again here rather than taken from the status text.
			zeitAus.naWert[2] = General.Int.DateToANSIInteger(General.Var.Statics.gLiEinstellung.i_dtLetzteLadung);
			zeitAus.naWert[3] = cbExtraSpalte.Checked ? 1 : 0;
			zeitAus.nAusgabeArt = cmbAusgabe.GetSelectedValue();
			zeitAus.sAuswahl = Basis.Int.StrFormatBetweenX(Basis.Int.NLSTranslate("Zeitraum"), von.ToString(Basis.Var.Statics.gsDateFormat),
				bis.IsNull ? SalString.Null : bis.ToString(Basis.Var.Statics.gsDateFormat), false);
			zeitAus.DMS = 0;
			letzterVon = von;
			letzterBis = bis;
			letzterMonatlich = monatlich;
			letzteExtraSpalte = cbExtraSpalte.Checked;
			letzteAusgabe = zeitAus.nAusgabeArt;
			// EndDialog(1) makes ModalDialog return 1; each refusal above leaves the dialog open
			// and returns MessageCancel's result instead.
			EndDialog(1);
			e.Return = 1;
		}

		protected override void Dispose(bool disposing)
		{
			if (App.Statics.dlgCif_LiquiReport == this)
				App.Statics.dlgCif_LiquiReport = null;
			base.Dispose(disposing);
		}
	}
}

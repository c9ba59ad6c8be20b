// Basis der Stellvertreter für die Periodenfenster der FiBu (F10: Zeitraum, variabler Zeitraum, Periode per,
// Steuerperiode, Datum per, Periodenauswahl des Drilldowns): Jahr und Periode (oder Datum), OK und Abbrechen
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	public class frmStandInPeriode : SalForm
	{
		public const int PM_Hallo = 16686;

		protected readonly NumericUpDown nJahrVon = Zahl(1990, 2100);
		protected readonly NumericUpDown nPeriodeVon = Zahl(1, 12);
		protected readonly NumericUpDown nJahrBis = Zahl(1990, 2100);
		protected readonly NumericUpDown nPeriodeBis = Zahl(1, 12);
		protected readonly DateTimePicker dtDatum = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
		private readonly TableLayoutPanel felder = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(8) };

		public SalWindowHandle hWndFeld = SalWindowHandle.Null;

		// 1: eine Periode, 2: Perioden von/bis, 3: ein Datum
		protected int art = 2;

		public frmStandInPeriode()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Size = new Size(320, 230);
			Button ok = new Button { Text = Basis.Int.NLSTranslate("OK"), DialogResult = DialogResult.None };
			Button abbrechen = new Button { Text = Basis.Int.NLSTranslate("Abbrechen") };
			ok.Click += (s, e) => Bestätigen();
			abbrechen.Click += (s, e) => Close();
			FlowLayoutPanel leiste = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			leiste.Controls.Add(abbrechen);
			leiste.Controls.Add(ok);
			Controls.Add(felder);
			Controls.Add(leiste);
			AcceptButton = ok;
			CancelButton = abbrechen;
		}

		private static NumericUpDown Zahl(int min, int max)
		{
			return new NumericUpDown { Minimum = min, Maximum = max, Width = 80 };
		}

		protected void Einrichten(SalString titel, int nArt, SalWindowHandle feld, SalNumber jahrVon, SalNumber periodeVon, SalNumber jahrBis, SalNumber periodeBis)
		{
			Text = titel;
			art = nArt;
			hWndFeld = feld;
			Setze(nJahrVon, jahrVon, DateTime.Today.Year);
			Setze(nPeriodeVon, periodeVon, DateTime.Today.Month);
			Setze(nJahrBis, jahrBis, DateTime.Today.Year);
			Setze(nPeriodeBis, periodeBis, DateTime.Today.Month);
			if (art == 3)
			{
				Zeile("Datum", dtDatum);
			}
			else
			{
				Zeile(art == 2 ? "Jahr von" : "Jahr", nJahrVon);
				Zeile(art == 2 ? "Periode von" : "Periode", nPeriodeVon);
				if (art == 2)
				{
					Zeile("Jahr bis", nJahrBis);
					Zeile("Periode bis", nPeriodeBis);
				}
			}
		}

		private static void Setze(NumericUpDown feld, SalNumber wert, int standard)
		{
			decimal w = wert.IsNull || wert == 0 ? standard : wert.Value;
			feld.Value = Math.Max(feld.Minimum, Math.Min(feld.Maximum, w));
		}

		private void Zeile(string text, Control feld)
		{
			felder.Controls.Add(new Label { Text = Basis.Int.NLSTranslate(text), AutoSize = true, Anchor = AnchorStyles.Left });
			felder.Controls.Add(feld);
		}

		protected void Öffnen(Control owner)
		{
			Show(owner);
		}

		private void Bestätigen()
		{
			if (art == 2 && (nJahrVon.Value * 100 + nPeriodeVon.Value) > (nJahrBis.Value * 100 + nPeriodeBis.Value))
			{
				Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Periode von liegt nach der Periode bis."));
				return;
			}
			Übernehmen();
			Melden();
			Close();
		}

		protected virtual void Übernehmen()
		{
		}

		protected virtual void Melden()
		{
			if (!hWndFeld.IsNull)
			{
				hWndFeld.SendMessage(PM_Hallo, 0, 0);
			}
		}
	}
}

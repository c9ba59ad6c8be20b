// Stellvertreter für den FiBu-Dialog vor einer GuV oder Bilanz (dlgFiAGuVBilanz von General): Zeitraum, Auswertungskreis, Aufbau, Ausgabe
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	public class dlgFiAGuVBilanz : SalForm
	{
		private readonly NumericUpDown nJahrVon = new NumericUpDown { Minimum = 1990, Maximum = 2100, Width = 80 };
		private readonly NumericUpDown nPeriodeVon = new NumericUpDown { Minimum = 1, Maximum = 12, Width = 80 };
		private readonly NumericUpDown nJahrBis = new NumericUpDown { Minimum = 1990, Maximum = 2100, Width = 80 };
		private readonly NumericUpDown nPeriodeBis = new NumericUpDown { Minimum = 1, Maximum = 12, Width = 80 };
		private readonly NumericUpDown nKreis = new NumericUpDown { Minimum = 0, Maximum = 9999, Width = 80 };
		private readonly ComboBox cmbAufbau = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 180 };
		private readonly RadioButton rbFormular = new RadioButton { AutoSize = true, Checked = true };
		private readonly RadioButton rbTabelle = new RadioButton { AutoSize = true };
		private readonly fcFi_ZeitAus zeitAus;
		private readonly int aktion;

		private dlgFiAGuVBilanz(fcFi_ZeitAus zeitAus, int aktion)
		{
			this.zeitAus = zeitAus;
			this.aktion = aktion;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Size = new Size(360, 330);
			Text = Basis.Int.NLSTranslate(Titel(aktion));
			TableLayoutPanel felder = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(8) };
			bool periodenbereich = aktion == 5 || aktion == 7;
			Zeile(felder, periodenbereich ? "Jahr von" : "Jahr", nJahrVon);
			if (aktion != 8)
			{
				Zeile(felder, periodenbereich ? "Periode von" : "Periode per", nPeriodeVon);
			}
			if (periodenbereich)
			{
				Zeile(felder, "Jahr bis", nJahrBis);
				Zeile(felder, "Periode bis", nPeriodeBis);
			}
			Zeile(felder, "Auswertungskreis", nKreis);
			foreach (Aw_GuVBilAufbaukennung a in Enum.GetValues(typeof(Aw_GuVBilAufbaukennung)))
			{
				cmbAufbau.Items.Add(clsFiCi_GuVBilanzAufbau.Bezeichnung((int)a).ToString());
			}
			Zeile(felder, "Aufbau", cmbAufbau);
			rbFormular.Text = Basis.Int.NLSTranslate("Formular");
			rbTabelle.Text = Basis.Int.NLSTranslate("Tabelle");
			FlowLayoutPanel ausgabe = new FlowLayoutPanel { AutoSize = true };
			ausgabe.Controls.Add(rbFormular);
			ausgabe.Controls.Add(rbTabelle);
			Zeile(felder, "Ausgabe", ausgabe);
			Button ok = new Button { Text = Basis.Int.NLSTranslate("OK") };
			Button abbrechen = new Button { Text = Basis.Int.NLSTranslate("Abbrechen") };
			ok.Click += (s, e) => Bestätigen();
			abbrechen.Click += (s, e) => EndDialog(0);
			FlowLayoutPanel leiste = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			leiste.Controls.Add(abbrechen);
			leiste.Controls.Add(ok);
			Controls.Add(felder);
			Controls.Add(leiste);
			AcceptButton = ok;
			CancelButton = abbrechen;
		}

		public static string Titel(int aktion)
		{
			switch (aktion)
			{
				case 4: return "Aktuelle GuV";
				case 5: return "Perioden-GuV";
				case 6: return "Aktuelle Bilanz";
				case 7: return "Perioden-Bilanz";
				case 8: return "Eröffnungsbilanz";
				default: return "GuV / Bilanz";
			}
		}

		private static void Zeile(TableLayoutPanel felder, string text, Control feld)
		{
			felder.Controls.Add(new Label { Text = Basis.Int.NLSTranslate(text), AutoSize = true, Anchor = AnchorStyles.Left });
			felder.Controls.Add(feld);
		}

		private static void Setze(NumericUpDown feld, SalNumber wert, int standard)
		{
			decimal w = wert.IsNull || wert == 0 ? standard : wert.Value;
			feld.Value = Math.Max(feld.Minimum, Math.Min(feld.Maximum, w));
		}

		public static SalBoolean ModalDialog(Control owner, fcFi_ZeitAus zeitAus, SalNumber nAktion, SalNumber nKopfOderNorm, SalNumber nArt)
		{
			dlgFiAGuVBilanz dialog = new dlgFiAGuVBilanz(zeitAus, (int)nAktion);
			int aktion = (int)nAktion;
			bool periodenbereich = aktion == 5 || aktion == 7;
			Setze(dialog.nJahrVon, periodenbereich ? Var.Statics.gnFi_VariabelPerJahrVon : Var.Statics.gnFi_PerPeriodeJahr, DateTime.Today.Year);
			Setze(dialog.nPeriodeVon, periodenbereich ? Var.Statics.gnFi_VariabelPerPeriodeVon : Var.Statics.gnFi_PerPeriodePeriode, DateTime.Today.Month);
			Setze(dialog.nJahrBis, Var.Statics.gnFi_VariabelPerJahrBis, DateTime.Today.Year);
			Setze(dialog.nPeriodeBis, Var.Statics.gnFi_VariabelPerPeriodeBis, DateTime.Today.Month);
			Setze(dialog.nKreis, zeitAus.i_nAuswertungskreis, 0);
			Aw_GuVBilAufbaukennung aufbau = aktion == 8 ? Aw_GuVBilAufbaukennung.aw_Eröff_Bilanz : aktion == 6 || aktion == 7 ? Aw_GuVBilAufbaukennung.aw_Bilanz : Aw_GuVBilAufbaukennung.aw_GuV;
			dialog.cmbAufbau.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(Aw_GuVBilAufbaukennung)), aufbau);
			dialog.rbTabelle.Checked = zeitAus.nAusgabeArt == 4;
			dialog.rbFormular.Checked = zeitAus.nAusgabeArt != 4;
			return dialog.ShowDialog(owner) == 1;
		}

		private void Bestätigen()
		{
			int jahrVon = (int)nJahrVon.Value, periodeVon = aktion == 8 ? 1 : (int)nPeriodeVon.Value;
			int jahrBis = jahrVon, periodeBis = periodeVon;
			if (aktion == 5 || aktion == 7)
			{
				jahrBis = (int)nJahrBis.Value;
				periodeBis = (int)nPeriodeBis.Value;
				if (jahrVon * 100 + periodeVon > jahrBis * 100 + periodeBis)
				{
					Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Die Periode von liegt nach der Periode bis."));
					return;
				}
			}
			else if (aktion == 4 || aktion == 6)
			{
				// "aktuell": vom Beginn des Jahres bis zur Periode per
				periodeVon = 1;
				periodeBis = (int)nPeriodeVon.Value;
			}
			zeitAus.SetzePerioden(jahrVon, periodeVon, jahrBis, periodeBis);
			zeitAus.nZeitArt = aktion == 5 || aktion == 7 ? 3 : 4;
			zeitAus.i_nAuswertungskreis = nKreis.Value;
			zeitAus.nAufbauID = (int)(Aw_GuVBilAufbaukennung)Enum.GetValues(typeof(Aw_GuVBilAufbaukennung)).GetValue(Math.Max(0, cmbAufbau.SelectedIndex));
			zeitAus.nAusgabeArt = rbTabelle.Checked ? 4 : 1;
			EndDialog(1);
		}
	}
}

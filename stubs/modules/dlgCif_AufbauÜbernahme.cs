// Stellvertreter für den Dialog "Aufbau übernehmen" von General (dlgCif_AufbauÜbernahme): die Aufbauten der
// anderen Mandanten; der gewählte wird in den offenen Mandanten kopiert
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	public class dlgCif_AufbauÜbernahme : SalForm
	{
		private readonly ListBox lbAufbauten = new ListBox { Dock = DockStyle.Fill };
		private readonly List<SalNumber[]> aufbauten = new List<SalNumber[]>();

		private sealed class Locals
		{
			public SalNumber nFirma = 0;
			public SalNumber nNr = 0;
			public SalString sName = "";
			public SalNumber nNeu = 0;
			public SalNumber nFetch = 0;
		}

		public static SalNumber ModalDialog(Control owner, SalNumber nHilfe)
		{
			using (dlgCif_AufbauÜbernahme dialog = new dlgCif_AufbauÜbernahme())
			{
				return dialog.ShowDialog(owner);
			}
		}

		public dlgCif_AufbauÜbernahme()
		{
			Text = Basis.Int.NLSTranslate("Aufbau übernehmen");
			Size = new Size(420, 320);
			FlowLayoutPanel leiste = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			Button pbAbbrechen = new Button { Text = Basis.Int.NLSTranslate("Abbrechen") };
			Button pbÜbernehmen = new Button { Text = Basis.Int.NLSTranslate("Übernehmen") };
			pbAbbrechen.Click += (s, e) => EndDialog(0);
			pbÜbernehmen.Click += (s, e) => Übernehmen();
			lbAufbauten.DoubleClick += (s, e) => Übernehmen();
			leiste.Controls.Add(pbAbbrechen);
			leiste.Controls.Add(pbÜbernehmen);
			Controls.Add(lbAufbauten);
			Controls.Add(leiste);
			Locals l = new Locals();
			using (new SqlContext(l))
			{
				SalSqlHandle h = Basis.Var.Statics.ghSqlFind;
				if (h.PrepareAndExecute("SELECT i_firm_refid, i_auswert_refid, c_name FROM cif_auswertung\r\nWHERE i_firm_refid NOT IN (0, " + Basis.Var.Statics.gsFirmRefID + ")\r\nORDER BY i_firm_refid, c_name\r\nINTO :nFirma, :nNr, :sName"))
				{
					while (h.FetchNext(ref l.nFetch))
					{
						aufbauten.Add(new[] { l.nFirma, l.nNr });
						lbAufbauten.Items.Add(l.nFirma.ToString() + " / " + l.nNr.ToString() + "  " + (string)l.sName);
					}
				}
			}
		}

		private void Übernehmen()
		{
			if (lbAufbauten.SelectedIndex < 0)
			{
				return;
			}
			Locals l = new Locals { nFirma = aufbauten[lbAufbauten.SelectedIndex][0], nNr = aufbauten[lbAufbauten.SelectedIndex][1] };
			l.nNeu = Int.CiBestimmeMax("cif_auswertung", "i_auswert_refid");
			SalSqlHandle h = Basis.Var.Statics.ghSqlGlobal;
			using (new SqlContext(l))
			{
				if (h.PrepareAndExecute("INSERT INTO cif_auswertung (i_firm_refid, i_auswert_refid, c_name, c_beschreibung, i_bezug, si_pruef)\r\nSELECT " + Basis.Var.Statics.gsFirmRefID + ", :nNeu, c_name, c_beschreibung, i_bezug, si_pruef FROM cif_auswertung\r\nWHERE i_firm_refid = :nFirma AND i_auswert_refid = :nNr")
					&& h.PrepareAndExecute("INSERT INTO fibu_aufbau (i_firmid, si_aufbauid, si_index, si_art, si_ebene, c_konto, c_text, c_kennung, si_vz_umkehr)\r\nSELECT " + Basis.Var.Statics.gsFirmRefID + ", :nNeu, si_index, si_art, si_ebene, c_konto, c_text, c_kennung, si_vz_umkehr FROM fibu_aufbau\r\nWHERE i_firmid = :nFirma AND si_aufbauid = :nNr"))
				{
					Basis.Int.GlobalSqlCommit(h);
					EndDialog(1);
					return;
				}
			}
			Basis.Int.GlobalSqlRollback(h);
		}
	}
}

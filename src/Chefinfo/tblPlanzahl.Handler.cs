/*
 * Message handlers and the save routine of the plan figures table. Edit, Enter, F12 and Help
 * messages become actions on buttons or a call of Speichern, and the result is the message's
 * return value. Speichern builds one existence query, one update and one insert for the edited
 * rows. It runs them row by row on three separate cursors and commits or rolls back the whole set
 * at the end.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Chefinfo
{
	// die Handler, die _imp_tblPlanzahl verteilt und die sonst fehlen
	public partial class tblPlanzahl
	{
		// die Planzahlen werden geändert: pbEsc wird zu "abbrechen"
		private void tblPlanzahl_OnPM_Edit(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			pbEsc.SendMessage(PM_Hallo, 0, 0);
			e.Return = true;
		}

		private void tblPlanzahl_OnPM_Enter(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			e.Return = Speichern();
		}

		private void tblPlanzahl_OnPM_F12(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Passes on whatever the F12 button returns for its click.
			e.Return = pbF12.SendMessage(Sys.SAM_Click, 0, 0);
		}

		private void tblPlanzahl_OnSAM_Help(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The help topic depends on bPar_Planzahlen: 10 when it is set, otherwise 11.
			Basis.fcGlobal_NetHelp.ShowHelp(1037, General.Var.Statics.CiFenster.Help(bPar_Planzahlen ? 10 : 11));
		}

		// mit Szenario in cif_planzahl, sonst die Salden in fibu_periodensaldo
		public SalNumber Speichern()
		{
			SalNumber nRow = -1;
			SalString sSchlüssel;
			SalString sExists;
			SalString sUpdate;
			SalString sInsert;
			SalString sMonate = "";
			SalNumber i;
			bool bOk = true;

			using (new SalContext(this))
			{
				if ((bool)bPar_Planzahlen)
				{
					// A remembered scenario name is put back into the combo box first, so the
					// refid check below sees it.
					if (sSzenario.Length > 0 && cmbsSzenario.Text != sSzenario)
						cmbsSzenario.Text = sSzenario;
					if (!cmbsSzenario.inRefID)
					{
						cmbsSzenario.SetFocus();
						return Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte wählen Sie zuerst ein Szenario aus."));
					}
				}
				// Nothing edited means nothing to save, which counts as success.
				if (!AnyRows(Sys.ROW_Edited, 128))
					return true;

				sSchlüssel = "WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
					((bool)bPar_Planzahlen ? "AND i_szenario_refid = " + cmbsSzenario.inRefID.ToString(0) + "\r\n" : "") +
					"AND i_buchungskreis = " + Basis.Int.ListGetSelectedValue(cmbBuchkreis).ToString(0) + "\r\n" +
					"AND si_jahr = " + nJahr.ToString(0) + "\r\n" +
					"AND i_konto = " + Basis.Int.SqlConvertToInteger(":cnKontoNr");
				if ((bool)bPar_Planzahlen)
				{
					sExists = "SELECT 1 FROM cif_planzahl\r\n" + sSchlüssel;
					Basis.Int.SqlStart();
					// Each pass starts with SqlStart and lets the child columns fill the shared
					// SQL globals. The update takes gsSqlColumns after the first pass, and the
					// insert takes the columns and variables after the second, so the order of
					// these steps must stay.
					SendMessageToChildren(16584, 4, 1);
					sUpdate = "UPDATE cif_planzahl\r\nSET " + Basis.Var.Statics.gsSqlColumns + "\r\n" + sSchlüssel;
					Basis.Int.SqlStart();
					SendMessageToChildren(16584, 2, 1);
					sInsert = "INSERT INTO cif_planzahl\r\n" +
						"\t(i_firm_refid, i_szenario_refid, i_buchungskreis, si_jahr, i_konto, " + Basis.Var.Statics.gsSqlColumns + ")\r\n" +
						"VALUES (" + Basis.Var.Statics.gsFirmRefID + ", " + cmbsSzenario.inRefID.ToString(0) + ", " +
						Basis.Int.ListGetSelectedValue(cmbBuchkreis).ToString(0) + ", " + nJahr.ToString(0) + ", :cnKontoNr, " +
						Basis.Var.Statics.gsSqlIntoVars + ")";
				}
				else
				{
					sExists = "SELECT 1 FROM fibu_periodensaldo\r\n" + sSchlüssel;
					for (i = 1; i <= 12; i = i + 1)
					{
						// Each month splits one signed amount into debit and credit: cnEig3 = -250
						// gives dec_soll_3 = 0 and dec_haben_3 = 250, while +250 gives the
						// reverse.
						sMonate = sMonate + (i > 1 ? ",\r\n\t" : "\t") +
							"dec_soll_" + i.ToString(0) + " = GREATEST(:cnEig" + i.ToString(0) + ", 0), " +
							"dec_haben_" + i.ToString(0) + " = GREATEST(-:cnEig" + i.ToString(0) + ", 0), " +
							"eur_soll_" + i.ToString(0) + " = GREATEST(:cnEur" + i.ToString(0) + ", 0), " +
							"eur_haben_" + i.ToString(0) + " = GREATEST(-:cnEur" + i.ToString(0) + ", 0)";
					}
					sUpdate = "UPDATE fibu_periodensaldo\r\nSET\r\n" + sMonate + "\r\n" + sSchlüssel;
					sInsert = "INSERT INTO fibu_periodensaldo (i_firm_refid, si_jahr, i_konto, i_buchungskreis)\r\n" +
						"VALUES (" + Basis.Var.Statics.gsFirmRefID + ", " + nJahr.ToString(0) + ", :cnKontoNr, " +
						Basis.Int.ListGetSelectedValue(cmbBuchkreis).ToString(0) + ")";
				}

				SalSqlHandle hExists = new SalSqlHandle();
				SalSqlHandle hUpdate = new SalSqlHandle();
				SalSqlHandle hInsert = new SalSqlHandle();
				// The && chain stops at the first failed connect or prepare, so the loop never
				// starts and the rollback branch runs.
				bOk = hExists.Connect() && hUpdate.Connect() && hInsert.Connect()
					&& hExists.Prepare(sExists) && hUpdate.Prepare(sUpdate) && hInsert.Prepare(sInsert);
				while (bOk && FindNextRow(ref nRow, Sys.ROW_Edited, 128))
				{
					SetContextRow(nRow);
					foreach (General.clsCif_ContextBetrag col in GetBetragsSpalten())
					{
						// Empty amount cells are set to 0 before the statements bind them.
						if (col.IsEmpty())
							col.Number = 0;
					}
					bOk = hExists.Execute();
					if (bOk && hExists.FetchNext() == Sys.FETCH_EOF)
					{
						// fibu_periodensaldo: die neue Zeile bekommt ihre Salden durch das folgende Update
						bOk = hInsert.Execute() && ((bool)bPar_Planzahlen || hUpdate.Execute());
					}
					else if (bOk)
					{
						bOk = hUpdate.Execute();
					}
				}
				if (bOk)
					bOk = Basis.Int.GlobalSqlCommit(hUpdate);
				else
					Basis.Int.GlobalSqlRollback(hUpdate);
				hExists.Disconnect();
				hUpdate.Disconnect();
				hInsert.Disconnect();
				if (!bOk)
					return Basis.Int.MessageStop(Basis.Int.NLSTranslate("Die Planzahlen können nicht gespeichert werden."));

				// Only after a successful commit are the edit and new flags cleared and the
				// buttons set back.
				SetFlagsAnyRows(Sys.ROW_Edited | Sys.ROW_New, false, 0, 0);
				bAuffüllen = 0;
				pbEsc.SetWindowText(Basis.Int.NLSTranslate("schli&eßen"));
				pbDrucken.EnableWindow();
				pbArchiv.EnableWindow();
			}
			return true;
		}
	}
}

/*
 * Maintains the current firm's plan scenarios in cif_szenario in an editable table. New rows get
 * their number during row validation: the database maximum plus one, raised above numbers already
 * given to unsaved rows. On saving, the plan figures of deleted scenarios are removed first. With
 * a caller, a double click on a saved row's header closes the window with firm and scenario
 * number, which the close handler passes to the caller once through PM_Hallo.
 */
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;

namespace Pelsaria.PelsaLin.Chefinfo
{
	// Szenarien der Planzahlen (cif_szenario), Fenster 9 des Chefinfo-Registers. Mit Aufrufer (dlgAufbauAuswahl) auch
	// die Auswahl: Doppelklick auf den Zeilenkopf schließt und gibt dem Aufrufer PM_Hallo(Mandant, Szenario).
	public class tblVSzenario : clsGlobalTblVerwaltung
	{
		/// <summary>
		/// These are the message numbers this table handles or sends. CiFensterSzenario is the key
		/// for this window's help number, rights and registration in CiFenster.
		/// </summary>
		private const int UMSG_Create = 16393;
		private const int UMSG_Destroy = 16394;
		private const int PM_Sql = 16584;
		private const int PM_Populate = 16585;
		private const int PM_Hallo = 16686;
		private const int PM_Enter = 16716;
		public const int CiFensterSzenario = 9;

		/// <summary>
		/// Window that receives the chosen scenario; null when the table is only used for
		/// maintenance.
		/// </summary>
		public SalWindowHandle hPar_WndAufrufer;
		public clsColSpr csBeschreibung;
		/// <summary>
		/// Next free scenario number. The number query's INTO writes it, and row validation raises
		/// it.
		/// </summary>
		public SalNumber nMaxRefID = 0;
		/// <summary>
		/// Set once the caller has been sent PM_Hallo, so a repeated close does not answer twice.
		/// </summary>
		private bool bBeantwortet;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The instance is stored in App.Statics.tblVSzenario before its controls are created.
		/// </summary>
		public tblVSzenario(SalWindowHandle hPar_WndAufrufer)
		{
			App.Statics.tblVSzenario = this;
			this.hPar_WndAufrufer = hPar_WndAufrufer;
			InitializeComponent();
		}

		public static tblVSzenario CreateWindow(Control owner, SalWindowHandle hPar_WndAufrufer)
		{
			tblVSzenario w = new tblVSzenario(hPar_WndAufrufer);
			w.Show(owner);
			return w;
		}

		private void tblVSzenario_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case UMSG_Create:
					tblVSzenario_OnUMSG_Create(sender, e);
					break;
				case PM_Populate:
					tblVSzenario_OnPM_Populate(sender, e);
					break;
				case Sys.SAM_RowValidate:
					tblVSzenario_OnSAM_RowValidate(sender, e);
					break;
				case PM_Enter:
					tblVSzenario_OnPM_Enter(sender, e);
					break;
				case Sys.SAM_RowHeaderDoubleClick:
					tblVSzenario_OnSAM_RowHeaderDoubleClick(sender, e);
					break;
				case Sys.SAM_Close:
					tblVSzenario_OnSAM_Close(sender, e);
					break;
				case UMSG_Destroy:
					tblVSzenario_OnUMSG_Destroy(sender, e);
					break;
			}
		}

		/// <summary>
		/// Copies the caller into the base class field and sets table, firm filter, ini keys, help
		/// and rights. It shows the selection hint only when a caller exists, then registers the
		/// window and runs the base class's create handling.
		/// </summary>
		private void tblVSzenario_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			ihWndAufrufer = hPar_WndAufrufer;
			isTableName = "cif_szenario";
			isFirmSpalte = "i_firm_refid";
			isWhereFirmRefID = "i_firm_refid = " + Basis.Var.Statics.gsFirmRefID;
			isIniSection = "Chefinfo";
			isIniEintrag = "Szenarien";
			isHilfedatei = fcGlobal_NetHelp.GetHilfePfad(1037);
			inHilfeNr = General.Var.Statics.CiFenster.Help(CiFensterSzenario);
			inRechteArt = General.Var.Statics.CiFenster.Recht(CiFensterSzenario);
			SetText(Basis.Int.NLSTranslate("Szenarien"));
			if (!ihWndAufrufer.IsNull)
			{
				StatusBar.StatusText = Basis.Int.NLSTranslate("Bitte wählen Sie das Szenario per Doppelklick auf den Zeilenkopf aus.");
			}
			General.Var.Statics.CiFenster.Create(CiFensterSzenario, this, ihWndAufrufer);
			Sal.SendClassMessage(UMSG_Create, Sys.wParam, Sys.lParam);
		}

		private void tblVSzenario_OnPM_Populate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Sort choice 4 orders by scenario number; every other choice orders by name.
			isOrder = dfnSortierung.Number == 4 ? "\r\nORDER BY i_szenario_refid" : "\r\nORDER BY c_name";
			e.Return = true;
		}

		private void tblVSzenario_OnSAM_RowValidate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The base class validates first; if it refuses, the row is refused and gets no
			// number.
			if (!Sal.SendClassMessage(Sys.SAM_RowValidate, Sys.wParam, Sys.lParam))
			{
				e.Return = 0;
				return;
			}
			// Only new rows not marked for deletion whose number is still empty get a number.
			if (GetRowFlags(Sys.lParam, Sys.ROW_New) && !GetRowFlags(Sys.lParam, Sys.ROW_MarkDeleted) && cnNr.IsEmpty())
			{
				SalNumber bOk = 0;
				// A failed query or an empty result refuses the row and moves focus to the name.
				if (!Basis.Int.SqlFind("SELECT COALESCE(MAX(i_szenario_refid), 0) + 1\r\n" +
					"FROM cif_szenario\r\n" +
					"WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
					"INTO :tblVSzenario.nMaxRefID", ref bOk) || !bOk)
				{
					SetFocusCell(Sys.lParam, csName, 0, -1);
					e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Es kann keine Nummer für das Szenario ermittelt werden."));
					return;
				}
				// vorher angelegte, noch nicht gespeicherte Zeilen haben Nummern aus demselben MAX
				SalNumber nRow = Sys.TBL_MinRow;
				SalNumber nNr;
				// Example: the database maximum 3 gives 4, and unsaved rows holding 4 and 5 raise
				// it to 6 in either visiting order. The row being validated still has an empty
				// number and is skipped.
				while (FindNextRow(ref nRow, Sys.ROW_New, 0))
				{
					SetContextRow(nRow);
					nNr = cnNr.Number;
					if (!nNr.IsNull && nNr >= nMaxRefID)
						nMaxRefID = nNr + 1;
				}
				// The loop moved the context row, so the validated row is made current again
				// before its number is written.
				SetContextRow(Sys.lParam);
				cnNr.Number = nMaxRefID;
			}
			e.Return = 1;
		}

		// mit den Szenarien werden ihre Planzahlen gelöscht
		private void tblVSzenario_OnPM_Enter(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			SalNumber nRow = Sys.TBL_MinRow;
			SalSqlHandle hSql = new SalSqlHandle();
			bool bOk = true;
			// Only rows marked deleted that are not new were ever stored, so only those can have
			// plan figures.
			if (AnyRows(Sys.ROW_MarkDeleted, Sys.ROW_New))
			{
				// One statement is prepared and then executed per row, with :cnNr bound from the
				// context row. The first failure stops the loop and becomes the result.
				bOk = hSql.Connect() && hSql.Prepare(
					"DELETE FROM cif_planzahl\r\n" +
					"WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" +
					"AND i_szenario_refid = " + Basis.Int.SqlConvertToInteger(":cnNr"));
				while (bOk && FindNextRow(ref nRow, Sys.ROW_MarkDeleted, Sys.ROW_New))
				{
					SetContextRow(nRow);
					bOk = hSql.Execute();
				}
				// Also disconnects when Prepare failed after a successful connect.
				if (hSql.IsConnected)
					hSql.Disconnect();
			}
			e.Return = bOk;
		}

		private void tblVSzenario_OnSAM_RowHeaderDoubleClick(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// Chooses only when rows exist, a caller is present, the row can be made current and
			// is already saved. The close then carries the firm number in wParam and the scenario
			// number in lParam.
			if ((bool)dfnRowCount.Number && !ihWndAufrufer.IsNull && SetContextRow(Sys.lParam) && !GetRowFlags(Sys.lParam, Sys.ROW_New))
			{
				e.Return = SendMessage(Sys.SAM_Close, Basis.Var.Statics.gnFirmRefID, cnNr.Number);
			}
		}

		private void tblVSzenario_OnSAM_Close(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			// The base class decides whether the window may close; only then is the caller told,
			// once. The close's wParam and lParam are passed on, and they hold firm and scenario
			// only when the close came from the row header double click.
			SalNumber nOk = Sal.SendClassMessage(Sys.SAM_Close, Sys.wParam, Sys.lParam);
			e.Return = nOk;
			if ((bool)nOk && !bBeantwortet && !ihWndAufrufer.IsNull)
			{
				bBeantwortet = true;
				ihWndAufrufer.SendMessage(PM_Hallo, Sys.wParam, Sys.lParam);
			}
		}

		private void tblVSzenario_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;
			Sal.SendClassMessage(UMSG_Destroy, Sys.wParam, Sys.lParam);
			// Frees the window's CiFenster slot after the base class has run its destroy handling.
			General.Var.Statics.CiFenster.Destroy(CiFensterSzenario);
		}

		private void cnNr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					e.Handled = true;
					// The number is read-only for the user because row validation fills it in.
					cnNr.SetColumnFlags(Sys.COL_Editable, false);
					break;
				case PM_Sql:
					e.Handled = true;
					// Maps the number column to i_szenario_refid in the generated SQL.
					Basis.Int.SqlBuild(Sys.wParam, cnNr, "i_szenario_refid");
					break;
			}
		}

		/// <summary>
		/// Maps the name column to c_name in the generated SQL.
		/// </summary>
		private void csName_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == PM_Sql)
			{
				e.Handled = true;
				Basis.Int.SqlBuild(Sys.wParam, csName, "c_name");
			}
		}

		/// <summary>
		/// Maps the description column to c_beschreibung in the generated SQL.
		/// </summary>
		private void csBeschreibung_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == PM_Sql)
			{
				e.Handled = true;
				Basis.Int.SqlBuild(Sys.wParam, csBeschreibung, "c_beschreibung");
			}
		}

		/// <summary>
		/// Wires the number and name columns, hides the sub-number and extra columns, and limits
		/// names to 30 and descriptions to 254 characters. It adds the description column at
		/// position 4.
		/// </summary>
		private void InitializeComponent()
		{
			csBeschreibung = new clsColSpr();
			SuspendLayout();
			cnNr.WindowActions += cnNr_WindowActions;
			csName.MaxLength = 30;
			csName.WindowActions += csName_WindowActions;
			cnUnterNr.Visible = false;
			cnZusatz.Visible = false;
			csBeschreibung.Name = "csBeschreibung";
			csBeschreibung.Position = 4;
			csBeschreibung.Title = Basis.Int.NLSTranslate("Beschreibung");
			csBeschreibung.MaxLength = 254;
			csBeschreibung.Width = 300;
			csBeschreibung.WindowActions += csBeschreibung_WindowActions;
			Controls.Add(csBeschreibung);
			ClientSize = new System.Drawing.Size(620, 360);
			Name = "tblVSzenario";
			WindowActions += tblVSzenario_WindowActions;
			ResumeLayout(false);
		}

		/// <summary>
		/// The static reference is cleared only while it still points to this instance, so
		/// disposing an older window leaves a newer one registered.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (ReferenceEquals(App.Statics.tblVSzenario, this))
			{
				App.Statics.tblVSzenario = null;
			}
			base.Dispose(disposing);
		}
	}
}

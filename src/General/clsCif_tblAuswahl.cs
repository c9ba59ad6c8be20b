/*
 * Base table window for editing the rows of one layout chosen in a combo. The combo lists the
 * layouts of isAuswahlTabelle; choosing one reads that layout's header row and then its rows from
 * Zeilentabelle. Subclasses set the isAuswahl fields and override Zeilentabelle, ZeilenFirma,
 * ZeilenAuswahl and ZeilenSpalten to describe what is stored. nGeladen holds the combo index of
 * the loaded layout, or -1 while none is loaded, and guards saving, printing and the questions
 * about unsaved changes. Saving runs in one transaction and then reloads the rows. An idle handler
 * keeps the cancel button's state in line with unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;

namespace Pelsaria.PelsaLin.General
{
	// Tabellenfenster der Zeilen eines gewählten Aufbaus (gemeinsamer Teil von clsCif_tblSpalten und
	// clsCif_tblNullSpalte); pbOk löscht die Zeilen des Aufbaus und schreibt alle neu.
	public class clsCif_tblAuswahl : clsGlobalTabelle
	{
		/// <summary>
		/// Sent to the window itself with wParam 2 once a layout header has been read, before its
		/// rows are loaded.
		/// </summary>
		protected const int PM_Hallo = 16686;
		/// <summary>
		/// A row counts as changed when it is edited or new.
		/// </summary>
		protected const int ROW_Changed = Sys.ROW_Edited | Sys.ROW_New;

		#region settings of the subclass
		/// <summary>
		/// ID of the loaded layout; 0 after an ID that isn't in the list.
		/// </summary>
		public SalNumber inAuswahl = 0;
		public SalString isAuswahlTabelle = "";
		public SalString isAuswahlID = "";
		// Bedingung auf den Mandanten der Aufbauten, z. B. "(i_firm_refid = 0 OR i_firm_refid = 1)"
		public SalString isAuswahlFirma = "";
		/// <summary>
		/// Column with the client of a layout. When it is null, the constant 0 is selected and
		/// compared instead (see FirmSpalte).
		/// </summary>
		public SalString isAuswahlFirmID = "";
		// weitere Spalten des Aufbaus (", a, b") und ihre Ziele (", :x, :y")
		public SalString isAuswahlSelect = "";
		public SalString isAuswahlInto = "";
		#endregion

		/// <summary>
		/// Client of the loaded layout, used by every row query and written into every saved row.
		/// </summary>
		public SalNumber inAuswahlFirma = 0;
		public SalString isAuswahlName = "";

		public clsGlobalLabel lblAuswahl;
		public clsGlobalCombo cmbsAuswahl;
		public clsGlobalEditNumber dfnAuswahl;
		public clsGlobalAnzString dfsBeschreibung;
		public clsGlobalPBFlatSpeichern pbOk;
		public clsGlobalPbDrucken pbDrucken;

		/// <summary>
		/// Kept in step with the combo items: index i of either list belongs to combo item i.
		/// </summary>
		private readonly List<SalNumber> auswahlIDs = new List<SalNumber>();
		private readonly List<SalNumber> auswahlFirmen = new List<SalNumber>();
		/// <summary>
		/// Combo index of the loaded layout, or -1.
		/// </summary>
		private int nGeladen = -1;
		/// <summary>
		/// Window caption taken on the first load, so each later load replaces the layout name
		/// instead of adding another.
		/// </summary>
		private string sTitel;

		/// <summary>
		/// Receives the INTO targets :nID, :nFirma and :sName while the list is read.
		/// </summary>
		private sealed class ListeLocals
		{
			public SalNumber nID = 0;
			public SalNumber nFirma = 0;
			public SalString sName = "";
			public SalNumber nFetch = 0;
		}

		public clsCif_tblAuswahl()
		{
			InitializeComponent();
			WindowActions += clsCif_tblAuswahl_WindowActions;
		}

		#region what the subclass's rows are
		protected virtual string Zeilentabelle => "";
		protected virtual string ZeilenFirma => "";
		protected virtual string ZeilenAuswahl => "";
		protected virtual string Druckvorlage => "";
		// die gespeicherten Spalten mit ihrer Datenbankspalte; die erste ordnet die Zeilen
		protected virtual List<KeyValuePair<SalTableColumn, string>> ZeilenSpalten() => new List<KeyValuePair<SalTableColumn, string>>();
		/// <summary>
		/// Called once for each fetched row, with that row as context row and its values already in
		/// the columns.
		/// </summary>
		protected virtual void ZeileGelesen(SalNumber nRow)
		{
		}
		#endregion

		private void clsCif_tblAuswahl_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				// For this message the layout list is refilled first, then the message goes on to
				// the class handler.
				case 16393:
					e.Handled = true;
					ListeFüllen();
					Sal.SendClassMessage(16393, Sys.wParam, Sys.lParam);
					break;
				case Sys.SAM_CreateComplete:
					e.Handled = true;
					e.Return = true;
					break;
				case Sys.SAM_Close:
					e.Handled = true;
					// Closing is decided by the answer to the save question; cancelling it returns
					// false.
					e.Return = ÄnderungenAbfragen(true);
					break;
				case Sys.SAM_RowValidate:
					e.Handled = true;
					// Every row is accepted here; Speichern still sends this message, so
					// subclasses can refuse rows.
					e.Return = 1;
					break;
			}
		}

		#region choosing and loading a layout
		public SalBoolean ListeFüllen()
		{
			// The combo and both lists are cleared before anything else, so they stay in step even
			// when the query fails.
			cmbsAuswahl.Items.Clear();
			auswahlIDs.Clear();
			auswahlFirmen.Clear();
			if (isAuswahlTabelle.IsNull || isAuswahlID.IsNull)
				return false;
			ListeLocals l = new ListeLocals();
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return false;
			bool bOk;
			using (new SqlContext(l))
			{
				bOk = hSql.PrepareAndExecute(
					"SELECT " + isAuswahlID + ", " + FirmSpalte() + ", c_name\r\n" +
					"FROM " + isAuswahlTabelle + "\r\n" +
					(isAuswahlFirma.IsNull ? "" : "WHERE " + isAuswahlFirma + "\r\n") +
					"ORDER BY c_name\r\n" +
					"INTO :nID, :nFirma, :sName");
				while (bOk && hSql.FetchNext(ref l.nFetch))
				{
					auswahlIDs.Add(l.nID);
					auswahlFirmen.Add(l.nFirma);
					cmbsAuswahl.Items.Add(l.sName.Value);
				}
			}
			hSql.Disconnect();
			// After a refill the loaded layout is selected again. If it no longer exists, nGeladen
			// and the selection become -1.
			if (nGeladen >= 0)
			{
				nGeladen = auswahlIDs.IndexOf(inAuswahl);
				cmbsAuswahl.SelectedIndex = nGeladen;
			}
			return bOk;
		}

		private string FirmSpalte()
		{
			return isAuswahlFirmID.IsNull ? "0" : isAuswahlFirmID.Value;
		}

		public SalBoolean Laden(SalNumber nAuswahl)
		{
			// Clears the table and nGeladen first, so a failed load leaves nothing marked as
			// loaded.
			Reset();
			dfnRowCount.Number = 0;
			nGeladen = -1;
			int i = auswahlIDs.IndexOf(nAuswahl);
			cmbsAuswahl.SelectedIndex = i;
			if (i < 0)
			{
				inAuswahl = 0;
				return false;
			}
			inAuswahl = nAuswahl;
			inAuswahlFirma = auswahlFirmen[i];
			isAuswahlName = cmbsAuswahl.Items[i].ToString();
			if (sTitel == null)
				sTitel = Text;
			dfsBeschreibung.Text = "";
			SalNumber nFetch = 0;
			SalSqlHandle hSql = new SalSqlHandle();
			bool bOk = hSql.Connect();
			// SalContext(this) binds :isAuswahlName and the targets in isAuswahlInto to this
			// window's fields.
			using (new SalContext(this))
			{
				bOk = bOk && hSql.PrepareAndExecute(
					"SELECT c_name" + isAuswahlSelect + "\r\n" +
					"FROM " + isAuswahlTabelle + "\r\n" +
					"WHERE " + isAuswahlID + " = " + nAuswahl.ToString(0) + "\r\n" +
					"AND " + FirmSpalte() + " = " + inAuswahlFirma.ToString(0) + "\r\n" +
					"INTO :isAuswahlName" + isAuswahlInto)
					&& hSql.FetchNext(ref nFetch);
			}
			if (hSql.IsConnected)
				hSql.Disconnect();
			if (!bOk)
				return false;
			nGeladen = i;
			// Example: caption "Spalten" and layout "Standard" give "Spalten: Standard"; an empty
			// caption gives just the name.
			Text = (sTitel.Length > 0 ? sTitel + ": " : "") + isAuswahlName;
			using (new SalContext(this))
			{
				SendMessage(PM_Hallo, 2, 0);
			}
			return ZeilenLaden();
		}

		private bool ZeilenLaden()
		{
			// The INTO targets are the table column names. The rows are ordered by the first
			// entry's database column, so at least one entry is needed.
			List<KeyValuePair<SalTableColumn, string>> spalten = ZeilenSpalten();
			string sSpalten = "", sZiele = "";
			foreach (KeyValuePair<SalTableColumn, string> s in spalten)
			{
				sSpalten += (sSpalten.Length > 0 ? ", " : "") + s.Value;
				sZiele += (sZiele.Length > 0 ? ", :" : ":") + s.Key.Name;
			}
			int nAnzahl = 0;
			bool bOk;
			Reset();
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return false;
			using (new SalContext(this))
			{
				bOk = hSql.PrepareAndExecute(
					"SELECT " + sSpalten + "\r\n" +
					"FROM " + Zeilentabelle + "\r\n" +
					"WHERE " + ZeilenFirma + " = " + inAuswahlFirma.ToString(0) + "\r\n" +
					"AND " + ZeilenAuswahl + " = " + inAuswahl.ToString(0) + "\r\n" +
					"ORDER BY " + spalten[0].Value + "\r\n" +
					"INTO " + sZiele);
				// Each fetch goes into a row inserted just before it. The row left empty after the
				// last fetch is deleted. Only FETCH_EOF counts as success; any other end fails.
				while (bOk)
				{
					SalNumber nRow = InsertRow(Sys.TBL_MaxRow);
					SetContextRow(nRow);
					SalNumber nFetch = hSql.FetchNext();
					if (nFetch != Sys.FETCH_Ok)
					{
						DeleteRow(nRow, SalTableWindowBase.TBL_NoAdjust);
						bOk = nFetch == Sys.FETCH_EOF;
						break;
					}
					nAnzahl++;
					ZeileGelesen(nRow);
				}
			}
			hSql.Disconnect();
			// Freshly loaded rows lose their edit flags, so loading alone doesn't count as a
			// change.
			SetFlagsAnyRows(ROW_Changed, false, 0, 0);
			dfnRowCount.Number = nAnzahl;
			AnzeigeÄnderungen();
			return bOk;
		}

		protected SalBoolean ÄnderungenAbfragen(bool bSpeichern)
		{
			// Returns true when nothing is loaded or nothing changed (no edited or new rows and
			// bGelöscht not set).
			if (nGeladen < 0 || !AnyRows(ROW_Changed, 0) && !bGelöscht)
				return true;
			// Without bSpeichern it only asks whether to discard.
			if (!bSpeichern)
				return Basis.Int.GlobalFrage(Basis.Int.NLSTranslate("Möchten Sie die bearbeiteten Zeilen verwerfen?"));
			SalNumber nAntwort = Basis.Int.MessageAsk(Basis.Int.NLSTranslate("Möchten Sie die Änderungen speichern?"), Sys.MB_YesNoCancel);
			if (nAntwort == Sys.IDCANCEL)
				return false;
			// Yes saves and returns the save result, No discards, Cancel returns false.
			return nAntwort == Sys.IDNO || Speichern();
		}

		private void cmbsAuswahl_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			int i = cmbsAuswahl.SelectedIndex;
			// Choosing the already loaded layout again does nothing.
			if (i < 0 || i == nGeladen)
				return;
			if (!ÄnderungenAbfragen(false))
			{
				// If the user keeps the edits, the combo goes back to the loaded layout.
				cmbsAuswahl.SelectedIndex = nGeladen;
				return;
			}
			// Loading goes through a click on the hidden dfnAuswahl, whose handler calls Laden.
			dfnAuswahl.Number = auswahlIDs[i];
			dfnAuswahl.SendMessage(Sys.SAM_Click, 0, 0);
		}

		private void dfnAuswahl_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				e.Return = Laden(dfnAuswahl.Number);
			}
		}
		#endregion

		#region saving
		/// <summary>
		/// Counts as an unsaved change alongside the row flags; saving and cancelling reset it.
		/// </summary>
		protected bool bGelöscht;

		public SalBoolean Speichern()
		{
			if (nGeladen < 0)
				return (SalBoolean)Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte wählen Sie zuerst einen Aufbau aus."));
			SalNumber nRow = Sys.TBL_MinRow;
			// Every row is validated before the database is touched; the first refusal ends the
			// save.
			while (FindNextRow(ref nRow, 0, 0))
			{
				SetContextRow(nRow);
				if (!SendMessage(Sys.SAM_RowValidate, 0, nRow))
					return false;
			}
			List<KeyValuePair<SalTableColumn, string>> spalten = ZeilenSpalten();
			string sSpalten = ZeilenFirma + ", " + ZeilenAuswahl, sWerte = inAuswahlFirma.ToString(0) + ", " + inAuswahl.ToString(0);
			foreach (KeyValuePair<SalTableColumn, string> s in spalten)
			{
				sSpalten += ", " + s.Value;
				sWerte += ", :" + s.Key.Name;
			}
			SalSqlHandle hSql = new SalSqlHandle();
			bool bOk = hSql.Connect();
			Sal.WaitCursor(true);
			using (new SalContext(this))
			{
				// The layout's old rows are deleted, then one prepared INSERT runs for each table
				// row, binding its ":column" values from the context row.
				bOk = bOk && hSql.PrepareAndExecute(
					"DELETE FROM " + Zeilentabelle + "\r\n" +
					"WHERE " + ZeilenFirma + " = " + inAuswahlFirma.ToString(0) + "\r\n" +
					"AND " + ZeilenAuswahl + " = " + inAuswahl.ToString(0))
					&& hSql.Prepare("INSERT INTO " + Zeilentabelle + " (" + sSpalten + ")\r\nVALUES (" + sWerte + ")");
				nRow = Sys.TBL_MinRow;
				while (bOk && FindNextRow(ref nRow, 0, 0))
				{
					SetContextRow(nRow);
					bOk = hSql.Execute();
				}
				// The first failure stops the loop and is rolled back, so the stored layout isn't
				// left half written.
				if (bOk)
					bOk = Basis.Int.GlobalSqlCommit(hSql);
				else if (hSql.IsConnected)
					Basis.Int.GlobalSqlRollback(hSql);
			}
			if (hSql.IsConnected)
				hSql.Disconnect();
			Sal.WaitCursor(false);
			if (!bOk)
				return (SalBoolean)Basis.Int.MessageStop(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Der Aufbau '##1' kann nicht gespeichert werden."), isAuswahlName));
			bGelöscht = false;
			// Reloading shows the stored order and clears the change flags.
			return ZeilenLaden();
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Click)
			{
				e.Handled = true;
				e.Return = Speichern();
			}
		}

		protected void AnzeigeÄnderungen()
		{
			bool bGeändert = nGeladen >= 0 && (bGelöscht || AnyRows(ROW_Changed, 0));
			// The cancel state is set only when it differs from the current one.
			if (pbEsc.GetCancelState() != bGeändert)
				pbEsc.SetCancelState(bGeändert);
		}

		private void pbEsc_WindowActions(object sender, WindowActionsEventArgs e)
		{
			// Acts only while the button is in its cancel state, and reloads only after the user
			// agrees to discard.
			if (e.ActionType == Sys.SAM_Click && pbEsc.GetCancelState())
			{
				// "abbrechen": zurück zum gespeicherten Aufbau
				e.Handled = true;
				if (ÄnderungenAbfragen(false))
				{
					bGelöscht = false;
					e.Return = Laden(inAuswahl);
				}
			}
		}

		private void pbDrucken_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType != Sys.SAM_Click)
				return;
			e.Handled = true;
			if (nGeladen < 0)
				return;
			// Builds one DataTable column for each stored database column: decimal for number
			// columns (null becomes DBNull), text otherwise. The rows follow the table's order.
			List<KeyValuePair<SalTableColumn, string>> spalten = ZeilenSpalten();
			DataTable dt = new DataTable("Zeilen");
			foreach (KeyValuePair<SalTableColumn, string> s in spalten)
				dt.Columns.Add(s.Value, s.Key.DataType == DataType.Number ? typeof(decimal) : typeof(string));
			foreach (SalNumber z in ZeilenInReihenfolge())
			{
				SetContextRow(z);
				DataRow dr = dt.NewRow();
				foreach (KeyValuePair<SalTableColumn, string> s in spalten)
				{
					if (s.Key.DataType == DataType.Number)
						dr[s.Value] = s.Key.Number.IsNull ? (object)DBNull.Value : s.Key.Number.Value;
					else
						dr[s.Value] = s.Key.Text;
				}
				dt.Rows.Add(dr);
			}
			MrtParams p = new MrtParams();
			p.parent = Sys.hWndMDI;
			p.dataList.Add(dt);
			p.titel = Text;
			p.reportFile = Druckvorlage;
			p.ausgabeArt = 2;
			p.auswahl = isAuswahlName;
			e.Return = Int.MrtReport(p);
		}

		private void Application_Idle(object sender, EventArgs e)
		{
			if (!IsDisposed)
				AnzeigeÄnderungen();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Subscribing with the handle and unsubscribing when it is destroyed keeps the static
			// Idle event from calling a destroyed window.
			Application.Idle += Application_Idle;
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			Application.Idle -= Application_Idle;
			base.OnHandleDestroyed(e);
		}
		#endregion

		/// <summary>
		/// Row numbers in the order FindNextRow visits them.
		/// </summary>
		protected List<SalNumber> ZeilenInReihenfolge()
		{
			List<SalNumber> zeilen = new List<SalNumber>();
			SalNumber nRow = Sys.TBL_MinRow;
			while (FindNextRow(ref nRow, 0, 0))
				zeilen.Add(nRow);
			return zeilen;
		}

		/// <summary>
		/// Puts the layout controls into the inherited toolbar, hooks their handlers and hides
		/// pbÜbernahme and dfsSortierung.
		/// </summary>
		private void InitializeComponent()
		{
			lblAuswahl = new clsGlobalLabel();
			cmbsAuswahl = new clsGlobalCombo();
			dfnAuswahl = new clsGlobalEditNumber();
			dfsBeschreibung = new clsGlobalAnzString();
			pbOk = new clsGlobalPBFlatSpeichern();
			pbDrucken = new clsGlobalPbDrucken();
			ToolBar.SuspendLayout();
			SuspendLayout();
			lblAuswahl.Name = "lblAuswahl";
			lblAuswahl.Text = Basis.Int.NLSTranslate("&Aufbau:");
			lblAuswahl.Location = new Point(4, 14);
			lblAuswahl.Size = new Size(50, 17);
			lblAuswahl.TabIndex = 0;
			cmbsAuswahl.Name = "cmbsAuswahl";
			cmbsAuswahl.Location = new Point(56, 11);
			cmbsAuswahl.Size = new Size(200, 22);
			cmbsAuswahl.TabIndex = 1;
			cmbsAuswahl.WindowActions += cmbsAuswahl_WindowActions;
			dfnAuswahl.Name = "dfnAuswahl";
			dfnAuswahl.Visible = false;
			dfnAuswahl.WindowActions += dfnAuswahl_WindowActions;
			dfsBeschreibung.Name = "dfsBeschreibung";
			dfsBeschreibung.Location = new Point(56, 35);
			dfsBeschreibung.Size = new Size(200, 16);
			pbOk.Name = "pbOk";
			pbOk.Location = new Point(290, 7);
			pbOk.Size = new Size(36, 33);
			pbOk.Init(Basis.Int.NLSTranslate("speichern"), Basis.Int.NLSTranslate("Änderungen übernehmen"));
			pbOk.WindowActions += pbOk_WindowActions;
			pbEsc.WindowActions += pbEsc_WindowActions;
			// die Knöpfe der Basisklasse hinter die des Aufbaus; pbF12 und dfnRowCount setzt die Unterklasse hinter ihre
			pbEsc.Location = new Point(326, 7);
			pbÜbernahme.Visible = false;
			dfsSortierung.Visible = false;
			pbDrucken.Name = "pbDrucken";
			pbDrucken.Size = new Size(80, 25);
			pbDrucken.WindowActions += pbDrucken_WindowActions;
			ToolBar.Controls.Add(lblAuswahl);
			ToolBar.Controls.Add(cmbsAuswahl);
			ToolBar.Controls.Add(dfnAuswahl);
			ToolBar.Controls.Add(dfsBeschreibung);
			ToolBar.Controls.Add(pbOk);
			ToolBar.Controls.Add(pbDrucken);
			ToolBar.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}

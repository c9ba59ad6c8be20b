/*
 * Fills a combo box with the rows of a table named at run time, sorted by c_name, and mirrors the
 * chosen row into inRefID and isBeschreibung. refIDs and beschreibungen run parallel to Items.
 * Übernehmen copies the selection into the public fields; a click, setting Text and SelectRefID
 * all end there, while Füllen first resets the fields and goes through Übernehmen only when it
 * restores an earlier key. Other windows can select a row by key with the PMFi_RefID message.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// Auswahlliste der Zeilen einer Chefinfo-Tabelle (isTabelle mit Schlüssel isRefID, c_name, c_beschreibung), nach Namen
	public class clsCif_cmbAuswahl : Basis.clsGlobalCombo
	{
		public const int PMFi_RefID = 16789;

		/// <summary>
		/// Put after WHERE as given; when Null the query has no WHERE clause.
		/// </summary>
		public SalString isWhere = "";
		public SalString isTabelle = "";
		public SalString isRefID = "";
		public SalNumber inFenster = 0;
		/// <summary>
		/// Key of the chosen row, 0 when there is none.
		/// </summary>
		public SalNumber inRefID = 0;
		public SalString isBeschreibung = "";

		private readonly List<SalNumber> refIDs = new List<SalNumber>();
		private readonly List<SalString> beschreibungen = new List<SalString>();

		private sealed class FüllenLocals
		{
			public SalNumber nRefID = 0;
			public SalString sName = "";
			public SalString sBeschreibung = "";
			public SalNumber nFetch = 0;
		}

		public clsCif_cmbAuswahl()
		{
			WindowActions += clsCif_cmbAuswahl_WindowActions;
		}

		public override string Text
		{
			get { return base.Text; }
			set
			{
				// Selects the row whose name matches exactly; an empty or unknown text clears the
				// selection and the shown text, and the fields follow through Übernehmen.
				int i = string.IsNullOrEmpty(value) ? -1 : FindStringExact(value);
				SelectedIndex = i;
				if (i < 0)
					base.Text = "";
				Übernehmen();
			}
		}

		private void clsCif_cmbAuswahl_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case Sys.SAM_Create:
					e.Handled = true;
					e.Return = Füllen();
					break;
				case Sys.SAM_Click:
					e.Handled = true;
					Übernehmen();
					break;
				case PMFi_RefID:
					e.Handled = true;
					// lParam carries the key; the return value says whether a row with that key
					// was found.
					e.Return = SelectRefID(Sys.lParam);
					break;
			}
		}

		public SalBoolean Füllen()
		{
			// The old key is kept because the lists are cleared; after the query it is selected
			// again.
			SalNumber nAlt = inRefID;
			BeginUpdate();
			Items.Clear();
			refIDs.Clear();
			beschreibungen.Clear();
			EndUpdate();
			// Until a row is selected again, the fields say none.
			inRefID = 0;
			isBeschreibung = "";
			// Without a table name or a key column the list stays empty and the method returns
			// false, as it does on a failed connect.
			if (isTabelle.IsNull || isRefID.IsNull)
				return false;
			FüllenLocals l = new FüllenLocals();
			SalSqlHandle hSql = new SalSqlHandle();
			if (!hSql.Connect())
				return false;
			bool bOk;
			using (new SqlContext(l))
			{
				// Table, key column and filter are joined into the SQL text as given; the INTO
				// names match the fields of l.
				bOk = hSql.PrepareAndExecute(
					"SELECT " + isRefID + ", c_name, c_beschreibung\r\n" +
					"FROM " + isTabelle + "\r\n" +
					(isWhere.IsNull ? "" : "WHERE " + isWhere + "\r\n") +
					"ORDER BY c_name\r\n" +
					"INTO :nRefID, :sName, :sBeschreibung");
				if (bOk)
				{
					BeginUpdate();
					while (hSql.FetchNext(ref l.nFetch))
					{
						Items.Add(l.sName.Value);
						refIDs.Add(l.nRefID);
						beschreibungen.Add(l.sBeschreibung);
					}
					EndUpdate();
				}
			}
			hSql.Disconnect();
			// Example: inRefID 12 before the rebuild; if 12 is still a key that row is selected
			// again, otherwise inRefID stays 0.
			if (nAlt != 0)
				SelectRefID(nAlt);
			return bOk;
		}

		public SalBoolean SelectRefID(SalNumber nRefID)
		{
			// IndexOf gives -1 for an unknown key, which clears the selection, and Übernehmen then
			// sets inRefID to 0.
			int i = refIDs.IndexOf(nRefID);
			SelectedIndex = i;
			Übernehmen();
			return i >= 0;
		}

		private void Übernehmen()
		{
			int i = SelectedIndex;
			// A selection of -1, or one outside the lists, resets both fields to their empty
			// values.
			if (i >= 0 && i < refIDs.Count)
			{
				inRefID = refIDs[i];
				isBeschreibung = beschreibungen[i];
			}
			else
			{
				inRefID = 0;
				isBeschreibung = "";
			}
		}

		// beschriftet wird die Liste vom Hintergrundtext vor ihr in der Tab-Reihenfolge
		private Control Label()
		{
			if (Parent == null)
				return null;
			foreach (Control c in Parent.Controls)
			{
				// Only SalBackgroundText controls count, and the first sibling that matches wins.
				if (c is SalBackgroundText && c.TabIndex == TabIndex - 1)
					return c;
			}
			return null;
		}

		/// <summary>
		/// Each of the three methods returns true whether or not a label is found; without a label
		/// only the list itself changes.
		/// </summary>
		public SalBoolean HideWindowAndLabel()
		{
			Visible = false;
			Control label = Label();
			if (label != null)
				label.Visible = false;
			return true;
		}

		public SalBoolean DisableWindowAndLabel()
		{
			Enabled = false;
			Control label = Label();
			if (label != null)
				label.Enabled = false;
			return true;
		}

		public SalBoolean EnableWindowAndLabel()
		{
			Enabled = true;
			Control label = Label();
			if (label != null)
				label.Enabled = true;
			return true;
		}
	}
}

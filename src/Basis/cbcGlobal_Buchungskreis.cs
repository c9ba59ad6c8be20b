/*
 * A combo box that loads the firm's booking circles from fibu_buchungskreis when it is created,
 * using the ID in Statics.gsFirmRefID. Each circle number goes into kreise in step with Items, so
 * GetSelectedValue can map a SelectedIndex straight to its number. Init sets the circle to
 * preselect and only takes effect if it is called before SAM_Create. The list is shown only if it
 * holds more than one circle, and IsVisible reports that result.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	// Buchungskreise des Mandanten; Kreis 0 (Standard) steht immer darin;
	// hat der Mandant nur ihn, bleiben Liste und Beschriftung verborgen
	public class cbcGlobal_Buchungskreis : clsGlobalCombo, IListValue
	{
		private FI_Buchungskreis art = FI_Buchungskreis.allgemein_alle;
		private SalNumber nVorgabe = 0;
		private bool bSichtbar = true;
		private readonly List<SalNumber> kreise = new List<SalNumber>();

		private sealed class FüllenLocals
		{
			public SalNumber nKreis = 0;
			public SalString sName = "";
			public SalNumber nFetch = 0;
		}

		public cbcGlobal_Buchungskreis()
		{
			WindowActions += cbcGlobal_Buchungskreis_WindowActions;
		}

		public SalBoolean Init(FI_Buchungskreis nArt, SalNumber nPar_Vorgabe)
		{
			art = nArt;
			// A null default counts as circle 0.
			nVorgabe = nPar_Vorgabe.IsNull ? (SalNumber)0 : nPar_Vorgabe;
			return true;
		}

		public SalBoolean IsVisible()
		{
			return bSichtbar;
		}

		public SalNumber GetSelectedValue()
		{
			int i = SelectedIndex;
			// With no selection (-1), or an index past the end of kreise, the result is 0.
			return i >= 0 && i < kreise.Count ? kreise[i] : (SalNumber)0;
		}

		private void cbcGlobal_Buchungskreis_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Create)
			{
				e.Handled = true;
				e.Return = Füllen();
			}
		}

		private SalBoolean Füllen()
		{
			Items.Clear();
			kreise.Clear();
			FüllenLocals l = new FüllenLocals();
			SalSqlHandle hSql = new SalSqlHandle();
			// If the connection fails, the query is skipped, circle 0 is still added, and Füllen
			// returns false.
			bool bOk = hSql.Connect();
			if (bOk)
			{
				using (new SqlContext(l))
				{
					bOk = hSql.PrepareAndExecute(
						"SELECT i_buchungskreis, c_name\r\n" +
						"FROM fibu_buchungskreis\r\n" +
						"WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" +
						"ORDER BY i_buchungskreis\r\n" +
						"INTO :nKreis, :sName");
					while (bOk && hSql.FetchNext(ref l.nFetch))
					{
						kreise.Add(l.nKreis);
						Items.Add(l.nKreis.ToString(0) + " " + l.sName);
					}
				}
				hSql.Disconnect();
			}
			if (!kreise.Contains(0))
			{
				// The entry goes in at position 0 of both lists so they stay aligned.
				kreise.Insert(0, 0);
				Items.Insert(0, "0 " + Int.NLSTranslate("Standard"));
			}
			int i = kreise.IndexOf(nVorgabe);
			// Example: with circles 0, 3 and 7 and a default of 5, IndexOf gives -1, so circle 0
			// at index 0 is selected.
			SelectedIndex = i >= 0 ? i : kreise.IndexOf(0);
			bSichtbar = kreise.Count > 1;
			if (!bSichtbar)
			{
				Visible = false;
				Control label = Label();
				if (label != null)
					label.Visible = false;
			}
			return bOk;
		}

		// die Beschriftung steht in der Tab-Reihenfolge direkt vor der Liste
		private Control Label()
		{
			if (Parent == null)
				return null;
			foreach (Control c in Parent.Controls)
			{
				if (c is SalBackgroundText && c.TabIndex == TabIndex - 1)
					return c;
			}
			return null;
		}
	}
}

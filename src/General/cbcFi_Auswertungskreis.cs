/*
 * Fills a combo box with the evaluation circles of the current firm when it is created, and maps
 * the chosen row back to its number. The list kreise runs parallel to Items: index 0 always holds
 * 0, and the other entries follow from the query in number order. GetSelectedValue therefore reads
 * the number at the selected index, and nVorgabe picks the row that is selected after filling.
 */
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// Auswahlliste der Auswertungskreise des Mandanten (fibu_auswertungskreis); 0 "alle Buchungskreise" ist der ganze Mandant
	public class cbcFi_Auswertungskreis : Basis.clsGlobalCombo, Basis.IListValue
	{
		/// <summary>
		/// Same order and length as Items; kreise[i] is the number shown in row i.
		/// </summary>
		private readonly List<SalNumber> kreise = new List<SalNumber>();

		/// <summary>
		/// A value that is not in the list selects row 0.
		/// </summary>
		public SalNumber nVorgabe = 0;

		private sealed class FüllenLocals
		{
			public SalNumber nKreis = 0;
			public SalString sName = "";
		}

		public cbcFi_Auswertungskreis()
		{
			WindowActions += cbcFi_Auswertungskreis_WindowActions;
		}

		public SalNumber GetSelectedValue()
		{
			int i = SelectedIndex;
			// No selection, or an index past the list, gives 0, the whole firm.
			return i >= 0 && i < kreise.Count ? kreise[i] : (SalNumber)0;
		}

		private void cbcFi_Auswertungskreis_WindowActions(object sender, WindowActionsEventArgs e)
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
			// The row for 0 is added before connecting, so the list holds it even when the
			// connection or the query fails.
			kreise.Add(0);
			Items.Add(Basis.Int.NLSTranslate("alle Buchungskreise"));
			FüllenLocals l = new FüllenLocals();
			SalSqlHandle hSql = new SalSqlHandle();
			bool bOk = hSql.Connect();
			if (bOk)
			{
				using (new SqlContext(l))
				{
					// i_auswertungskreis <> 0 keeps a stored 0 from showing twice next to the
					// fixed first row; the INTO names match the fields of l given to SqlContext.
					bOk = hSql.PrepareAndExecute(
						"SELECT i_auswertungskreis, c_name\r\n" +
						"FROM fibu_auswertungskreis\r\n" +
						"WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + " AND i_auswertungskreis <> 0\r\n" +
						"ORDER BY i_auswertungskreis\r\n" +
						"INTO :nKreis, :sName");
					SalNumber nFetch = 0;
					// bOk keeps the result of the query, so a failed query skips the loop.
					while (bOk && hSql.FetchNext(ref nFetch))
					{
						kreise.Add(l.nKreis);
						Items.Add(l.nKreis.ToString(0) + " " + l.sName);
					}
				}
				hSql.Disconnect();
			}
			// Example: nVorgabe 3 with circles 0, 1 and 3 selects row 2; nVorgabe 7 selects row 0.
			int i = kreise.IndexOf(nVorgabe);
			SelectedIndex = i >= 0 ? i : 0;
			return bOk;
		}
	}
}

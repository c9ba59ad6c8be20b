/*
 * Checks before showing a profit-and-loss statement or balance sheet that a structure was chosen
 * and that fibu_aufbau holds at least one line for it in the current firm. A missing choice or a
 * count of 0 shows a cancel message and returns false. A failed query returns false without a
 * message.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.General
{
	// Prüfung vor der Anzeige einer GuV oder Bilanz: der Aufbau muss Zeilen haben (fibu_aufbau)
	public class fcFi_GuVBilanz
	{
		private sealed class Locals
		{
			public SalNumber nAufbau = 0;
			public SalNumber nAnzahl = 0;
			public SalNumber nFetch = 0;
		}

		public SalBoolean Check(SalNumber nAktion, SalNumber nAuswertungskreis, SalNumber nAufbauID)
		{
			if (nAufbauID.IsNull)
			{
				Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte wählen Sie einen Aufbau."));
				return false;
			}
			Locals l = new Locals { nAufbau = nAufbauID };
			// This uses the shared global find handle, so the check neither connects nor
			// disconnects.
			SalSqlHandle h = Basis.Var.Statics.ghSqlFind;
			using (new SqlContext(l))
			{
				if (!h.PrepareAndExecute("SELECT COUNT(*) FROM fibu_aufbau\r\nWHERE i_firmid = " + (string)Basis.Var.Statics.gsFirmRefID + " AND si_aufbauid = :nAufbau\r\nINTO :nAnzahl")
					|| !h.FetchNext(ref l.nFetch))
				{
					return false;
				}
			}
			if (l.nAnzahl == 0)
			{
				Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Für diesen Aufbau sind keine Zeilen hinterlegt."));
				return false;
			}
			return true;
		}
	}
}

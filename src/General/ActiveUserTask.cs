using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.General
{
	// Hält die Zeile des Programms in fibu_benutzer aktuell (jede Minute dt_aktiv). Der Timer läuft zwischen den
	// Nachrichten: kein Fenster ist mitten in seiner Arbeit, wenn committet wird.
	public sealed class ActiveUserTask
	{
		private const int Intervall = 60000;

		public static readonly ActiveUserTask Instance = new ActiveUserTask();

		private Timer timer;

		private ActiveUserTask()
		{
		}

		public void StartRefreshingFibuBenutzer()
		{
			if (timer != null)
			{
				return;
			}
			timer = new Timer { Interval = Intervall };
			timer.Tick += (s, e) => RefreshFibuBenutzer();
			timer.Start();
		}

		private void StopRefreshingFibuBenutzer()
		{
			if (timer != null)
			{
				timer.Stop();
				timer.Dispose();
				timer = null;
			}
		}

		public SalBoolean RefreshFibuBenutzer()
		{
			SalSqlHandle h = Basis.Var.Statics.ghSqlGlobal;
			if (h == null || !h.IsConnected)
			{
				StopRefreshingFibuBenutzer();
				return false;
			}
			return h.PrepareAndExecute("UPDATE fibu_benutzer SET dt_aktiv = CURRENT_TIMESTAMP WHERE i_sitzung = pg_backend_pid()", x => false)
				&& h.Commit();
		}
	}
}

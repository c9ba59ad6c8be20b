using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Keeps the program's row in the list of active users (fibu_benutzer, entered at sign-in) alive: every minute
	/// it writes the time into dt_aktiv. Timer ticks run between messages, so no window is in the middle of its
	/// work when the change is committed.
	/// </summary>
	public sealed class ActiveUserTask
	{
		private const int Intervall = 60000;

		public static readonly ActiveUserTask Instance = new ActiveUserTask();

		private Timer timer;

		private ActiveUserTask()
		{
		}

		/// <summary>Starts refreshing (once; a second call keeps the running timer).</summary>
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

		/// <summary>Stops refreshing.</summary>
		private void StopRefreshingFibuBenutzer()
		{
			if (timer != null)
			{
				timer.Stop();
				timer.Dispose();
				timer = null;
			}
		}

		/// <summary>Writes the current time into the program's row of fibu_benutzer.</summary>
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

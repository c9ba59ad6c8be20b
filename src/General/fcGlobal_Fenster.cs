/*
 * Tracks a module's single windows by number in three parallel arrays: the open window, its main
 * MDI entry and its caller. Create and Destroy fill and clear the window and caller slots, Open
 * reports 1 or 0, and Show brings an open window to the front. When lParam holds another window
 * handle, Show records it as the caller; when lParam is nonzero but not a window, Show forwards
 * wParam and lParam to the window.
 */
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// Register der Einzelfenster eines Moduls nach Nummer: offenes Fenster, öffnender MDI-Eintrag und Aufrufer
	public class fcGlobal_Fenster
	{
		public SalArray<SalWindowHandle> haWndFenster = new SalArray<SalWindowHandle>();
		public SalArray<SalWindowHandle> haWndMain = new SalArray<SalWindowHandle>();
		public SalArray<SalWindowHandle> haWndAufrufer = new SalArray<SalWindowHandle>();

		public SalBoolean Init(SalNumber n, SalWindowHandle hWndMain)
		{
			// Only the main entry is set; the window and caller slots stay as they are.
			haWndMain[n] = hWndMain;
			return true;
		}

		public SalWindowHandle Main(SalNumber n)
		{
			return haWndMain[n];
		}

		public SalBoolean Create(SalNumber n, SalWindowHandle hWnd)
		{
			return Create(n, hWnd, SalWindowHandle.Null);
		}

		public SalBoolean Create(SalNumber n, SalWindowHandle hWnd, SalWindowHandle hWndAufrufer)
		{
			haWndFenster[n] = hWnd;
			haWndAufrufer[n] = hWndAufrufer;
			return true;
		}

		public SalBoolean Destroy(SalNumber n)
		{
			// The main entry set by Init is kept, so the number can be opened again.
			haWndFenster[n] = SalWindowHandle.Null;
			haWndAufrufer[n] = SalWindowHandle.Null;
			return true;
		}

		public SalNumber Open(SalNumber n)
		{
			return haWndFenster[n].IsNull ? 0 : 1;
		}

		public SalBoolean SetzeAufrufer(SalNumber n, SalWindowHandle hWndAufrufer)
		{
			haWndAufrufer[n] = hWndAufrufer;
			return true;
		}

		public SalBoolean Show(SalNumber n, SalNumber wParam, SalNumber lParam)
		{
			SalWindowHandle hWnd = haWndFenster[n];
			if (hWnd.IsNull)
			{
				return false;
			}
			// lParam is read as a window handle. A handle equal to the shown window is not stored
			// as its own caller.
			SalWindowHandle caller = Sal.NumberToWindowHandle(lParam);
			if (!caller.IsNull && caller != hWnd)
			{
				haWndAufrufer[n] = caller;
			}
			// The handle may belong to a control inside a form, so FindForm climbs to the form
			// that gets restored and activated.
			Form form = hWnd.Window as Form ?? hWnd.Window.FindForm();
			if (form != null)
			{
				if (form.WindowState == FormWindowState.Minimized)
				{
					form.WindowState = FormWindowState.Normal;
				}
				form.Visible = true;
				form.BringToFront();
				form.Activate();
			}
			// With lParam 0, nothing is sent.
			if (caller.IsNull && lParam != 0)
			{
				// keine Fensternummer: das offene Fenster übernimmt, womit es geöffnet werden sollte (z. B. den Drilldown-Text der Zahlungen)
				hWnd.SendMessage(16686, wParam, lParam); // PM_Hallo
			}
			return true;
		}
	}
}

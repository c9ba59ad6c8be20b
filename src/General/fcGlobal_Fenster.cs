using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Register of a module's single-instance windows, by number: the window that is open (Create/Destroy), the
	/// item of the MDI window that opens it (Init/Main) and the window that called it (SetzeAufrufer).
	/// </summary>
	public class fcGlobal_Fenster
	{
		/// <summary>The open window of each number.</summary>
		public SalArray<SalWindowHandle> haWndFenster = new SalArray<SalWindowHandle>();
		/// <summary>The item of the MDI window that opens the window of each number.</summary>
		public SalArray<SalWindowHandle> haWndMain = new SalArray<SalWindowHandle>();
		/// <summary>The window that called the window of each number (gets its choice).</summary>
		public SalArray<SalWindowHandle> haWndAufrufer = new SalArray<SalWindowHandle>();

		/// <summary>Registers the MDI item that opens window n (its SAM_Create).</summary>
		public SalBoolean Init(SalNumber n, SalWindowHandle hWndMain)
		{
			haWndMain[n] = hWndMain;
			return true;
		}

		/// <summary>The MDI item of window n: a message to it opens the window or brings it to the front.</summary>
		public SalWindowHandle Main(SalNumber n)
		{
			return haWndMain[n];
		}

		/// <summary>Registers window n as open (from its creation).</summary>
		public SalBoolean Create(SalNumber n, SalWindowHandle hWnd)
		{
			return Create(n, hWnd, SalWindowHandle.Null);
		}

		/// <summary>Registers window n as open, with the window that called it.</summary>
		public SalBoolean Create(SalNumber n, SalWindowHandle hWnd, SalWindowHandle hWndAufrufer)
		{
			haWndFenster[n] = hWnd;
			haWndAufrufer[n] = hWndAufrufer;
			return true;
		}

		/// <summary>Window n is closed (from its destruction).</summary>
		public SalBoolean Destroy(SalNumber n)
		{
			haWndFenster[n] = SalWindowHandle.Null;
			haWndAufrufer[n] = SalWindowHandle.Null;
			return true;
		}

		/// <summary>Is window n open? (1 or 0)</summary>
		public SalNumber Open(SalNumber n)
		{
			return haWndFenster[n].IsNull ? 0 : 1;
		}

		/// <summary>Sets the window that gets the choice of window n.</summary>
		public SalBoolean SetzeAufrufer(SalNumber n, SalWindowHandle hWndAufrufer)
		{
			haWndAufrufer[n] = hWndAufrufer;
			return true;
		}

		/// <summary>
		/// Brings open window n to the front (restored if it was minimized). lParam, when it is the number of a
		/// window (SalWindowHandleToNumber), becomes the window's caller.
		/// </summary>
		public SalBoolean Show(SalNumber n, SalNumber wParam, SalNumber lParam)
		{
			SalWindowHandle hWnd = haWndFenster[n];
			if (hWnd.IsNull)
			{
				return false;
			}
			SalWindowHandle caller = Sal.NumberToWindowHandle(lParam);
			if (!caller.IsNull && caller != hWnd)
			{
				haWndAufrufer[n] = caller;
			}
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
			if (caller.IsNull && lParam != 0)
			{
				// not a window: the open window takes what it was to be opened with (e.g. the payments' drill-down text)
				hWnd.SendMessage(16686, wParam, lParam); // PM_Hallo
			}
			return true;
		}
	}
}

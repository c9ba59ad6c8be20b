using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// What a ribbon item (or a key) does: the message with its wParam (and lParam) that clsMDIHera sends to the
	/// MDI window when it is clicked. A message of 0 marks an item without a command of its own (a split button:
	/// a click opens its list).
	/// </summary>
	public class ClickEventData
	{
		public ClickEventData(int msg, int wParam)
			: this(msg, wParam, 0)
		{
		}

		public ClickEventData(int msg, int wParam, SalNumber lParam)
		{
			Msg = msg;
			WParam = wParam;
			LParam = lParam;
		}

		public int Msg { get; }

		public int WParam { get; }

		public SalNumber LParam { get; }
	}
}

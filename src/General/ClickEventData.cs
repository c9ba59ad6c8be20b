using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// was ein Ribbon-Eintrag (oder eine Taste) an das MDI-Fenster sendet; Msg 0: ein Eintrag ohne eigenen
	// Befehl (Split-Button, ein Klick öffnet seine Liste)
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

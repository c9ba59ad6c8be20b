/*
 * Maps five function keys to the message and action each sends, and finds an entry again either
 * from its key or from its action number.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelsaria.PelsaLin.General.Shortcuts
{
	// Funktionstasten des Chefinfo-MDI-Fensters: jede sendet ihre PM_F-Nachricht mit der Aktion, die deren Handler erwartet
	public class ChefinfoShortcuts
	{
		public const int PM_F5 = 16694;
		public const int PM_F6 = 16695;
		public const int PM_F7 = 16696;
		public const int PM_F10 = 16699;
		public const int PM_F11 = 16700;

		private readonly Dictionary<Keys, ClickEventData> keys = new Dictionary<Keys, ClickEventData>
		{
			{ Keys.F5, new ClickEventData(PM_F5, 35) },		// Kostenarten
			{ Keys.F6, new ClickEventData(PM_F6, 36) },		// Kostenstellen
			{ Keys.F7, new ClickEventData(PM_F7, 412) },	// Sachkonten
			{ Keys.F10, new ClickEventData(PM_F10, 0) },	// Zeitraum
			{ Keys.F11, new ClickEventData(PM_F11, 37) },	// Kostenträger
		};

		public ClickEventData ForKey(Keys key)
		{
			ClickEventData data;
			// A key without an entry, such as F8, gives null.
			return keys.TryGetValue(key, out data) ? data : null;
		}

		public ClickEventData ForAction(int action)
		{
			foreach (ClickEventData data in keys.Values)
			{
				// Action 0 never matches, so F10, whose action is 0, can be found only by key, and
				// ForAction(0) always gives null.
				if (data.WParam == action && action != 0)
				{
					return data;
				}
			}
			return null;
		}
	}
}

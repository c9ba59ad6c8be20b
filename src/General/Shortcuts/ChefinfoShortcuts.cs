using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelsaria.PelsaLin.General.Shortcuts
{
	/// <summary>
	/// The function keys of the Chefinfo MDI window: each key sends its PM_F message to the MDI window with the
	/// action number the message's handler expects (F7 checks the right of action 412). The MDI's PM_Populate hands
	/// an action without a case of its own (35, 36) to the key that carries it.
	/// </summary>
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

		/// <summary>The command of a key, null if the key has none.</summary>
		public ClickEventData ForKey(Keys key)
		{
			ClickEventData data;
			return keys.TryGetValue(key, out data) ? data : null;
		}

		/// <summary>The key command that carries an action number, null if none does.</summary>
		public ClickEventData ForAction(int action)
		{
			foreach (ClickEventData data in keys.Values)
			{
				if (data.WParam == action && action != 0)
				{
					return data;
				}
			}
			return null;
		}
	}
}

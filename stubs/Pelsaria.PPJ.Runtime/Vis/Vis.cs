// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: the Vis function library and its visual settings,
// written from the callers in src/.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Vis {
	public static partial class Vis {
		/// <summary>VisWinIsWindow: does the handle refer to a living window?</summary>
		public static SalBoolean WinIsWindow(SalWindowHandle h) => !h.IsNull;

		/// <summary>VisListFindString: index of the first entry (after start) equal to the text, -1 if none.</summary>
		public static SalNumber ListFindString(SalWindowHandle h, SalNumber start, SalString text) {
			ListControl list = h.Window as ListControl;
			System.Collections.IList items = list is ComboBox cb ? (System.Collections.IList)cb.Items : list is ListBox lb ? lb.Items : null;
			if (items == null) {
				return -1;
			}
			for (int i = Math.Max(0, (int)start + 1); i < items.Count; i++) {
				if (string.Equals(items[i]?.ToString(), (string)text, StringComparison.OrdinalIgnoreCase)) {
					return i;
				}
			}
			return -1;
		}
	}

	/// <summary>A colour as the designer code writes it: RGB, or negative values for a system colour.</summary>
	public struct VisualColor {
		public VisualColor(int r, int g, int b) {
			R = r;
			G = g;
			B = b;
		}
		public int R { get; }
		public int G { get; }
		public int B { get; }
		public static implicit operator Color(VisualColor c) => c.R < 0 ? SystemColors.Window : Color.FromArgb(c.R & 0xFF, c.G & 0xFF, c.B & 0xFF);
	}

	/// <summary>The screen resolution a window was designed for.</summary>
	public struct VisualResolution {
		public VisualResolution(int width, int height) {
			Width = width;
			Height = height;
		}
		public int Width { get; }
		public int Height { get; }
	}

	public enum VisualAppearance {
		Default,
		Flat,
	}

	public enum VisualQuickNavTrigger {
		TriggerWhenSelected,
		TriggerWhenClicked,
	}
}

using System.Globalization;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>A number shown as text on the window's background (read only), in its Format (e.g. "P" = percent).</summary>
	public class clsGlobalTransparentText : SalBackgroundText
	{
		private SalNumber number = SalNumber.Null;

		public clsGlobalTransparentText()
		{
			AutoSize = false;
			BackColor = System.Drawing.Color.Transparent;
		}

		/// <summary>Display format of the number (.NET format string); empty shows the plain number.</summary>
		public string Format { get; set; } = "";

		public SalNumber Number
		{
			get { return number; }
			set
			{
				number = value;
				Text = value.IsNull ? "" : (Format.Length > 0 ? value.Value.ToString(Format, CultureInfo.CurrentCulture) : value.ToString());
			}
		}

		/// <summary>Empties the text.</summary>
		public SalBoolean Clear()
		{
			Number = SalNumber.Null;
			return true;
		}
	}
}

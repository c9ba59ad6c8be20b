/*
 * Shows a number as transparent, fixed-size text: setting Number rewrites Text, using Format under
 * the current culture when Format is not empty, or empty text for Null, so Clear blanks it.
 */
using System.Globalization;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalTransparentText : SalBackgroundText
	{
		private SalNumber number = SalNumber.Null;

		public clsGlobalTransparentText()
		{
			AutoSize = false;
			BackColor = System.Drawing.Color.Transparent;
		}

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

		public SalBoolean Clear()
		{
			Number = SalNumber.Null;
			return true;
		}
	}
}

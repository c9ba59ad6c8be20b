/*
 * A read-only number display that Tab skips. It keeps its value in a field and rewrites Text on
 * every set, so the shown text always matches Number. The conversions and operators let the
 * control stand in for a SalNumber in expressions.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalAnzNumber : SalDataField
	{
		private SalNumber number = SalNumber.Null;

		public clsGlobalAnzNumber()
		{
			DataType = DataType.Number;
			ReadOnly = true;
			TabStop = false;
			BorderStyle = BorderStyle.None;
			BackColor = SystemColors.Control;
		}

		public new SalNumber Number
		{
			get { return number; }
			set
			{
				number = value;
				// Null shows as empty. An empty Format uses SalNumber's own text. Otherwise the
				// .NET format applies in the current culture: Format "0.00" shows 3.5 as 3.50,
				// with that culture's decimal sign.
				Text = value.IsNull ? "" : (Format.Length > 0 ? value.Value.ToString(Format, CultureInfo.CurrentCulture) : value.ToString());
			}
		}

		public new SalBoolean Clear()
		{
			// Clear goes through the setter, so the text is emptied as well.
			Number = SalNumber.Null;
			return true;
		}

		public static implicit operator SalNumber(clsGlobalAnzNumber df)
		{
			return ReferenceEquals(df, null) ? SalNumber.Null : df.Number;
		}

		// Rechnen und Vergleichen: die Operatoren von SalNumber greifen über die Umwandlung nicht
		public static SalNumber operator +(clsGlobalAnzNumber df, SalNumber n) => (SalNumber)df + n;
		public static bool operator <(clsGlobalAnzNumber df, SalNumber n) => (SalNumber)df < n;
		public static bool operator >(clsGlobalAnzNumber df, SalNumber n) => (SalNumber)df > n;

		public static implicit operator SalBoolean(clsGlobalAnzNumber df)
		{
			// A null control converts to false; otherwise the number's own conversion to bool
			// decides.
			return !ReferenceEquals(df, null) && (bool)df.Number;
		}
	}
}

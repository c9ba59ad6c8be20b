/*
 * Partial part of a table class derived from clsCif_tblContextBetrag that declares the report
 * column names and handles disposal. Disposing releases the designer components, clears the
 * App.Statics.tblPlanzahl slot if it holds this instance, then calls the base Dispose.
 */
using System.Windows.Forms;

using Pelsaria.PelsaLin.General;
using Basics = Pelsaria.PelsaLin.Basis;

using Pelsaria.PelsaLin.Basis.Attributes;

namespace Pelsaria.PelsaLin.Chefinfo
{
	public partial class tblPlanzahl : clsCif_tblContextBetrag
	{
		/// <summary>
		/// Each member carries its report column name through ReportColumnName: three text columns,
		/// twelve value columns and a row total.
		/// </summary>
		private enum MRTPlanzahlen
		{
			[ReportColumnName("Kontonummer")]
			Kontonummer,
			[ReportColumnName("Bezeichnung")]
			Bezeichnung,
			[ReportColumnName("Art")]
			Art,
			[ReportColumnName("Wert01")]
			Wert01,
			[ReportColumnName("Wert02")]
			Wert02,
			[ReportColumnName("Wert03")]
			Wert03,
			[ReportColumnName("Wert04")]
			Wert04,
			[ReportColumnName("Wert05")]
			Wert05,
			[ReportColumnName("Wert06")]
			Wert06,
			[ReportColumnName("Wert07")]
			Wert07,
			[ReportColumnName("Wert08")]
			Wert08,
			[ReportColumnName("Wert09")]
			Wert09,
			[ReportColumnName("Wert10")]
			Wert10,
			[ReportColumnName("Wert11")]
			Wert11,
			[ReportColumnName("Wert12")]
			Wert12,
			[ReportColumnName("Zeilensumme")]
			Zeilensumme
		}

		#region Ressourcen der Klasse
		/// <summary>
		/// Alle verwendeten Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			// components may be null. Managed components are released only when disposing is true.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// aus den Statics entfernen
			if (App.Statics.tblPlanzahl == this)
				App.Statics.tblPlanzahl = null;

			// The static slot was cleared only if it still referenced this instance, so a
			// different registered instance stays in place.
			base.Dispose(disposing);
		}
		#endregion
	}
}

/*
 * Builds the table window of a Chefinfo evaluation. It has fixed columns for type, level, account,
 * key and text, a bold subtitle strip at the top, and a caption made from module and title.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.Chefinfo
{
	// Tabellenfenster einer Chefinfo-Auswertung (BWA, Liquidität): fünf feste Spalten, der Report fügt je Periode eine an
	public class tblCif_BWA : SalFormTableWindow
	{
		/// <summary>
		/// Caller window handed in at construction.
		/// </summary>
		public SalWindowHandle hWndAufrufer = SalWindowHandle.Null;

		public Basis.clsColSpr cnArt;
		public Basis.clsColSpr cnEbene;
		public Basis.clsColSpr cnKonto;
		public Basis.clsColSpr csKennung;
		public Basis.clsColSpr csText;
		public Basis.clsGlobalLabel lblTitel;

		public tblCif_BWA(SalWindowHandle pAufrufer, SalString sTitel, SalString sModul, SalString sUntertitel)
		{
			hWndAufrufer = pAufrufer;
			// The four classification columns are created hidden; only the text column is shown,
			// and only its title is translated here.
			cnArt = Spalte("cnArt", "Art", DataType.Number, 40, false);
			cnEbene = Spalte("cnEbene", "Ebene", DataType.Number, 40, false);
			cnKonto = Spalte("cnKonto", "Konto", DataType.Number, 60, false);
			csKennung = Spalte("csKennung", "Kennung", DataType.String, 60, false);
			csText = Spalte("csText", Basis.Int.NLSTranslate("Bezeichnung"), DataType.String, 220, true);
			Controls.Add(cnArt);
			Controls.Add(cnEbene);
			Controls.Add(cnKonto);
			Controls.Add(csKennung);
			Controls.Add(csText);
			// The subtitle label is docked on top and uses a bold copy of the window font.
			lblTitel = new Basis.clsGlobalLabel { Name = "lblTitel", Dock = DockStyle.Top, Height = 24, Text = sUntertitel, Font = new Font(Font, FontStyle.Bold), Padding = new Padding(6, 4, 6, 0) };
			Controls.Add(lblTitel);
			Name = "tblCif_BWA";
			// Without a module the caption is the title alone; otherwise it is module and title
			// joined by a dash.
			Text = sModul.IsNull ? (string)sTitel : sModul + " - " + sTitel;
			Size = new Size(900, 500);
		}

		/// <summary>
		/// Builds one column from the given values; the title is used exactly as passed.
		/// </summary>
		private static Basis.clsColSpr Spalte(string name, string titel, DataType typ, int breite, bool sichtbar)
		{
			Basis.clsColSpr c = new Basis.clsColSpr { Name = name, Title = titel, DataType = typ, Width = breite, Visible = sichtbar };
			return c;
		}

		/// <summary>
		/// Creates the window and shows it as owned by the given control.
		/// </summary>
		public static tblCif_BWA CreateWindow(Control owner, SalWindowHandle pAufrufer, SalString sTitel, SalString sModul, SalString sUntertitel)
		{
			tblCif_BWA w = new tblCif_BWA(pAufrufer, sTitel, sModul, sUntertitel);
			w.Show(owner);
			return w;
		}
	}
}

/*
 * Offers the output kinds of a report in a combo box: screen, printer, archive and, unless hidden,
 * table. arten runs parallel to Items, so a row index maps to an AUSGABE_ value. The list is built
 * on SAM_Create and rebuilt whenever SetTabelleHidden is called afterwards, and a rebuild keeps
 * the chosen kind if it is still offered.
 */
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// Auswahlliste der Ausgabearten eines Reports; "Tabelle" nur für Reports mit Tabellenfenster (SetTabelleHidden)
	public class cbcGlobal_Ausgabe : Basis.clsGlobalCombo, Basis.IListValue
	{
		/// <summary>
		/// Single bits: 1, 2, 4, 8.
		/// </summary>
		public const int AUSGABE_Drucker = 1;
		public const int AUSGABE_Bildschirm = 2;
		public const int AUSGABE_Tabelle = 4;
		public const int AUSGABE_Archiv = 8;

		private readonly List<int> arten = new List<int>();
		private bool ohneTabelle;

		public cbcGlobal_Ausgabe()
		{
			WindowActions += cbcGlobal_Ausgabe_WindowActions;
		}

		public SalBoolean SetTabelleHidden(SalNumber bHidden)
		{
			ohneTabelle = bHidden;
			// arten is empty until the first Füllen, so before creation the flag is only stored,
			// and the list built on SAM_Create reads it.
			if (arten.Count > 0)
				Füllen();
			return true;
		}

		public SalNumber GetSelectedValue()
		{
			int i = SelectedIndex;
			// Without a valid row the answer is Bildschirm, the first entry.
			return i >= 0 && i < arten.Count ? arten[i] : AUSGABE_Bildschirm;
		}

		public SalBoolean SetSelectedValue(SalNumber nArt)
		{
			int i = arten.IndexOf((int)nArt);
			if (i < 0)
				return false;
			SelectedIndex = i;
			return true;
		}

		public SalBoolean IsArchiv()
		{
			return GetSelectedValue() == AUSGABE_Archiv;
		}

		private void cbcGlobal_Ausgabe_WindowActions(object sender, WindowActionsEventArgs e)
		{
			if (e.ActionType == Sys.SAM_Create)
			{
				e.Handled = true;
				Füllen();
			}
		}

		private void Füllen()
		{
			// Example: with Tabelle chosen, SetTabelleHidden(1) rebuilds without 4,
			// SetSelectedValue(4) fails and row 0, Bildschirm, is selected.
			SalNumber gewählt = arten.Count > 0 ? GetSelectedValue() : (SalNumber)AUSGABE_Bildschirm;
			Items.Clear();
			arten.Clear();
			Hinzu(AUSGABE_Bildschirm, "Bildschirm");
			Hinzu(AUSGABE_Drucker, "Drucker");
			Hinzu(AUSGABE_Archiv, "Archiv");
			if (!ohneTabelle)
				Hinzu(AUSGABE_Tabelle, "Tabelle");
			if (!SetSelectedValue(gewählt))
				SelectedIndex = 0;
		}

		private void Hinzu(int art, string text)
		{
			arten.Add(art);
			Items.Add(Basis.Int.NLSTranslate(text));
		}
	}
}

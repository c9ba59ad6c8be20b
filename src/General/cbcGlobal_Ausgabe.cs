using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Drop-down list of a report's output kinds: 2 Bildschirm (preview), 1 Drucker, 8 Archiv, 4 Tabelle (a table window,
	/// for reports that have one; SetTabelleHidden leaves it out). Its class SAM_Create fills it.
	/// </summary>
	public class cbcGlobal_Ausgabe : Basis.clsGlobalCombo, Basis.IListValue
	{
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

		/// <summary>TRUE leaves "Tabelle" out of the list (before SAM_Create).</summary>
		public SalBoolean SetTabelleHidden(SalNumber bHidden)
		{
			ohneTabelle = bHidden;
			if (arten.Count > 0)
				Füllen();
			return true;
		}

		/// <summary>The chosen output kind (Bildschirm when none is chosen).</summary>
		public SalNumber GetSelectedValue()
		{
			int i = SelectedIndex;
			return i >= 0 && i < arten.Count ? arten[i] : AUSGABE_Bildschirm;
		}

		/// <summary>Chooses output kind <paramref name="nArt"/>; FALSE when the list does not offer it.</summary>
		public SalBoolean SetSelectedValue(SalNumber nArt)
		{
			int i = arten.IndexOf((int)nArt);
			if (i < 0)
				return false;
			SelectedIndex = i;
			return true;
		}

		/// <summary>The report goes to the archive.</summary>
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

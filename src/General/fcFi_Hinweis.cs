using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// The FiBu's "please wait" notice during long runs (General Var.Statics.FiHinweis), shown in the Basis notice window
	/// (Basis gGlobalHinweis): Oben opens it with what is done, Text names the subject, Unten gives a hint, Ende closes it.
	/// </summary>
	public class fcFi_Hinweis
	{
		/// <summary>Opens the notice over the MDI window with <paramref name="sText"/> as its first line.</summary>
		public SalBoolean Oben(SalString sText)
		{
			Basis.Var.Statics.gGlobalHinweis.Anzeigen(Sys.hWndMDI);
			return Basis.Var.Statics.gGlobalHinweis.SetText(sText, 0);
		}

		/// <summary>The subject being worked on (second line).</summary>
		public SalBoolean Text(SalString sText)
		{
			return Basis.Var.Statics.gGlobalHinweis.SetText(sText, 1);
		}

		/// <summary>A hint (third line).</summary>
		public SalBoolean Unten(SalString sText)
		{
			return Basis.Var.Statics.gGlobalHinweis.SetText(sText, 2);
		}

		/// <summary>Closes the notice.</summary>
		public SalBoolean Ende()
		{
			return Basis.Var.Statics.gGlobalHinweis.Schliessen();
		}
	}
}

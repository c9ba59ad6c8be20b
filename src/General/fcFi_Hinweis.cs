using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// "Bitte warten"-Hinweis der FiBu im Hinweisfenster von Basis (gGlobalHinweis): Oben, Text und Unten sind seine Zeilen
	public class fcFi_Hinweis
	{
		public SalBoolean Oben(SalString sText)
		{
			Basis.Var.Statics.gGlobalHinweis.Anzeigen(Sys.hWndMDI);
			return Basis.Var.Statics.gGlobalHinweis.SetText(sText, 0);
		}

		public SalBoolean Text(SalString sText)
		{
			return Basis.Var.Statics.gGlobalHinweis.SetText(sText, 1);
		}

		public SalBoolean Unten(SalString sText)
		{
			return Basis.Var.Statics.gGlobalHinweis.SetText(sText, 2);
		}

		public SalBoolean Ende()
		{
			return Basis.Var.Statics.gGlobalHinweis.Schliessen();
		}
	}
}

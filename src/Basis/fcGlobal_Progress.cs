using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Progress of a long run (Var.Statics.g_Progress), shown in the hint window gGlobalHinweis while it is open.</summary>
	public class fcGlobal_Progress
	{
		/// <summary>Sets the progress in percent (0..100).</summary>
		public SalBoolean SetProgress(SalNumber nProzent)
		{
			if (nProzent.IsNull)
				return false;
			Var.Statics.gGlobalHinweis.SetFortschritt((int)nProzent);
			return true;
		}
	}
}

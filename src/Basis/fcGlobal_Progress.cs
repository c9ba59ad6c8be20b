/*
 * Passes a percentage to the global progress window. Null is refused with FALSE; other values are
 * clamped there to 0–100.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	public class fcGlobal_Progress
	{
		public SalBoolean SetProgress(SalNumber nProzent)
		{
			if (nProzent.IsNull)
				return false;
			Var.Statics.gGlobalHinweis.SetFortschritt((int)nProzent);
			return true;
		}
	}
}

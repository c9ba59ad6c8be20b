/*
 * Holds one liquidity report row: its kind, level, account and label, plus amount strings stored
 * by column index.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PelsaLin.Basis;
namespace Pelsaria.PelsaLin.Chefinfo {
	public class fcFi_LiquiReportDaten : SalFunctionalClass {
		public void SetBetrag(SalNumber index, SalString betrag) {
			i_asBetrag[(int)index] = betrag;
		}
		public SalString GetBetrag(SalNumber index) {
			return i_asBetrag[(int)index];
		}
		public SalNumber GetMaxSpalten() {
			// Gives the upper bound of dimension 1 of the amount array, not a count.
			return i_asBetrag.GetUpperBound(1);
		}
		public SalNumber i_nArt = 0;

		public SalNumber i_nEbene = 0;

		public SalNumber i_nKonto = 0;

		public SalString i_sBezeichnung = "";

		public SalArray<SalString> i_asBetrag = new SalArray<SalString>();
	}
}

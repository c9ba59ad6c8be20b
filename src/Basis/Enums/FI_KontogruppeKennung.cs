namespace Pelsaria.PelsaLin.Basis.Enums
{
	/// <summary>Kinds of groupings (fibu_gruppierung.si_kennung): groups of a balance layout, account groups, cost type groups.</summary>
	public enum FI_KontogruppeKennung
	{
		/// <summary>Groups of balance sheet / profit and loss layouts.</summary>
		Bilanz = 1,
		/// <summary>Account groups (Kontogruppen); groups from this number on belong to the accounts.</summary>
		eKG = 8,
		/// <summary>Account groups of the Sachkonten (= eKG).</summary>
		Sachkonten = 8,
		/// <summary>Cost type groups (Kostenartgruppen) of the cost accounting.</summary>
		KLR = 9,
	}
}

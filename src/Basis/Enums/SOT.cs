namespace Pelsaria.PelsaLin.Basis.Enums
{
	/// <summary>Numbers of the program options read with GlobalOption.GetNumber.</summary>
	public enum SOT
	{
		/// <summary>Colour that marks the fields of the designer (0 = none).</summary>
		GlobalDesigner = 24,
		/// <summary>Show the internal numbers (reference ids) in lists.</summary>
		NummernAnzeigen = 69,
	}
}

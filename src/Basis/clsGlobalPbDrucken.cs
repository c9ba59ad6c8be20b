namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>The Print button of a window; the window handles its click.</summary>
	public class clsGlobalPbDrucken : clsGlobalPushbutton
	{
		public clsGlobalPbDrucken()
		{
			Text = Int.NLSTranslate("&Drucken...");
		}
	}
}

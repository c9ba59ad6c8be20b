/*
 * Plain pushbutton whose only setup is the translated caption "&Drucken...".
 */
namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalPbDrucken : clsGlobalPushbutton
	{
		public clsGlobalPbDrucken()
		{
			Text = Int.NLSTranslate("&Drucken...");
		}
	}
}

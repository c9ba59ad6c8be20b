namespace Pelsaria.PelsaLin.Chefinfo
{
	// die Nachrichten, die sich die Basis-Fenster nach SAM_Create und bei SAM_Destroy senden
	public static class UMSG
	{
		public const int Create = 16393;
		public const int Destroy = 16394;
	}
}

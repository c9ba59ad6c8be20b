namespace Pelsaria.PelsaLin.Basis
{
	// Wochentage, wie SalDateTime.Weekday() sie zählt (0 Samstag, 1 Sonntag, ...)
	public enum GL_WeekDay
	{
		/// <summary>
		/// SetRSHeader and SetDatenZeile step dates until Weekday() reaches Sonntag (week end) or
		/// Montag (week start).
		/// </summary>
		Sonntag = 1,
		Montag = 2,
	}
}

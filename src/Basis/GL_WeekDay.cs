namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Weekdays as SalDateTime.Weekday() counts them (0 Saturday, 1 Sunday, ... 6 Friday).</summary>
	public enum GL_WeekDay
	{
		Samstag = 0,
		Sonntag = 1,
		Montag = 2,
		Dienstag = 3,
		Mittwoch = 4,
		Donnerstag = 5,
		Freitag = 6,
	}
}

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>Weekdays as SalDateTime.Weekday() counts them (0 Saturday, 1 Sunday, ... 6 Friday).</summary>
	public enum GL_WeekDay
	{
		Sonntag = 1,
		Montag = 2,
	}
}

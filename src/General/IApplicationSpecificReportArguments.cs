namespace Pelsaria.PelsaLin.General
{
	// Argumente, die ein Modul der Auswahl eines Reports hinzufügt (Chefinfo hat keine)
	public interface IApplicationSpecificReportArguments
	{
	}
}

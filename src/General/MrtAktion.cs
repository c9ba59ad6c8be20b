namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// An action of a report component: clicking component <see cref="Komponente"/> (e.g. "dName", the column Name) sends
	/// the MDI window PM_RSNotify with the action number and the value, <see cref="Aktion"/> being "number,value" where
	/// {Table.Column} in the value stands for that column of the row clicked (or of the table's first row).
	/// </summary>
	public class MrtAktion
	{
		public string Komponente;
		public string Aktion;
		public string Hinweis;

		public MrtAktion(string komponente, string aktion, string hinweis)
		{
			Komponente = komponente;
			Aktion = aktion;
			Hinweis = hinweis;
		}
	}
}

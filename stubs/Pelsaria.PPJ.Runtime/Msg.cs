// Ersatz für Pelsaria.PPJ.Runtime: die Meldungsnamen Msg.X, die der Code nennt, aber nie festlegt; jede hat den Wert,
// bei dem sich die Wege des Codes treffen.
namespace Pelsaria.PPJ.Runtime {
	public static class Msg {
		// "Liste aktualisieren": das MDI schickt es seinen verborgenen Feldern; die öffnen auf SAM_Click ihr Fenster
		public const int CD_UPDATE_LISTE = Sys.SAM_Click;
		// mdiMain gibt PM_Populate für Aktionen ohne eigenen Fall so an seine Basisklasse weiter
		public const int PM_VERLASSEN = 16585;
	}
}

// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: the message names the converted code writes as Msg.X.
namespace Pelsaria.PPJ.Runtime {
	/// <summary>
	/// Message numbers the converted code names through Msg but never defines. Each has the value that makes the
	/// code's own paths meet (DESIGN.md).
	/// </summary>
	public static class Msg {
		/// <summary>"Liste aktualisieren": what the MDI sends to its hidden fields to open their window; they act on SAM_Click.</summary>
		public const int CD_UPDATE_LISTE = Sys.SAM_Click;
		/// <summary>What mdiMain's PM_Populate hands to its base class for the actions it has no case for: PM_Populate itself.</summary>
		public const int PM_VERLASSEN = 16585;
	}
}

/*
 * Disposes the MDI main window: owned components are released only on an explicit dispose, and the
 * application-wide mdiMain reference is cleared before the base class finishes. A nested class
 * holds locals for menu-text lookup.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;

/// <summary>
/// MDI_MAIN - MDI-Klasse
/// </summary>
namespace Pelsaria.PelsaLin.Chefinfo
{
	public partial class mdiMain : clsMDIHera
	{
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
					components.Dispose();
			}

			// The check keeps a newer instance registered in App.Statics from being cleared.
			if ( App.Statics.mdiMain == this )
				App.Statics.mdiMain = null;

			base.Dispose( disposing );
		}

#region Local Variable Classes
		private class SqlLocals
		{
			public class MDIGetMenuTextLocals
			{
				public SalNumber nParam = 0;
				public SalNumber nReport = 0;
				public SalString sReport = "";
			}
		}
#endregion Local Variable Classes
	}
}

using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>The Save button of a window.</summary>
	public class clsGlobalPbSpeichern : clsGlobalPushbutton
	{
		public clsGlobalPbSpeichern()
		{
			Text = Int.NLSTranslate("&Speichern");
		}

		/// <summary>Makes the button the window's default button (Enter clicks it).</summary>
		public SalBoolean SetDefaultButton()
		{
			Form form = FindForm();
			if (form == null)
			{
				return false;
			}
			form.AcceptButton = this;
			return true;
		}
	}
}

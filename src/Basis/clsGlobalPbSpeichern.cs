/*
 * Save button with the translated caption "&Speichern". SetDefaultButton makes it the form's
 * AcceptButton, so Enter clicks it; it returns false while the button is on no form.
 */
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	public class clsGlobalPbSpeichern : clsGlobalPushbutton
	{
		public clsGlobalPbSpeichern()
		{
			Text = Int.NLSTranslate("&Speichern");
		}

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

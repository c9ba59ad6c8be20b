using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// Hidden report field of the MDI window for a FiBu report: a click (SAM_Click, also the MDI's CD_UPDATE_LISTE) runs
	/// the report, which the subclass does; it keeps the dialog's answers (RSZeitAus) and the report's header (RSFibu).
	/// </summary>
	public class clsFi_dfRSFibu : SalDataField
	{
		public fcFi_RSZeitAus RSZeitAus = new fcFi_RSZeitAus();
		public fcFi_RSFibuDaten RSFibu = new fcFi_RSFibuDaten();
		public fcFi_RSReport _fcFi_RSReport;

		public clsFi_dfRSFibu()
		{
			_fcFi_RSReport = new fcFi_RSReport(this);
			Visible = false;
			TabStop = false;
		}
	}
}

using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;

namespace Pelsaria.PelsaLin.General
{
	// verstecktes Reportfeld des MDI-Fensters für einen FiBu-Report; den Report führt die Unterklasse aus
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

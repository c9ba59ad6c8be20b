using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// MDI-Fenster, das sein Menü der eigenen Reports selbst liest (clsMDIHera.RefreshEigeneReports)
	public interface IMDIMenuText
	{
		SalNumber MDIGetMenuText();
	}
}

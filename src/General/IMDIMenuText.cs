using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// An MDI window that reads its menu of user-defined reports (Basis gnaMenuReport/gsaMenuText) itself;
	/// clsMDIHera.RefreshEigeneReports lets it do so before filling the list.
	/// </summary>
	public interface IMDIMenuText
	{
		SalNumber MDIGetMenuText();
	}
}

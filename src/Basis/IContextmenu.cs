namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>A window that tells the application's context menu which clipboard actions it allows.</summary>
	public interface IContextmenu
	{
		bool CutEnabled { get; }
		bool CopyEnabled { get; }
		bool PasteEnabled { get; }
	}
}

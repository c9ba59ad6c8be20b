/*
 * Interface through which an object reports, in three read-only flags, whether cut, copy and paste
 * are available.
 */
namespace Pelsaria.PelsaLin.Basis
{
	public interface IContextmenu
	{
		bool CutEnabled { get; }
		bool CopyEnabled { get; }
		bool PasteEnabled { get; }
	}
}

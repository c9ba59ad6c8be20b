// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL file dialogs (SalDlgOpenFile), written from its callers.
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime {
	public static partial class Sal {
		/// <summary>
		/// SalDlgOpenFile: lets the user choose an existing file. <paramref name="filters"/> holds pairs of description
		/// and pattern, <paramref name="filterCount"/> the number of array elements used. On entry
		/// <paramref name="path"/> may name the start directory (or a file in it); on OK <paramref name="file"/> receives
		/// the file name, <paramref name="path"/> the full path and <paramref name="filterIndex"/> the chosen filter (1 = first).
		/// </summary>
		public static SalBoolean DlgOpenFile(SalWindowHandle owner, SalString title, SalArray<SalString> filters, SalNumber filterCount,
			ref SalNumber filterIndex, ref SalString file, ref SalString path) {
			using (OpenFileDialog dlg = new OpenFileDialog()) {
				dlg.Title = title;
				dlg.CheckFileExists = true;
				StringBuilder filter = new StringBuilder();
				for (int i = 0; i + 1 < (int)filterCount; i += 2) {
					if (filter.Length > 0) {
						filter.Append('|');
					}
					filter.Append(filters[i].Value).Append('|').Append(filters[i + 1].Value);
				}
				dlg.Filter = filter.ToString();
				if (!filterIndex.IsNull && filterIndex >= 1) {
					dlg.FilterIndex = (int)filterIndex;
				}
				string start = path.Value;
				if (start.Length > 0) {
					if (Directory.Exists(start)) {
						dlg.InitialDirectory = start;
					} else if (Directory.Exists(Path.GetDirectoryName(start) ?? "")) {
						dlg.InitialDirectory = Path.GetDirectoryName(start);
						dlg.FileName = Path.GetFileName(start);
					}
				}
				Form ownerForm = owner.Window?.FindForm();
				DialogResult r = ownerForm != null ? dlg.ShowDialog(ownerForm) : dlg.ShowDialog();
				if (r != DialogResult.OK) {
					return false;
				}
				path = dlg.FileName;
				file = Path.GetFileName(dlg.FileName);
				filterIndex = dlg.FilterIndex;
				return true;
			}
		}
	}
}

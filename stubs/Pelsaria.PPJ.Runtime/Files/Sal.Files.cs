// Ersatz für Pelsaria.PPJ.Runtime: der SAL-Dateidialog SalDlgOpenFile.
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime {
	public static partial class Sal {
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

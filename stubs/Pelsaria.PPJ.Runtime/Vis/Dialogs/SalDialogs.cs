// Ersatz für Pelsaria.PPJ.Runtime: ihre Standarddialoge für SQL-Fehler und unbehandelte Ausnahmen.
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PPJ.Runtime.Vis.Dialogs {
	public static class dlgSqlError {
		public static SalNumber ModalDialog(SalWindowHandle owner, SalSqlHandle hSql, SalNumber errorNumber, SalNumber errorPosition) {
			string text = "SQL-Fehler " + errorNumber.ToString() + "\r\n\r\n" + hSql.ErrorText
				+ (hSql.LastStatement != null && hSql.LastStatement.Length > 0 ? "\r\n\r\n" + hSql.LastStatement : "");
			Sal.MessageBox(text, "SQL-Fehler", Sys.MB_Ok | Sys.MB_IconStop);
			return 0;
		}
	}

	public static class __dlgGlobalException {
		public static DialogResult ModalDialog(Control owner, Exception exception) {
			if (Sal.MessageBoxAnswer != null) {
				return Sal.MessageBoxAnswer(exception.ToString(), "Fehler", Sys.MB_Ok) == Sys.IDOK ? DialogResult.Ignore : DialogResult.Abort;
			}
			return MessageBox.Show(owner, exception.Message + "\r\n\r\n" + exception, "Unerwarteter Fehler", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error) == DialogResult.Abort
				? DialogResult.Abort : DialogResult.Ignore;
		}
	}
}

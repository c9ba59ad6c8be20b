// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: its standard dialogs for SQL errors and unhandled exceptions.
using System;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PPJ.Runtime.Vis.Dialogs {
	/// <summary>Shows a SQL error: its number, text, position and the statement.</summary>
	public static class dlgSqlError {
		public static SalNumber ModalDialog(SalWindowHandle owner, SalSqlHandle hSql, SalNumber errorNumber, SalNumber errorPosition) {
			string text = "SQL-Fehler " + errorNumber.ToString() + "\r\n\r\n" + hSql.ErrorText
				+ (hSql.LastStatement != null && hSql.LastStatement.Length > 0 ? "\r\n\r\n" + hSql.LastStatement : "");
			Sal.MessageBox(text, "SQL-Fehler", Sys.MB_Ok | Sys.MB_IconStop);
			return 0;
		}
	}

	/// <summary>Shows an unhandled exception with its text; Abort ends the program, Ignore goes on.</summary>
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

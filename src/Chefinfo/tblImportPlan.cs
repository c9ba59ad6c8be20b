/*
 * Imports monthly plan values for one scenario from a delimited text file into a grid, then writes
 * them to the table cif_planzahl. The Füllen button validates the toolbar fields and resolves the
 * delimiter. GetWerteFromTxt then splits each file line with _BestTokenize, keeps only lines whose
 * field count, Buchungskreis and year match, and adds one grid row per account, with the account
 * name fetched through the statement prepared in SqlName[0]. The save button calls WritePlanInDB,
 * which prepares an existence check, an INSERT and an UPDATE and runs them for each grid row.
 * nMonatVon and nMonatBis follow the two month fields and decide which plan columns are shown and
 * which months an UPDATE writes. The create handler has to run before filling, because it prepares
 * the lookup and loads the scenario name, and bTxtOk keeps save blocked until a fill succeeds.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;
using Int = Pelsaria.PelsaLin.Basis.Int;
using Var = Pelsaria.PelsaLin.Basis.Var;

namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>
	/// Summary description for tblImportPlan.
	/// </summary>
	public class tblImportPlan : clsGlobalTabelle
	{
		// Hilfsvariable zum Zwischenspeichern des Parameters:
		public SalNumber nPar_Szenario;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Toolbar controls and grid columns. The designer gives cnKonto position 1, csKontoName
		/// position 2 and cn_Plan1 to cn_Plan12 positions 3 to 14. GetWerteFromTxt uses these
		/// positions as column ids (month m goes to column m + 2), and ShowHideColumns walks the
		/// columns in that order.
		/// </summary>
		public clsGlobalAktion dfsAktion;
		protected clsGlobalLabel label1;
		public clsGlobalCombo cmbJahr;
		protected clsGlobalLabel label2;
		public clsGlobalEditNumber dfnPVon;
		protected clsGlobalLabel label3;
		public clsGlobalEditNumber dfnPBis;
		protected clsGlobalLabel label4;
		public cbcGlobal_Buchungskreis cmbBuchkreis;
		protected clsGlobalLabel label5;
		public clsGlobalAuswahl dfsFileName;
		public clsGlobalPBFlatAuswahl pbAuswahl;
		protected clsGlobalLabel label6;
		public clsGlobalCombo cmbDelimiter;
		public clsColSpr cnKonto;
		public clsColSpr csKontoName;
		public clsGlobalSpalteGeldbetrag cn_Plan1;
		public clsGlobalSpalteGeldbetrag cn_Plan2;
		public clsGlobalSpalteGeldbetrag cn_Plan3;
		public clsGlobalSpalteGeldbetrag cn_Plan4;
		public clsGlobalSpalteGeldbetrag cn_Plan5;
		public clsGlobalSpalteGeldbetrag cn_Plan6;
		public clsGlobalSpalteGeldbetrag cn_Plan7;
		public clsGlobalSpalteGeldbetrag cn_Plan8;
		public clsGlobalSpalteGeldbetrag cn_Plan9;
		public clsGlobalSpalteGeldbetrag cn_Plan10;
		public clsGlobalSpalteGeldbetrag cn_Plan11;
		public clsGlobalSpalteGeldbetrag cn_Plan12;
		public clsGlobalPBFlat pbFüllen;
		public clsGlobalPBFlatSpeichern pbOk;

		/// <summary>
		/// Three description and pattern pairs for the open-file dialog, filled by the
		/// CreateComplete handler. The dialog call passes the count 6, which has to match this
		/// array.
		/// </summary>
		public SalArray < SalString > sa_Filters = new SalArray < SalString > ( 6 );
		/// <summary>
		/// Full path of the import file. It is read from the profile at creation, replaced by the
		/// file dialog, and cut back to its folder before the dialog opens again. sDatei holds the
		/// bare file name the dialog returned, and that cutting depends on it.
		/// </summary>
		public SalString sPfad = "";
		public SalString sDatei = "";
		/// <summary>
		/// Result of the last fill. A positive row count means the grid holds imported rows; it
		/// enables saving and makes the next fill reset the grid first.
		/// </summary>
		public SalNumber bTxtOk = 0;
		/// <summary>
		/// Month range copied from dfnPVon and dfnPBis by their edit handlers. It sets the expected
		/// field count per line, which plan columns are visible and which months the UPDATE writes.
		/// </summary>
		public SalNumber nMonatVon = 0;
		public SalNumber nMonatBis = 0;
		/// <summary>
		/// Scenario name, filled by the SELECT ... INTO in the create handler and shown in the
		/// window title.
		/// </summary>
		public SalString sSzenario = "";
		public SalString sTablePlan = "";
		public SalString strToExec1 = "";
		/// <summary>
		/// Single handle for the account name lookup. It is connected and prepared in the create
		/// handler, executed for each imported row and on each account edit, and disconnected in
		/// the destroy handler.
		/// </summary>
		public SalArray < fcFi_SqlHandle > SqlName = new SalArray < fcFi_SqlHandle > ( 1 );
		/// <summary>
		/// Receives the result flag of the scenario name query.
		/// </summary>
		public SalNumber w_bOk = 0;

		/// <summary>
		/// Message numbers that the WindowActions dispatchers below switch on. Each value must
		/// equal the number the runtime or the base classes send for that message.
		/// </summary>
		private static class SAM
		{
			public const int Create = 8193;
			public const int AnyEdit = 8196;
			public const int Click = 8198;
			public const int Validate = 8204;
			public const int SetFocus = 4103;
			public const int CreateComplete = 8248;
		}

		private static class UMSG
		{
			public const int Create = 16393;
			public const int Destroy = 16394;
		}

		private static class PM
		{
			public const int VALIDATE = 16685;
			public const int F2 = 16690;
			public const int SKIP = 16713;
			public const int MUSSFELD = 16726;
			public const int SETSELTEXT = 177;
		}

		private static class WM
		{
			public const int KEYUP = 257;
		}

		private static class WND_POS
		{
			public const int LAST = 2147423632;
		}

		private static class WND_TYPE
		{
			public const int TAB_COLUMN = 4096;
		}

		/// <summary>
		/// Row flag bits that can be combined with |, as the save handler does when it clears all
		/// three.
		/// </summary>
		private static class ROWFLAG
		{
			public const int NEW = 2;
			public const int REQFIELD = 4;
			public const int CHANGED = 8;
		}

		/// <summary>
		/// Open modes for SalFileHandle.Open. GetWerteFromTxt uses MustExist and Read in two
		/// separate calls.
		/// </summary>
		private static class FileOpenMode
		{
			public const int Read = 48;
			public const int MustExist = 16384;
		}

		private static class MB
		{
			public const int YESNO = 4;
			public const int DEFBUTTON2 = 256;
		}

		/// <summary>
		/// Return values of MessageAsk that the yes/no prompts are compared against.
		/// </summary>
		private static class Answer
		{
			public const int Yes = 6;
			public const int No = 7;
		}

		/// <summary>
		/// Publishes this instance through App.Statics.tblImportPlan; Dispose clears that reference
		/// only while it still points here. The scenario id is kept in a field because the create
		/// handler and the save handler read it from there.
		/// </summary>
		public tblImportPlan(SalNumber nPar_Szenario)
		{
			App.Statics.tblImportPlan = this;

			//
			// Required for Windows Form Designer support.
			//
			this.nPar_Szenario = nPar_Szenario;
			InitializeComponent();
		}

		/// <summary>
		/// Constructs the window for one scenario and shows it owned by the given control.
		/// </summary>
		public static tblImportPlan CreateWindow(Control owner, SalNumber nPar_Szenario)
		{
			tblImportPlan w = new tblImportPlan(nPar_Szenario);
			w.Show(owner);
			return w;
		}

		/// <summary>
		/// Looks up the window object behind a runtime handle and casts it to this type.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static new tblImportPlan FromHandle(SalWindowHandle handle)
		{
			return (tblImportPlan)SalWindow.FromHandle(handle, typeof(tblImportPlan));
		}

		/// <summary>
		/// Sends PM.VALIDATE to year, month from, month to, file name and delimiter, in that order.
		/// The first control whose handler answers false gets the focus and the method returns 0;
		/// otherwise it returns 1. The two month handlers never refuse, but they force the range
		/// back to 1 to 12, so a fill reached through this check always reads all twelve months.
		/// </summary>
		public SalNumber ValidEingabe()
		{
			using (new SalContext(this))
			{
				if (!cmbJahr.SendMessage(PM.VALIDATE, 0, 0))
				{
					cmbJahr.SetFocus();
					return 0;
				}

				if (!dfnPVon.SendMessage(PM.VALIDATE, 0, 0))
				{
					dfnPVon.SetFocus();
					return 0;
				}

				if (!dfnPBis.SendMessage(PM.VALIDATE, 0, 0))
				{
					dfnPBis.SetFocus();
					return 0;
				}
				if (!dfsFileName.SendMessage(PM.VALIDATE, 0, 0))
				{
					dfsFileName.SetFocus();
					return 0;
				}
				if (!cmbDelimiter.SendMessage(PM.VALIDATE, 0, 0))
				{
					cmbDelimiter.SetFocus();
					return 0;
				}

				return 1;
			}
		}

		/// <summary>
		/// Reads the import file line by line into new grid rows. It returns the number of rows
		/// added, or -1 when the file was read but no line matched. When the delimiter cannot be
		/// determined or the file cannot be opened, it returns the result of MessageCancel.
		/// </summary>
		public SalNumber GetWerteFromTxt()
		{
			using (new SalContext(this))
			{
				SalFileHandle hFileToImport = SalFileHandle.Null;
				SalString strFileName;
				SalString strText = "";
				SalArray < SalString > sa_Text = new SalArray < SalString > ( );
				SalString sDelimiter = "";
				SalNumber nKtoPos;
				SalNumber nArrPos;
				SalNumber nColID;
				SalNumber nTblRow;
				SalNumber nOk;

				if (_GetDelimiter(ref sDelimiter))
				{
					strFileName = dfsFileName.Text;
					// The first Open only tests that the file exists; if it fails, the 'does not
					// exist' message below is shown. If the second Open fails, the 'cannot be
					// opened' message is shown.
					if (hFileToImport.Open(strFileName, FileOpenMode.MustExist))
					{
						if (hFileToImport.Open(strFileName, FileOpenMode.Read))
						{
							// When the user confirms a header line, one line is read and dropped,
							// so the loop starts on the first data line. The preselected answer is
							// No.
							if (Basis.Int.MessageAsk(Basis.Int.NLSTranslate("Enthält die Importdatei eine Überschriftzeile?"), MB.YESNO | MB.DEFBUTTON2) == Answer.Yes)
							{
								strText = hFileToImport.GetString( 500 );
							}

							// nKtoPos is the index of the account field in each line. When the
							// Buchungskreis combo is visible, each line starts with the
							// Buchungskreis, so the account moves to index 1 and the year to index
							// 2.
							if (cmbBuchkreis.IsVisible())
							{
								nKtoPos = 1;
							}
							else
							{
								nKtoPos = 0;
							}

							nOk = 0;
							// Empty lines are skipped and not counted.
							while (hFileToImport.GetString(ref strText, 500))
							{
								if (strText.Length > 0)
								{
									nArrPos = _BestTokenize(strText, sDelimiter, sa_Text);

									// A line is used only when its token count is exactly the
									// leading fields plus one per month in the range. Example with
									// a visible Buchungskreis and months 1 to 12: 1 + 2 + 12 = 15
									// fields; without the Buchungskreis it is 14.
									if (nArrPos == nKtoPos + ( 2 ) + ( nMonatBis - nMonatVon + 1) )
									{
										// The first field is compared as a number with the value
										// selected in cmbBuchkreis. Lines for any other
										// Buchungskreis are dropped without a message.
										if (nKtoPos == 0 || sa_Text[0].ToNumber() == Basis.Int.ListGetSelectedValue(cmbBuchkreis))
										{
											// The year comparison is textual: the field must equal
											// cmbJahr's text exactly, so a year with surrounding
											// blanks does not match.
											if (sa_Text[nKtoPos + 1] == cmbJahr.Text)
											{
												// The row is appended and made the context row
												// before any column is written, because
												// SetColumnText writes into the context row and the
												// lookup reads the account from it.
												nTblRow = InsertRow(WND_POS.LAST);
												Basis.Int.TableRowSetBackColor(this, nTblRow);

												SetContextRow(nTblRow);
												ScrollRow(nTblRow, cnKonto, 0);

												// Column 1 is cnKonto. The prepared lookup then
												// fetches the name of an account of kind 'KO' into
												// csKontoName. A row whose name stays empty is
												// skipped later by WritePlanInDB.
												SetColumnText(1, sa_Text[nKtoPos]);
												if (SqlName[0].hSql.Execute())
												{
													Var.Statics.gnSqlFetch = SqlName[0].hSql.FetchNext();
													Sal.ColorSet(csKontoName, 100, Var.Statics.GlobalOption.GetNumber(24));
												}

												// Month m maps to grid column m + 2 because the plan
												// columns start at position 3; with nMonatVon = 1
												// the first value goes to column 3 (cn_Plan1). The
												// month tokens in the file start right after account
												// and year, at nKtoPos + 2.
												nColID = 3 + (nMonatVon - 1);
												nArrPos = nKtoPos + ( 2 );
												// Layout is suspended while up to twelve cells are
												// written, and resumed after the loop.
												SuspendLayout();

												while (nArrPos < nKtoPos + ( 2 ) + ( nMonatBis - nMonatVon + 1) )
												{
													// A token that is not a valid number is stored as 0,
													// and the row gets REQFIELD set and CHANGED cleared.
													// The message after the loop refers to those marked
													// rows.
													if ((sa_Text[nArrPos]).IsValidNumber())
													{
														SetColumnText(nColID, sa_Text[nArrPos]);
													}
													else
													{
														SetColumnText(nColID, "0");
														SetRowFlags(nTblRow, ROWFLAG.CHANGED, false);
														SetRowFlags(nTblRow, ROWFLAG.REQFIELD, true);
													}
	
													nColID = nColID + ( 1 );
													nArrPos = nArrPos + ( 1 );
												}

												ResumeLayout();

												// This is true whenever at least one month was
												// copied, so each accepted line adds one to nOk.
												if (nArrPos > nKtoPos + ( 2 ) )
												{
													nOk = nOk + ( 1 );
												}
											}
										}
									}	
								}
							}

							SetFlagsAnyRows(ROWFLAG.CHANGED, false, ROWFLAG.CHANGED, ROWFLAG.REQFIELD);
							hFileToImport.Close();
							// nOk is 0 when no line matched. The caller treats -1 as that case and
							// lists the likely causes.
							if (nOk)
							{
								if (AnyRows(ROWFLAG.REQFIELD, 0))
								{
									Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Diejenigen Datensätze, bei denen Zahlenwerte nicht korrekt eingelesen werden konnten, sind markiert worden. Die betreffenden Felder wurden stattdessen mit dem Wert 0 belegt."));
								}

								return nOk;
							}
							else
							{
								return -1;
							}

						}
						return Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Datei '##1' kann nicht geöffnet werden."), strFileName));
					}
					return Basis.Int.MessageCancel(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Die Datei ##1 existiert nicht."), strFileName));
				}
				return Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Das Trennzeichen kann nicht ermittelt werden."));
			}
		}

		/// <summary>
		/// Turns the delimiter combo's text into the separator string and returns 1, or returns 0
		/// when the text is empty or unusable. Text that matches a list entry is mapped by its
		/// index: 0 semicolon, 1 tab, 2 blank, the order the create handler adds them. Any other
		/// text is used as typed only if it is exactly one character: ',' is used as is, while 'ab'
		/// clears the selection, sets the result to null and returns 0.
		/// </summary>
		public SalNumber _GetDelimiter(ref SalString sRPar_Delimiter)
		{
			SalNumber nSelIndex = 0;

			using (new SalContext(this))
			{
				sRPar_Delimiter = cmbDelimiter.Text;
				if (sRPar_Delimiter.Length)
				{
					nSelIndex = cmbDelimiter.SetListSelectedText(-1, sRPar_Delimiter);
					if (nSelIndex == -1)
					{
						if (sRPar_Delimiter.Length != 1)
						{
							cmbDelimiter.SetListSelectedIndex(-1);
							sRPar_Delimiter = SalString.Null;

							return 0;
						}
					}
					else
					{
						switch ( nSelIndex )
						{
							case 0:
								sRPar_Delimiter = ";";
								break;
							case 1:
								sRPar_Delimiter = "\t";
								break;
							case 2:
								sRPar_Delimiter = " ";
								break;
						}
					}
					return 1;
				}
				return 0;
			}
		}

		/// <summary>
		/// Splits sPar_String at every occurrence of sPar_Separator into saRPar_Token, starting at
		/// index 0, and returns the token count. Empty fields are kept. A separator of several
		/// characters also works, because each comparison takes that many characters. Example with
		/// ';' on '1;2;3': matches at 1 and 3 give '1' and '2', the rest after index 4 gives '3',
		/// and the result is 3. An empty string yields one empty token.
		/// </summary>
		public SalNumber _BestTokenize(SalString sPar_String, SalString sPar_Separator, SalArray < SalString > saRPar_Token)
		{
			SalNumber nPos;
			SalNumber nTokPos;
			SalNumber nBegin;

			using (new SalContext(this))
			{

				nPos = 0;
				nTokPos = 0;
				nBegin = 0;

				// The scan runs up to Length inclusive. The Mid after the loop adds the text after
				// the last separator, so a trailing separator produces an empty last token: '1;'
				// gives '1' and '', count 2.
				while (nPos <= sPar_String.Length)
				{
					if (sPar_String.Mid(nPos, sPar_Separator.Length) == sPar_Separator)
					{
						saRPar_Token[nTokPos] = sPar_String.Mid(nBegin, nPos - nBegin);
						nTokPos = nTokPos + (1);

						nBegin = nPos + sPar_Separator.Length;
					}
					nPos = nPos + (1);
				}

				saRPar_Token[nTokPos] = sPar_String.Mid(nBegin, sPar_String.Length - nBegin);
				return nTokPos + (1);
			}
		}

		/// <summary>
		/// Shows the plan columns for months nMonatVon to nMonatBis and hides the rest. It starts
		/// at the column found by _GetLastLockColHandle and steps to the next column twelve times,
		/// so it relies on the twelve plan columns following that column in month order. Example:
		/// the range 4 to 6 shows Plan 4 to Plan 6 and hides the other nine.
		/// </summary>
		public SalNumber ShowHideColumns()
		{
			SalWindowHandle hWndCol = SalWindowHandle.Null;
			SalNumber nColPos;

			using (new SalContext(this))
			{
				// Finde die letzte fest eingefrorene Spalte.
				_GetLastLockColHandle(ref hWndCol);

				// Gehe alle Spalten durch und zeige bzw. verstecke all diejnigen, die (nicht) angezeigt werden sollen.
				for (nColPos = 1;nColPos <= 12;nColPos = nColPos + (1))
				{
					if (nColPos >= nMonatVon && nColPos <= nMonatBis)
					{
						hWndCol = hWndCol.GetNextChild(WND_TYPE.TAB_COLUMN);
						hWndCol.ShowWindow();
					}
					else
					{
						// 4096 is the same value as WND_TYPE.TAB_COLUMN.
						hWndCol = hWndCol.GetNextChild( 4096 );
						hWndCol.HideWindow();
					}
				}
				return 0;
			}
		}

		/// <summary>
		/// Returns in hRPar_WndCol the first grid column whose position is greater than 1. With the
		/// designer positions this is csKontoName at position 2, the last of the two columns locked
		/// in the create handler. The loop stops only when it reaches such a column.
		/// </summary>
		public SalNumber _GetLastLockColHandle(ref SalWindowHandle hRPar_WndCol)
		{
			SalNumber nColPos;

			using (new SalContext(this))
			{
				hRPar_WndCol = GetFirstChild(WND_TYPE.TAB_COLUMN);
				nColPos = hRPar_WndCol.GetColumnPosition();
				while (nColPos <= 1)
				{
					hRPar_WndCol = hRPar_WndCol.GetNextChild(WND_TYPE.TAB_COLUMN);
					nColPos = hRPar_WndCol.GetColumnPosition();
				}

				return 0;
			}
		}

		/// <summary>
		/// Saves each grid row that has an account name into sPar_TableName, for the given
		/// scenario, the selected Buchungskreis and the year in cmbJahr. Three handles are
		/// connected and prepared first: index 0 checks whether a row exists, 1 holds the INSERT
		/// and 2 the UPDATE from _CreateSqlInsertUpdate. If any connect or prepare fails, no row is
		/// touched and only the aborted message is shown.
		/// </summary>
		public SalNumber WritePlanInDB(SalNumber nPar_Szenario, SalString sPar_TableName)
		{
			SalArray < fcFi_SqlHandle > SqlExec = new SalArray < fcFi_SqlHandle > ( 3 );
			SalNumber nArrPos;
			SalNumber nTblRow;
			SalNumber nX;
			SalNumber bOk;

			using (new SalContext(this))
			{
				bOk = 1;
				nArrPos = 0;
				// Preparation stops at the first failure, because nArrPos advances only on
				// success.
				while (nArrPos <= 2 && bOk)
				{
					if (SqlExec[nArrPos].Connect())
					{
						switch ( nArrPos )
						{
							case 0:
								Var.Statics.gsSqlString = "SELECT 1\r\n" +
																			"FROM " + sPar_TableName + "\r\n" +
																			"WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" +
																			"AND i_szenario_refid = " + nPar_Szenario.ToString(0) + "\r\n" +
																			"AND i_buchungskreis = " + Basis.Int.ListGetSelectedValue(cmbBuchkreis).ToString(0) + "\r\n" +
																			"AND si_jahr = " + ((SalString)cmbJahr.Text).ToNumber().ToString(0) + "\r\n" +
																			"AND i_konto = " + Basis.Int.SqlConvertToInteger(":cnKonto");
								break;

							case 1:
								Var.Statics.gsSqlString = _CreateSqlInsertUpdate(1, nPar_Szenario, sPar_TableName);
								break;

							case 2:
								Var.Statics.gsSqlString = _CreateSqlInsertUpdate(0, nPar_Szenario, sPar_TableName);
								break;
						}

						if (SqlExec[nArrPos].hSql.Prepare(Var.Statics.gsSqlString))
						{
							nArrPos = nArrPos + (1);
						}
						else
						{
							bOk = 0;
						}
					}
					else
					{
						bOk = 0;
					}
				}
				if (bOk)
				{
					nX = 0;
					nTblRow = 0;
					// Rows are walked from 0 until SetContextRow fails. The context row is set
					// before each Execute so that the :cnKonto and :cn_Plan bind variables take
					// their values from that row.
					while (SetContextRow(nTblRow))
					{
						// Rows without an account name are skipped, for example when the lookup
						// found no account. They are not counted as written, so they show up in
						// the error count.
						ScrollRow(nTblRow, cnKonto, 0);

						// Wenn es das Konto gibt...
						if (!Sal.IsNull(csKontoName))
						{
							// Prüfe, ob bereits ein entsprechender Wert in der Datenbank vorhanden ist
							if (SqlExec[0].hSql.Execute())
							{
								// The fetch result picks the statement. 1 runs the statement
								// prepared at index 1 (the INSERT). 0 runs index 2 (the UPDATE),
								// unless the year is at or before the firm's last closing year;
								// that case counts as a failure.
								Var.Statics.gnSqlFetch = SqlExec[0].hSql.FetchNext();
								if (Var.Statics.gnSqlFetch == 1)
								{
									// Insert
									if (SqlExec[1].hSql.Execute())
									{
										nX = nX + ( 1 );
									}
									else
									{
										bOk = 0;
									}
								}
								if (Var.Statics.gnSqlFetch == 0)
								{
									// Update
									if (((SalString)cmbJahr.Text).ToNumber() <= Var.Statics.gdtFirmaLetzterAbschluß.Year())
									{
										// Es gibt zwar bereits einen Eintrag in der Datenbank, aber da
										// das Geschäftsjahr bereits abgeschlossen ist, darf er nicht
										// mehr geändert werden!
										bOk = 0;
									}
									else if (SqlExec[2].hSql.Execute())
									{
										nX = nX + ( 1 );
									}
									else
									{
										bOk = 0;
									}
								}
							}
							else
							{
								bOk = 0;
							}
						}
						// The loop continues after a failure, and nTblRow ends up as the number of
						// rows. The error count below is therefore rows minus written rows: 10
						// rows with 8 written report 2 errors.
						nTblRow = nTblRow + ( 1 );
					}

					// One commit, issued through the handle at index 1 after all rows, also when a
					// row failed.
					Basis.Int.GlobalSqlCommit(SqlExec[1].hSql);

					if (bOk)
					{
						Basis.Int.MessageInfo(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Der Import für die Tabelle '##1' wurde erfolgreich beendet.\r\nEs wurden ##2 Datensätze importiert."), sPar_TableName + "~" + nX.ToString(0)));
					}
					else
					{
						Basis.Int.MessageInfo(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Der Import für die Tabelle '##1' wurde mit ##2 Fehler(n) beendet.\r\nEs wurden ##3 Datensätze importiert."), sPar_TableName + "~" + (nTblRow - nX).ToString(0) + "~" + nX.ToString(0)));
					}
				}
				else
				{
					Basis.Int.MessageInfo(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Der Import für die Tabelle '##1' wurde tatenlos abgebrochen."), sPar_TableName));
				}

				// All three handles are disconnected, also after a failed connect or prepare.
				nArrPos = 0;
				while (nArrPos <= 2)
				{
					SqlExec[nArrPos].Disconnect();
					nArrPos = nArrPos + (1);
				}

				return 0;
			}
		}

		/// <summary>
		/// Builds the INSERT text (bPar_Insert nonzero) or the UPDATE text for WritePlanInDB. Firm,
		/// scenario, Buchungskreis and year go into the text as literals when it is built; the
		/// account and the plan values are bind variables. The INSERT always lists all twelve
		/// months and the UPDATE only nMonatVon to nMonatBis, which is why the save handler asks
		/// first when the range is not 1 to 12.
		/// </summary>
		public SalString _CreateSqlInsertUpdate(SalNumber bPar_Insert, SalNumber nPar_Szenario, SalString sPar_TableName)
		{
			SalNumber i;
			SalString sSqlString = "";
			SalString sMonatDaten = "";
			SalString sMonatParameter = "";

			using (new SalContext(this))
			{
				if (bPar_Insert)
				{
					sSqlString = "INSERT INTO " + sPar_TableName;
					sMonatDaten =	"i_firm_refid, i_szenario_refid, i_buchungskreis, si_jahr, i_konto,\r\n" + 
												"\tdec_plan_1, eur_plan_1, dec_plan_2, eur_plan_2, dec_plan_3, eur_plan_3,\r\n" + 
												"\tdec_plan_4, eur_plan_4, dec_plan_5, eur_plan_5, dec_plan_6, eur_plan_6,\r\n" + 
												"\tdec_plan_7, eur_plan_7, dec_plan_8, eur_plan_8, dec_plan_9, eur_plan_9,\r\n" + 
												"\tdec_plan_10, eur_plan_10, dec_plan_11, eur_plan_11, dec_plan_12, eur_plan_12";

					// Each month's value is bound twice, once for its dec_plan column and once for
					// its eur_plan column.
					sMonatParameter = "" + Var.Statics.gsFirmRefID + ", " + 
															nPar_Szenario.ToString(0) + ", " + 
															Basis.Int.ListGetSelectedValue(cmbBuchkreis).ToString(0) + ", " + 
															((SalString)cmbJahr.Text).ToNumber().ToString(0) + ", :cnKonto,\r\n" + 
															"\t:cn_Plan1, :cn_Plan1, :cn_Plan2, :cn_Plan2, :cn_Plan3, :cn_Plan3,\r\n" + 
															"\t:cn_Plan4, :cn_Plan4, :cn_Plan5, :cn_Plan5, :cn_Plan6, :cn_Plan6,\r\n" + 
															"\t:cn_Plan7, :cn_Plan7, :cn_Plan8, :cn_Plan8, :cn_Plan9, :cn_Plan9,\r\n" + 
															"\t:cn_Plan10, :cn_Plan10, :cn_Plan11, :cn_Plan11, :cn_Plan12, :cn_Plan12";
	
					sSqlString = sSqlString + "\r\n\t" + 
															"(" + sMonatDaten + ")\r\n" + 
															"VALUES (" + sMonatParameter + ")";
				}
				else
				{
					// A nonempty sSqlString means an earlier month is already in the list, so a
					// comma is added first. Example for months 3 to 4: 'dec_plan_3 = :cn_Plan3,
					// eur_plan_3 = :cn_Plan3, dec_plan_4 = :cn_Plan4, eur_plan_4 = :cn_Plan4'.
					for  (i = nMonatVon;i <= nMonatBis;i = i + (1))
					{
						if (sSqlString)
						{
							sSqlString = sSqlString + ",\r\n";
						}
						sSqlString = sSqlString + "dec_plan_" + i.ToString(0) + " = :cn_Plan" + i.ToString(0) + ",\r\n" + 
																		"\teur_plan_" + i.ToString(0) + " = :cn_Plan" + i.ToString(0);
					}

					// The WHERE clause repeats the key of the existence check at index 0, so the
					// UPDATE targets the row that check found.
					sSqlString = "UPDATE " + sPar_TableName + "\r\n" + 
											"SET " + sSqlString + "\r\n" +
											"WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + 
											"AND i_szenario_refid = " + nPar_Szenario.ToString(0) + "\r\n" + 
											"AND i_buchungskreis = " + Basis.Int.ListGetSelectedValue(cmbBuchkreis).ToString(0) + "\r\n" + 
											"AND si_jahr = " + ((SalString)cmbJahr.Text).ToNumber().ToString(0) + "\r\n" + 
											"AND i_konto = " + Basis.Int.SqlConvertToInteger(":cnKonto");
				}

				return sSqlString;
			}
		}

		private void cnKonto_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.AnyEdit:
					cnKonto_OnSAM_AnyEdit(sender, e);
					break;
			}
		}

		/// <summary>
		/// Dispatches the window's own create, create-complete and destroy messages.
		/// </summary>
		private void tblImportPlan_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case UMSG.Create:
					tblImportPlan_OnUMSG_Create(sender, e);
					break;
				case SAM.CreateComplete:
					tblImportPlan_OnSAM_CreateComplete(sender, e);
					break;
				case UMSG.Destroy:
					tblImportPlan_OnUMSG_Destroy(sender, e);
					break;
			}
		}

		/// <summary>
		/// Sets up the window before use: help and profile settings, the saved import path, two
		/// locked columns and the target table. It also loads the scenario name for the title and
		/// prepares the account lookup that filling and account edits depend on.
		/// </summary>
		private void tblImportPlan_OnUMSG_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			Sal.WaitCursor(true);
			ihWndAufrufer = SalWindowHandle.Null;
			isHilfedatei = fcGlobal_NetHelp.GetHilfePfad( 1037 );
			inHilfeNr = (int)Basis.Enums.Hilfe_Cif.Planzahlen_importieren___tblImportBestellplan___tblImportanforderung___cmbJahr_kop;

			isIniSection = "Chefinfo";
			isIniEintrag = Pelsaria.PelsaLin.Basis.Int.GlobalWindowTextX(this);

			// The base class receives UMSG.Create once isIniSection and isIniEintrag are set.
			Sal.SendClassMessage(UMSG.Create, Sys.wParam, Sys.lParam);
			// The saved path is stored under the window text plus '_1', the same key the destroy
			// handler writes. Without a saved value the current directory is used, and the firm
			// directory if that cannot be read.
			Pelsaria.PelsaLin.Basis.Int.ProfileReadString(isIniSection, isIniEintrag + "_1", SalString.Null, ref sPfad, "REWE-Module", false);
			if (sPfad == SalString.Null)
			{
				if (!Sal.FileGetCurrentDirectory(ref sPfad))
				{
					sPfad = Var.Statics.gsFirmaVerzeichnis;
				}
			}
			dfsFileName.Text = sPfad;
			// Two locked columns keep account and name in view; ShowHideColumns counts the plan
			// columns from the second of them.
			SetLockedColumns(2);

			sTablePlan = "cif_planzahl";

			Var.Statics.gsSqlString = "SELECT c_name\r\n" +
															"FROM cif_szenario\r\n" + 
															"WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + 
															"AND i_szenario_refid = " + nPar_Szenario.ToString(0) + "\r\n" + 
															"INTO :tblImportPlan.sSzenario";
			// Writes the scenario name into sSzenario through the INTO clause.
			Pelsaria.PelsaLin.Basis.Int.SqlFind(Var.Statics.gsSqlString, ref w_bOk);

			if (SqlName[0].Connect())
			{
				// Selects the name of an account of kind 'KO' for the account in the current row
				// into csKontoName. It is prepared once here and executed for each row.
				strToExec1 = "SELECT c_name\r\n" +
											"FROM fibu_konto\r\n" + 
											"WHERE i_firm_refid = " + Var.Statics.gsFirmRefID + "\r\n" + 
											"AND i_konto = " + Pelsaria.PelsaLin.Basis.Int.SqlConvertToInteger(":tblImportPlan.cnKonto") + "\r\n" + 
											"AND c_kontoart = '" + "KO" + "'\r\n" + 
											"INTO :tblImportPlan.csKontoName";
				SqlName[0].hSql.Prepare(strToExec1);
			}

			SetText(Pelsaria.PelsaLin.Basis.Int.NLSStrReplaceX(Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Planwerte für Szenario '##1' importieren"), sSzenario));
			Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Create((int)Basis.Enums.Cif_IniFenster.Planzahlen_importieren___tblImportBestellplan___tblImportanforderung___cmbJahr_kop, this, SalWindowHandle.Null);
		}

		/// <summary>
		/// Writes the expected line layout into the info field. The Buchungskreis column is
		/// included only when cmbBuchkreis is visible, the same condition GetWerteFromTxt uses for
		/// nKtoPos. It also fills the file filters and ends the wait cursor turned on in the create
		/// handler.
		/// </summary>
		private void tblImportPlan_OnSAM_CreateComplete(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			dfsAktion.Text = Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Die Importdatei kann eine Überschriftszeile enthalten und die einzulesenden Datensätze müssen folgenden Aufbau haben:\r\n") +
										(cmbBuchkreis.IsVisible() ? "\t" + Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Buchungskreis") + " | " : "") + Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Kontonummer") + " | " + Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Jahr") + " | " + Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Planwert Kalendermonat") + " 1 | ... | " + Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Planwert Kalendermonat") + " 12.\r\n" +
										Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Nach dem Einlesen der Datei können Sie die zu übernehmenden Spalten einschränken und Werte in der Tabelle verändern.");

			sa_Filters[0] = Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Textdateien (*.txt)");
			sa_Filters[1] = "*.txt";

			sa_Filters[2] = Pelsaria.PelsaLin.Basis.Int.NLSTranslate("CSV-Dateien (*.csv)");
			sa_Filters[3] = "*.csv";

			sa_Filters[4] = Pelsaria.PelsaLin.Basis.Int.NLSTranslate("alle Dateien (*.*)");
			sa_Filters[5] = "*.*";


			cmbJahr.SetFocus();

			Sal.WaitCursor(false);
		}

		/// <summary>
		/// Stores the file field under the profile key read at creation, and disconnects the lookup
		/// handle connected there.
		/// </summary>
		private void tblImportPlan_OnUMSG_Destroy(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			Pelsaria.PelsaLin.Basis.Int.ProfileWriteString(isIniSection, isIniEintrag + "_1", dfsFileName.Text, "REWE-Module", false);

			Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Destroy((int)Basis.Enums.Cif_IniFenster.Planzahlen_importieren___tblImportBestellplan___tblImportanforderung___cmbJahr_kop);
			SqlName[0].Disconnect();

			Sal.WaitCursor(false);
		}

		/// <summary>
		/// Re-runs the account lookup for the edited row. If execute or fetch fails, the name is
		/// cleared, so WritePlanInDB skips that row.
		/// </summary>
		private void cnKonto_OnSAM_AnyEdit(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (!(SqlName[0].hSql.Execute() && SqlName[0].hSql.FetchNext(ref Var.Statics.gnSqlFetch)))
			{
				csKontoName.Clear();
			}

			return;
		}

		private void cn_Plan1_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cn_Plan1_OnSAM_Create(sender, e);
					break;
			}
		}

		/// <summary>
		/// When created, each plan column gets the global decimal format and SetWährungFix(1). The
		/// handlers for Plan 2 to Plan 12 below do the same for their own columns.
		/// </summary>
		private void cn_Plan1_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cn_Plan1.SetFormat(Pelsaria.PelsaLin.Basis.Var.Statics.gsDecimalFormat);

			cn_Plan1.SetWährungFix(1);

			return;
		}

		private void cn_Plan2_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cn_Plan2_OnSAM_Create(sender, e);
					break;
			}
		}

		private void cn_Plan2_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cn_Plan2.SetFormat(Pelsaria.PelsaLin.Basis.Var.Statics.gsDecimalFormat);

			cn_Plan2.SetWährungFix(1);

			return;
		}

		private void cn_Plan3_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cn_Plan3_OnSAM_Create(sender, e);
					break;
			}
		}

		private void cn_Plan3_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cn_Plan3.SetFormat(Pelsaria.PelsaLin.Basis.Var.Statics.gsDecimalFormat);

			cn_Plan3.SetWährungFix(1);

			return;
		}

		private void cn_Plan4_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cn_Plan4_OnSAM_Create(sender, e);
					break;
			}
		}

		private void cn_Plan4_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cn_Plan4.SetFormat(Pelsaria.PelsaLin.Basis.Var.Statics.gsDecimalFormat);

			cn_Plan4.SetWährungFix(1);

			return;
		}

		private void cn_Plan5_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cn_Plan5_OnSAM_Create(sender, e);
					break;
			}
		}

		private void cn_Plan5_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cn_Plan5.SetFormat(Pelsaria.PelsaLin.Basis.Var.Statics.gsDecimalFormat);

			cn_Plan5.SetWährungFix(1);

			return;
		}

		private void cn_Plan6_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cn_Plan6_OnSAM_Create(sender, e);
					break;
			}
		}

		private void cn_Plan6_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cn_Plan6.SetFormat(Pelsaria.PelsaLin.Basis.Var.Statics.gsDecimalFormat);

			cn_Plan6.SetWährungFix(1);

			return;
		}

		private void cn_Plan7_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cn_Plan7_OnSAM_Create(sender, e);
					break;
			}
		}

		private void cn_Plan7_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cn_Plan7.SetFormat(Pelsaria.PelsaLin.Basis.Var.Statics.gsDecimalFormat);

			cn_Plan7.SetWährungFix(1);

			return;
		}

		private void cn_Plan8_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cn_Plan8_OnSAM_Create(sender, e);
					break;
			}
		}

		private void cn_Plan8_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cn_Plan8.SetFormat(Pelsaria.PelsaLin.Basis.Var.Statics.gsDecimalFormat);

			cn_Plan8.SetWährungFix(1);

			return;
		}

		private void cn_Plan9_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cn_Plan9_OnSAM_Create(sender, e);
					break;
			}
		}

		private void cn_Plan9_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cn_Plan9.SetFormat(Pelsaria.PelsaLin.Basis.Var.Statics.gsDecimalFormat);

			cn_Plan9.SetWährungFix(1);

			return;
		}

		private void cn_Plan10_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cn_Plan10_OnSAM_Create(sender, e);
					break;
			}
		}

		private void cn_Plan10_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cn_Plan10.SetFormat(Pelsaria.PelsaLin.Basis.Var.Statics.gsDecimalFormat);

			cn_Plan10.SetWährungFix(1);

			return;
		}

		private void cn_Plan11_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cn_Plan11_OnSAM_Create(sender, e);
					break;
			}
		}

		private void cn_Plan11_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cn_Plan11.SetFormat(Pelsaria.PelsaLin.Basis.Var.Statics.gsDecimalFormat);

			cn_Plan11.SetWährungFix(1);

			return;
		}

		private void cn_Plan12_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cn_Plan12_OnSAM_Create(sender, e);
					break;
			}
		}

		private void cn_Plan12_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cn_Plan12.SetFormat(Pelsaria.PelsaLin.Basis.Var.Statics.gsDecimalFormat);

			cn_Plan12.SetWährungFix(1);

			return;
		}

		private void cmbJahr_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cmbJahr_OnSAM_Create(sender, e);
					break;
				case SAM.Click:
					cmbJahr_OnSAM_Click(sender, e);
					break;
				case PM.MUSSFELD:
					cmbJahr_OnPM_Mußfeld(sender, e);
					break;
				case PM.VALIDATE:
					cmbJahr_OnPM_Validate(sender, e);
					break;
			}
		}

		/// <summary>
		/// Passes PM.MUSSFELD on to the base class with wParam 1.
		/// </summary>
		private void cmbJahr_OnPM_Mußfeld(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			Sal.SendClassMessage(PM.MUSSFELD, 1, 0);
			return;
		}

		/// <summary>
		/// Lists the years from the firm's start year through five years after the fiscal-year
		/// start year. The global gnSqlFetch serves as the counter, so its previous value is
		/// overwritten. Example: start year Y0 and fiscal-year start Y1 give Y0 to Y1 + 5.
		/// </summary>
		private void cmbJahr_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			Var.Statics.gnSqlFetch = Var.Statics.gdtFirmaStart.Year();
			while (Var.Statics.gnSqlFetch <= Var.Statics.gdtGeschäftsjahresbeginn.Year() + 5)
			{
				cmbJahr.AddListItem(Var.Statics.gnSqlFetch.ToString(0));
				Var.Statics.gnSqlFetch = Var.Statics.gnSqlFetch + 1;
			}

			return;
		}

		/// <summary>
		/// Any click disables save, so rows filled for another year must be read again before
		/// saving. For a year at or before the last closing year, the user is told that existing
		/// plan rows will not be updated, which WritePlanInDB enforces.
		/// </summary>
		private void cmbJahr_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			pbOk.DisableWindow();
			if (((SalString)cmbJahr.Text).ToNumber() <= Var.Statics.gdtFirmaLetzterAbschluß.Year())
			{
				Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Das gewählte Geschäftsjahr ist bereits abgeschlossen.\r\nD.h. es werden nur diejenigen Sätze importiert, für die noch keine Planwerte in der Datenbank vorhanden sind."));
				cmbJahr.SetFocus();
			}

			return;
		}

		/// <summary>
		/// Answers with the result of MessageCancel when no year is chosen, otherwise true.
		/// </summary>
		private void cmbJahr_OnPM_Validate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (cmbJahr.IsEmpty())
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie das Geschäftsjahr an."));
				return;
			}

			e.Return = true;
			return;
		}

		private void dfnPVon_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					dfnPVon_OnSAM_Create(sender, e);
					break;
				case SAM.AnyEdit:
					dfnPVon_OnSAM_AnyEdit(sender, e);
					break;
				case WM.KEYUP:
					dfnPVon_OnWM_KEYUP(sender, e);
					break;
				case PM.VALIDATE:
					dfnPVon_OnPM_Validate(sender, e);
					break;
			}
		}

		/// <summary>
		/// The field starts at 1 and disabled, and nMonatVon starts with the same value.
		/// </summary>
		private void dfnPVon_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			dfnPVon.Number = 1;
			nMonatVon = 1;
			dfnPVon.DisableWindow();

			return;
		}

		/// <summary>
		/// Keeps the start month within 1 to 12 and not after the end month: 0 or 13 becomes 1, and
		/// 9 with an end month of 6 becomes 6. Then nMonatVon and the visible columns are updated.
		/// </summary>
		private void dfnPVon_OnSAM_AnyEdit(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (dfnPVon.Number == 0 || dfnPVon.Number > 12)
			{
				dfnPVon.Number = 1;
			}
			else if (dfnPVon.Number > dfnPBis.Number)
			{
				dfnPVon.Number = dfnPBis.Number;
			}

			nMonatVon = dfnPVon.Number;
			ShowHideColumns();

			return;
		}

		/// <summary>
		/// The up and down arrow keys step the month by one within 1 to 12. AnyEdit is sent so the
		/// same clamping and column refresh run, then the text is selected. Other keys, and steps
		/// past the limits, change nothing.
		/// </summary>
		private void dfnPVon_OnWM_KEYUP(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (Sys.wParam == 38) // Up-Arrow
			{
				if (dfnPVon.Number < 12)
				{
					dfnPVon.Number = dfnPVon.Number + 1;
					dfnPVon.SendMessage(SAM.AnyEdit, 0, 0);
					dfnPVon.SendMessage(PM.SETSELTEXT, 0, -1);
					e.Return = 0;
					return;
				}
			}
			else if (Sys.wParam == 40) // Down-Arrow
			{
				if (dfnPVon.Number > 1)
				{
					dfnPVon.Number = dfnPVon.Number - 1;
					dfnPVon.SendMessage(SAM.AnyEdit, 0, 0);
					dfnPVon.SendMessage(PM.SETSELTEXT, 0, -1);
					e.Return = 0;
					return;
				}
			}

			return;
		}

		/// <summary>
		/// Validation always succeeds, but it resets the start month to 1 through the AnyEdit
		/// handler, so each fill starts at month 1.
		/// </summary>
		private void dfnPVon_OnPM_Validate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (dfnPVon.IsEmpty() || dfnPVon.Number != 1)
			{
				dfnPVon.Number = 1;
				dfnPVon.SendMessage(SAM.AnyEdit, 0, 0);
			}

			e.Return = true;
			return;
		}

		private void dfnPBis_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					dfnPBis_OnSAM_Create(sender, e);
					break;
				case SAM.AnyEdit:
					dfnPBis_OnSAM_AnyEdit(sender, e);
					break;
				case WM.KEYUP:
					dfnPBis_OnWM_KEYUP(sender, e);
					break;
				case PM.VALIDATE:
					dfnPBis_OnPM_Validate(sender, e);
					break;
			}
		}

		/// <summary>
		/// The field starts at 12 and disabled, and nMonatBis starts with the same value.
		/// </summary>
		private void dfnPBis_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			dfnPBis.Number = 12;
			nMonatBis = 12;
			dfnPBis.DisableWindow();

			return;
		}

		/// <summary>
		/// Mirror of the start-month handler: 0 or any value above 12 becomes 12, and a value below
		/// the start month is raised to it. Then nMonatBis and the columns follow.
		/// </summary>
		private void dfnPBis_OnSAM_AnyEdit(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (dfnPBis.Number == 0 || dfnPBis.Number > 12)
			{
				dfnPBis.Number = 12;
			}
			else if (dfnPBis.Number < dfnPVon.Number)
			{
				dfnPBis.Number = dfnPVon.Number;
			}

			nMonatBis = dfnPBis.Number;
			ShowHideColumns();

			return;
		}

		/// <summary>
		/// Same arrow-key stepping as for the start month, bounded to 1 to 12.
		/// </summary>
		private void dfnPBis_OnWM_KEYUP(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (Sys.wParam == 38) // Up-Arrow
			{
				if (dfnPBis.Number < 12)
				{
					dfnPBis.Number = dfnPBis.Number + 1;
					dfnPBis.SendMessage(SAM.AnyEdit, 0, 0);
					dfnPBis.SendMessage(PM.SETSELTEXT, 0, -1);
					e.Return = 0;
					return;
				}
			}
			else if (Sys.wParam == 40) // Down-Arrow
			{
				if (dfnPBis.Number > 1)
				{
					dfnPBis.Number = dfnPBis.Number - 1;
					dfnPBis.SendMessage(SAM.AnyEdit, 0, 0);
					dfnPBis.SendMessage(PM.SETSELTEXT, 0, -1);
					e.Return = 0;
					return;
				}
			}

			return;
		}

		/// <summary>
		/// Always succeeds, but resets the end month to 12, so each fill covers months 1 to 12.
		/// </summary>
		private void dfnPBis_OnPM_Validate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (dfnPBis.IsEmpty() || dfnPBis.Number != 12)
			{
				dfnPBis.Number = 12;
				dfnPBis.SendMessage(SAM.AnyEdit, 0, 0);
			}

			e.Return = true;
			return;
		}

		private void cmbBuchkreis_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cmbBuchkreis_OnSAM_Create(sender, e);
					break;
			}
		}

		/// <summary>
		/// Initializes the Buchungskreis list before the base class handles creation. Whether this
		/// combo is visible decides whether the import lines carry a Buchungskreis field.
		/// </summary>
		private void cmbBuchkreis_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cmbBuchkreis.Init(FI_Buchungskreis.Aufrufer_templates, 0);
			Sal.SendClassMessage(SAM.Create, Sys.wParam, Sys.lParam);
			return;
		}

		private void dfsFileName_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case PM.MUSSFELD:
					dfsFileName_OnPM_Mußfeld(sender, e);
					break;
				case SAM.Validate:
					dfsFileName_OnSAM_Validate(sender, e);
					break;
				case PM.F2:
					dfsFileName_OnPM_F2(sender, e);
					break;
				case PM.VALIDATE:
					dfsFileName_OnPM_Validate(sender, e);
					break;
			}
		}

		private void dfsFileName_OnPM_Mußfeld(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			Sal.SendClassMessage(PM.MUSSFELD, 1, 0);
			return;
		}

		/// <summary>
		/// Accepts the field in every case. The empty check is done by the PM.VALIDATE handler when
		/// ValidEingabe runs.
		/// </summary>
		private void dfsFileName_OnSAM_Validate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (Sys.wParam)
			{
				e.Return = 1;
				return;
			}

			e.Return = 1;

			return;
		}

		/// <summary>
		/// Opens the file dialog at the folder of the last choice: if sPfad contains the last file
		/// name, that many characters are cut from its end. Without a path the dialog starts in
		/// gsHeraVerzeichnis. The dialog returns the name in sDatei, the full path in sPfad and the
		/// filter index in the global gnSqlFetch. On success the path goes into the field and the
		/// focus moves to the delimiter.
		/// </summary>
		private void dfsFileName_OnPM_F2(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (sPfad)
			{
				if (sPfad.Scan(sDatei) != -1)
				{
					sPfad = sPfad.Left(sPfad.Length - sDatei.Length);
				}
			}
			else
			{
				sPfad = Var.Statics.gsHeraVerzeichnis;
			}

			if (Sal.DlgOpenFile(this, Basis.Int.NLSTranslate("Quelldatei für Datenimport"), sa_Filters, 
			/* Filters, Anzahl: */ 6, ref Var.Statics.gnSqlFetch, ref sDatei, ref sPfad))
			{
				dfsFileName.Text = sPfad;
				cmbDelimiter.SetFocus();
			}

			return;
		}

		private void dfsFileName_OnPM_Validate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (dfsFileName.IsEmpty())
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie die Importdatei an."));
				return;
			}

			e.Return = true;
			return;
		}

		private void pbAuswahl_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Click:
					pbAuswahl_OnSAM_Click(sender, e);
					break;
			}
		}

		/// <summary>
		/// 16690 equals PM.F2, so the button runs the file field's F2 handler.
		/// </summary>
		private void pbAuswahl_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			dfsFileName.SendMessage( 16690 , Sys.wParam, Sys.lParam);

			return;
		}

		private void cmbDelimiter_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					cmbDelimiter_OnSAM_Create(sender, e);
					break;
				case PM.VALIDATE:
					cmbDelimiter_OnPM_Validate(sender, e);
					break;
			}
		}

		/// <summary>
		/// The order of these three items is the index order that _GetDelimiter maps to ';', tab
		/// and blank. Semicolon is preselected.
		/// </summary>
		private void cmbDelimiter_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			cmbDelimiter.AddListItem(Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Semikolon"));
			cmbDelimiter.AddListItem(Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Tabulator"));
			cmbDelimiter.AddListItem(Pelsaria.PelsaLin.Basis.Int.NLSTranslate("Leerzeichen"));
			cmbDelimiter.SetListSelectedIndex(0);

			return;
		}

		private void cmbDelimiter_OnPM_Validate(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (cmbDelimiter.IsEmpty())
			{
				e.Return = Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Bitte geben Sie das Trennzeichen an."));
				return;
			}

			e.Return = true;
			return;
		}

		private void pbFüllen_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					pbFüllen_OnSAM_Create(sender, e);
					break;
				case SAM.SetFocus:
					pbFüllen_OnSAM_SetFocus(sender, e);
					break;
				case SAM.Click:
					pbFüllen_OnSAM_Click(sender, e);
					break;
			}
		}

		private void pbFüllen_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			pbFüllen.ImageId = Basis.Enums.PIC_ID.SORTIEREN_16;
			pbFüllen.Init(Basis.Int.NLSTranslate("Füllen (F5)"), Basis.Int.NLSTranslate("Daten einlesen"));
			Sal.SendClassMessage(SAM.Create, Sys.wParam, Sys.lParam);
			return;
		}

		private void pbFüllen_OnSAM_SetFocus(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			Sys.hWndMDI.SetStatusBarText( Basis.Int.NLSTranslate("Liest die Datensätze in die Tabelle ein."));

			return;
		}

		/// <summary>
		/// Fills the grid from the file. A previous import is discarded first: the grid is reset,
		/// the row count cleared and save disabled. Once the fields pass validation, a positive
		/// result shows the row count, sends PM.SKIP to both month fields and enables save. A
		/// result of -1 lists the possible causes, mentioning the Buchungskreis only when that
		/// combo is visible.
		/// </summary>
		private void pbFüllen_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			Sal.WaitCursor( true );
			if ( bTxtOk)
			{
				bTxtOk = 0;
				ResetTable();
				dfnRowCount.Clear();

				pbOk.DisableWindow();
			}
			if (ValidEingabe())
			{
				bTxtOk = GetWerteFromTxt();
				if (bTxtOk > 0)
				{
					dfnRowCount.Number = bTxtOk;
					dfnPVon.SendMessage( PM.SKIP, 0, 0);
					dfnPBis.SendMessage( PM.SKIP, 0, 0);

					pbOk.EnableWindow();
					pbOk.SetFocus();
				}
				else if (bTxtOk == -1)
				{
					bTxtOk = 0;

					if (cmbBuchkreis.IsVisible())
					{
						Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Es konnten keine Sätze aus der Importdatei in die Tabelle gelesen werden.\r\n\r\nDies kann folgende Ursachen haben:\r\n- Die Datei enthält keine Datensätze für den angegebenen Buchungskreis\r\noder\r\n- die Datei enthält keine Datensätze für das angegebene Geschäftsjahr\r\noder\r\n- Anzahl und/oder Reihenfolge der Datenfelder ist nicht wie oben angezeigt\r\noder\r\n- Sie haben ein falsches Trennzeichen angegeben\r\noder\r\n- die Importdatei enthält doch (k)eine Überschriftszeile."));
					}
					else
					{
						Basis.Int.MessageInfo(Basis.Int.NLSTranslate("Es konnten keine Sätze aus der Importdatei in die Tabelle gelesen werden.\r\n\r\nDies kann folgende Ursachen haben:\r\n- Die Datei enthält keine Datensätze für das angegebene Geschäftsjahr\r\noder\r\n- Anzahl und/oder Reihenfolge der Datenfelder ist nicht wie oben angezeigt\r\noder\r\n- Sie haben ein falsches Trennzeichen angegeben\r\noder\r\n- die Importdatei enthält doch (k)eine Überschriftszeile."));
					}
				}
			}

			Sal.WaitCursor(false);
			return;
		}

		private void pbOk_WindowActions(object sender, WindowActionsEventArgs e)
		{
			switch (e.ActionType)
			{
				case SAM.Create:
					pbOk_OnSAM_Create(sender, e);
					break;
				case SAM.Click:
					pbOk_OnSAM_Click(sender, e);
					break;
			}
		}

		/// <summary>
		/// Save starts disabled and is enabled only by a successful fill.
		/// </summary>
		private void pbOk_OnSAM_Create(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			pbOk.Init(Basis.Int.NLSTranslate("speichern (Alt+S)"), Basis.Int.NLSTranslate("Änderungen übernehmen"));
			pbOk.DisableWindow();
			Sal.SendClassMessage(SAM.Create, Sys.wParam, Sys.lParam);
			return;
		}

		/// <summary>
		/// Saves only after a successful fill. If the month range is not 1 to 12 the user confirms
		/// first, since new rows get all twelve months but existing rows only the shown ones;
		/// answering No ends without saving. After writing, the NEW, REQFIELD and CHANGED flags are
		/// cleared on the rows, including the REQFIELD marks set while reading.
		/// </summary>
		private void pbOk_OnSAM_Click(object sender, WindowActionsEventArgs e)
		{
			e.Handled = true;

			if (bTxtOk)
			{
				if (dfnPVon.Number != 1 || dfnPBis.Number != 12)
				{
					if (Basis.Int.MessageAsk(Basis.Int.NLSTranslate("Sie haben nicht alle Spalten angezeigt.\r\nBei denjenigen Sätzen, bei denen noch kein Eintrag in der Datenbank vorhanden ist, werden alle Spalten (auch die ausgeblendeten) eingefügt.\r\nBei denjenigen Sätzen, bei denen bereits ein Eintrag in der Datenbank vorhanden ist, werden lediglich die angezeigten Spalten aktualisiert.\r\nMöchten Sie den Import jetzt durchführen?"), MB.YESNO) == Answer.No)
					{
						e.Return = false;
						return;
					}
				}
				Sal.WaitCursor(true);

				WritePlanInDB(nPar_Szenario, sTablePlan);

				SetFlagsAnyRows(ROWFLAG.NEW | ROWFLAG.REQFIELD | ROWFLAG.CHANGED, false, 0, 0);
				pbOk.SetFocus();
				Sal.WaitCursor(false);
			}

			return;
		}

		/// <summary>
		/// Designer code that creates the toolbar fields and the grid columns and sets the column
		/// positions: account 1, name 2, Plan 1 to Plan 12 at 3 to 14. It also wires each control's
		/// WindowActions event to its dispatcher above.
		/// </summary>
		private void InitializeComponent()
		{
			this.dfsAktion = new clsGlobalAktion();
			this.label1 = new clsGlobalLabel();
			this.cmbJahr = new clsGlobalCombo();
			this.label2 = new clsGlobalLabel();
			this.dfnPVon = new clsGlobalEditNumber();
			this.label3 = new clsGlobalLabel();
			this.dfnPBis = new clsGlobalEditNumber();
			this.label4 = new clsGlobalLabel();
			this.cmbBuchkreis = new cbcGlobal_Buchungskreis();
			this.label5 = new clsGlobalLabel();
			this.dfsFileName = new clsGlobalAuswahl();
			this.pbAuswahl = new clsGlobalPBFlatAuswahl();
			this.label6 = new clsGlobalLabel();
			this.cmbDelimiter = new clsGlobalCombo();
			this.pbFüllen = new clsGlobalPBFlat();
			this.pbOk = new clsGlobalPBFlatSpeichern();
			this.cnKonto = new clsColSpr();
			this.csKontoName = new clsColSpr();
			this.cn_Plan1 = new clsGlobalSpalteGeldbetrag();
			this.cn_Plan2 = new clsGlobalSpalteGeldbetrag();
			this.cn_Plan3 = new clsGlobalSpalteGeldbetrag();
			this.cn_Plan4 = new clsGlobalSpalteGeldbetrag();
			this.cn_Plan5 = new clsGlobalSpalteGeldbetrag();
			this.cn_Plan6 = new clsGlobalSpalteGeldbetrag();
			this.cn_Plan7 = new clsGlobalSpalteGeldbetrag();
			this.cn_Plan8 = new clsGlobalSpalteGeldbetrag();
			this.cn_Plan9 = new clsGlobalSpalteGeldbetrag();
			this.cn_Plan10 = new clsGlobalSpalteGeldbetrag();
			this.cn_Plan11 = new clsGlobalSpalteGeldbetrag();
			this.cn_Plan12 = new clsGlobalSpalteGeldbetrag();
			this.ToolBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPelsaria)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSage)).BeginInit();
			this.SuspendLayout();
			//
			// ToolBar
			//
			this.ToolBar.Controls.Add(this.pbOk);
			this.ToolBar.Controls.Add(this.pbFüllen);
			this.ToolBar.Controls.Add(this.cmbBuchkreis);
			this.ToolBar.Controls.Add(this.cmbDelimiter);
			this.ToolBar.Controls.Add(this.dfsFileName);
			this.ToolBar.Controls.Add(this.pbAuswahl);
			this.ToolBar.Controls.Add(this.dfnPBis);
			this.ToolBar.Controls.Add(this.cmbJahr);
			this.ToolBar.Controls.Add(this.label4);
			this.ToolBar.Controls.Add(this.dfnPVon);
			this.ToolBar.Controls.Add(this.label1);
			this.ToolBar.Controls.Add(this.label6);
			this.ToolBar.Controls.Add(this.dfsAktion);
			this.ToolBar.Controls.Add(this.label5);
			this.ToolBar.Controls.Add(this.label3);
			this.ToolBar.Controls.Add(this.label2);
			this.ToolBar.Size = new System.Drawing.Size(934, 90);
			this.ToolBar.Controls.SetChildIndex(this.picSage, 0);
			this.ToolBar.Controls.SetChildIndex(this.picPelsaria, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfnSortierung, 0);
			this.ToolBar.Controls.SetChildIndex(this.lblMaskenName, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbF12, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfsSortierung, 0);
			this.ToolBar.Controls.SetChildIndex(this.label2, 0);
			this.ToolBar.Controls.SetChildIndex(this.label3, 0);
			this.ToolBar.Controls.SetChildIndex(this.label5, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfsAktion, 0);
			this.ToolBar.Controls.SetChildIndex(this.label6, 0);
			this.ToolBar.Controls.SetChildIndex(this.label1, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfnPVon, 0);
			this.ToolBar.Controls.SetChildIndex(this.label4, 0);
			this.ToolBar.Controls.SetChildIndex(this.cmbJahr, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfnPBis, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbEsc, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbAuswahl, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfsFileName, 0);
			this.ToolBar.Controls.SetChildIndex(this.dfnRowCount, 0);
			this.ToolBar.Controls.SetChildIndex(this.cmbDelimiter, 0);
			this.ToolBar.Controls.SetChildIndex(this.cmbBuchkreis, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbFüllen, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbOk, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbÜbernahme, 0);
			this.ToolBar.Controls.SetChildIndex(this.pbExtra, 0);
			//
			// StatusBar
			//
			this.StatusBar.Location = new System.Drawing.Point(0, 412);
			this.StatusBar.Size = new System.Drawing.Size(934, 22);
			//
			// dfnRowCount
			//
			this.dfnRowCount.Location = new System.Drawing.Point(739, 25);
			this.dfnRowCount.Size = new System.Drawing.Size(95, 17);
			this.dfnRowCount.TabIndex = 17;
			this.dfnRowCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// dfnSortierung
			//
			this.dfnSortierung.TabIndex = 18;
			//
			// dfsSortierung
			//
			this.dfsSortierung.TabIndex = 19;
			//
			// pbÜbernahme
			//
			this.pbÜbernahme.AcceleratorKey = System.Windows.Forms.Keys.None;
			this.pbÜbernahme.TabIndex = 20;
			this.pbÜbernahme.Visible = false;
			//
			// pbEsc
			//
			this.pbEsc.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.pbEsc.Location = new System.Drawing.Point(147, 7);
			this.pbEsc.TabIndex = 16;
			this.pbEsc.TransparentColor = System.Drawing.Color.Silver;
			//
			// pbF12
			//
			this.pbF12.TabIndex = 21;
			//
			// lblMaskenName
			//
			this.lblMaskenName.Location = new System.Drawing.Point(710, 14);
			this.lblMaskenName.Size = new System.Drawing.Size(165, 19);
			this.lblMaskenName.Text = "Planwerte importieren";
			this.lblMaskenName.Visible = false;
			//
			// picPelsaria
			//
			this.picPelsaria.Location = new System.Drawing.Point(784, 0);
			//
			// picSage
			//
			this.picSage.Location = new System.Drawing.Point(784, 0);
			//
			// dfsAktion
			//
			this.dfsAktion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dfsAktion.Location = new System.Drawing.Point(0, 45);
			this.dfsAktion.Name = "dfsAktion";
			this.dfsAktion.Size = new System.Drawing.Size(934, 45);
			this.dfsAktion.TabIndex = 0;
			this.dfsAktion.TabStop = false;
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(189, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 14);
			this.label1.TabIndex = 1;
			this.label1.Text = "Geschäfts&jahr:";
			//
			// cmbJahr
			//
			this.cmbJahr.DropDownHeight = 168;
			this.cmbJahr.Location = new System.Drawing.Point(270, 1);
			this.cmbJahr.Name = "cmbJahr";
			this.cmbJahr.Size = new System.Drawing.Size(72, 22);
			this.cmbJahr.TabIndex = 2;
			this.cmbJahr.TabStop = false;
			this.cmbJahr.WindowActions += new WindowActionsEventHandler(this.cmbJahr_WindowActions);
			//
			// label2
			//
			this.label2.Location = new System.Drawing.Point(408, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 14);
			this.label2.TabIndex = 3;
			this.label2.Text = "Monat &von:";
			//
			// dfnPVon
			//
			this.dfnPVon.Location = new System.Drawing.Point(482, 1);
			this.dfnPVon.MaxLength = 2;
			this.dfnPVon.Name = "dfnPVon";
			this.dfnPVon.Size = new System.Drawing.Size(36, 22);
			this.dfnPVon.TabIndex = 4;
			this.dfnPVon.TabStop = false;
			this.dfnPVon.WindowActions += new WindowActionsEventHandler(this.dfnPVon_WindowActions);
			//
			// label3
			//
			this.label3.Location = new System.Drawing.Point(408, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 14);
			this.label3.TabIndex = 5;
			this.label3.Text = "b&is:";
			//
			// dfnPBis
			//
			this.dfnPBis.Location = new System.Drawing.Point(482, 22);
			this.dfnPBis.MaxLength = 2;
			this.dfnPBis.Name = "dfnPBis";
			this.dfnPBis.Size = new System.Drawing.Size(36, 22);
			this.dfnPBis.TabIndex = 6;
			this.dfnPBis.TabStop = false;
			this.dfnPBis.WindowActions += new WindowActionsEventHandler(this.dfnPBis_WindowActions);
			//
			// label4
			//
			this.label4.Location = new System.Drawing.Point(189, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(81, 14);
			this.label4.TabIndex = 7;
			this.label4.Text = "Buch&Kreis:";
			//
			// cmbBuchkreis
			//
			this.cmbBuchkreis.DropDownHeight = 486;
			this.cmbBuchkreis.Location = new System.Drawing.Point(270, 22);
			this.cmbBuchkreis.Name = "cmbBuchkreis";
			this.cmbBuchkreis.Size = new System.Drawing.Size(120, 22);
			this.cmbBuchkreis.TabIndex = 8;
			this.cmbBuchkreis.TabStop = false;
			this.cmbBuchkreis.WindowActions += new WindowActionsEventHandler(this.cmbBuchkreis_WindowActions);
			//
			// label5
			//
			this.label5.Location = new System.Drawing.Point(524, 5);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(85, 14);
			this.label5.TabIndex = 9;
			this.label5.Text = "Import&datei:";
			//
			// dfsFileName
			//
			this.dfsFileName.Location = new System.Drawing.Point(609, 1);
			this.dfsFileName.MaxLength = 255;
			this.dfsFileName.Name = "dfsFileName";
			this.dfsFileName.Size = new System.Drawing.Size(200, 22);
			this.dfsFileName.TabIndex = 10;
			this.dfsFileName.TabStop = false;
			this.dfsFileName.WindowActions += new WindowActionsEventHandler(this.dfsFileName_WindowActions);
			//
			// pbAuswahl
			//
			this.pbAuswahl.AcceleratorKey = System.Windows.Forms.Keys.F2;
			this.pbAuswahl.Location = new System.Drawing.Point(811, 1);
			this.pbAuswahl.Name = "pbAuswahl";
			this.pbAuswahl.Size = new System.Drawing.Size(23, 22);
			this.pbAuswahl.TabIndex = 11;
			this.pbAuswahl.WindowActions += new WindowActionsEventHandler(this.pbAuswahl_WindowActions);
			//
			// label6
			//
			this.label6.Location = new System.Drawing.Point(524, 26);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(85, 14);
			this.label6.TabIndex = 12;
			this.label6.Text = "&Trennzeichen:";
			//
			// cmbDelimiter
			//
			this.cmbDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.cmbDelimiter.Location = new System.Drawing.Point(610, 22);
			this.cmbDelimiter.Name = "cmbDelimiter";
			this.cmbDelimiter.Size = new System.Drawing.Size(126, 22);
			this.cmbDelimiter.TabIndex = 13;
			this.cmbDelimiter.TabStop = false;
			this.cmbDelimiter.WindowActions += new WindowActionsEventHandler(this.cmbDelimiter_WindowActions);
			//
			// pbFüllen
			//
			this.pbFüllen.AcceleratorKey = System.Windows.Forms.Keys.F5;
			this.pbFüllen.ImageName = "refresh.png";
			this.pbFüllen.Location = new System.Drawing.Point(111, 7);
			this.pbFüllen.Name = "pbFüllen";
			this.pbFüllen.TabIndex = 14;
			this.pbFüllen.WindowActions += new WindowActionsEventHandler(this.pbFüllen_WindowActions);
			//
			// pbOk
			//
			this.pbOk.AcceleratorKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
			this.pbOk.ImageName = "floppy_disk.png";
			this.pbOk.Location = new System.Drawing.Point(75, 7);
			this.pbOk.Name = "pbOk";
			this.pbOk.TabIndex = 15;
			this.pbOk.Text = "";
			this.pbOk.WindowActions += new WindowActionsEventHandler(this.pbOk_WindowActions);
			//
			// cnKonto
			//
			this.cnKonto.DataType = DataType.Number;
			this.cnKonto.EditMask = "9999999999";
			this.cnKonto.MaxLength = 10;
			this.cnKonto.Name = "cnKonto";
			this.cnKonto.Position = 1;
			this.cnKonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cnKonto.Title = "Konto";
			this.cnKonto.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cnKonto.Width = 45;
			this.cnKonto.WindowActions += new WindowActionsEventHandler(this.cnKonto_WindowActions);
			//
			// csKontoName
			//
			this.csKontoName.Enabled = false;
			this.csKontoName.Name = "csKontoName";
			this.csKontoName.Position = 2;
			this.csKontoName.Title = "Bezeichnung";
			this.csKontoName.Width = 159;
			//
			// cn_Plan1
			//
			this.cn_Plan1.Name = "cn_Plan1";
			this.cn_Plan1.Position = 3;
			this.cn_Plan1.Title = "Plan 1";
			this.cn_Plan1.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cn_Plan1.WindowActions += new WindowActionsEventHandler(this.cn_Plan1_WindowActions);
			//
			// cn_Plan2
			//
			this.cn_Plan2.Name = "cn_Plan2";
			this.cn_Plan2.Position = 4;
			this.cn_Plan2.Title = "Plan 2";
			this.cn_Plan2.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cn_Plan2.WindowActions += new WindowActionsEventHandler(this.cn_Plan2_WindowActions);
			//
			// cn_Plan3
			//
			this.cn_Plan3.Name = "cn_Plan3";
			this.cn_Plan3.Position = 5;
			this.cn_Plan3.Title = "Plan 3";
			this.cn_Plan3.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cn_Plan3.WindowActions += new WindowActionsEventHandler(this.cn_Plan3_WindowActions);
			//
			// cn_Plan4
			//
			this.cn_Plan4.Name = "cn_Plan4";
			this.cn_Plan4.Position = 6;
			this.cn_Plan4.Title = "Plan 4";
			this.cn_Plan4.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cn_Plan4.WindowActions += new WindowActionsEventHandler(this.cn_Plan4_WindowActions);
			//
			// cn_Plan5
			//
			this.cn_Plan5.Name = "cn_Plan5";
			this.cn_Plan5.Position = 7;
			this.cn_Plan5.Title = "Plan 5";
			this.cn_Plan5.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cn_Plan5.WindowActions += new WindowActionsEventHandler(this.cn_Plan5_WindowActions);
			//
			// cn_Plan6
			//
			this.cn_Plan6.Name = "cn_Plan6";
			this.cn_Plan6.Position = 8;
			this.cn_Plan6.Title = "Plan 6";
			this.cn_Plan6.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cn_Plan6.WindowActions += new WindowActionsEventHandler(this.cn_Plan6_WindowActions);
			//
			// cn_Plan7
			//
			this.cn_Plan7.Name = "cn_Plan7";
			this.cn_Plan7.Position = 9;
			this.cn_Plan7.Title = "Plan 7";
			this.cn_Plan7.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cn_Plan7.WindowActions += new WindowActionsEventHandler(this.cn_Plan7_WindowActions);
			//
			// cn_Plan8
			//
			this.cn_Plan8.Name = "cn_Plan8";
			this.cn_Plan8.Position = 10;
			this.cn_Plan8.Title = "Plan 8";
			this.cn_Plan8.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cn_Plan8.WindowActions += new WindowActionsEventHandler(this.cn_Plan8_WindowActions);
			//
			// cn_Plan9
			//
			this.cn_Plan9.Name = "cn_Plan9";
			this.cn_Plan9.Position = 11;
			this.cn_Plan9.Title = "Plan 9";
			this.cn_Plan9.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cn_Plan9.WindowActions += new WindowActionsEventHandler(this.cn_Plan9_WindowActions);
			//
			// cn_Plan10
			//
			this.cn_Plan10.Name = "cn_Plan10";
			this.cn_Plan10.Position = 12;
			this.cn_Plan10.Title = "Plan 10";
			this.cn_Plan10.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cn_Plan10.WindowActions += new WindowActionsEventHandler(this.cn_Plan10_WindowActions);
			//
			// cn_Plan11
			//
			this.cn_Plan11.Name = "cn_Plan11";
			this.cn_Plan11.Position = 13;
			this.cn_Plan11.Title = "Plan 11";
			this.cn_Plan11.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cn_Plan11.WindowActions += new WindowActionsEventHandler(this.cn_Plan11_WindowActions);
			//
			// cn_Plan12
			//
			this.cn_Plan12.Name = "cn_Plan12";
			this.cn_Plan12.Position = 14;
			this.cn_Plan12.Title = "Plan 12";
			this.cn_Plan12.TitleAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cn_Plan12.WindowActions += new WindowActionsEventHandler(this.cn_Plan12_WindowActions);
			//
			// tblImportPlan
			//
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(934, 434);
			this.Controls.Add(this.cnKonto);
			this.Controls.Add(this.csKontoName);
			this.Controls.Add(this.cn_Plan1);
			this.Controls.Add(this.cn_Plan2);
			this.Controls.Add(this.cn_Plan3);
			this.Controls.Add(this.cn_Plan4);
			this.Controls.Add(this.cn_Plan5);
			this.Controls.Add(this.cn_Plan6);
			this.Controls.Add(this.cn_Plan7);
			this.Controls.Add(this.cn_Plan8);
			this.Controls.Add(this.cn_Plan9);
			this.Controls.Add(this.cn_Plan10);
			this.Controls.Add(this.cn_Plan11);
			this.Controls.Add(this.cn_Plan12);
			this.Name = "tblImportPlan";
			this.Text = "Planwerte importieren";
			this.WindowActions += new WindowActionsEventHandler(this.tblImportPlan_WindowActions);
			this.Controls.SetChildIndex(this.StatusBar, 0);
			this.Controls.SetChildIndex(this.ToolBar, 0);
			this.Controls.SetChildIndex(this.cn_Plan12, 0);
			this.Controls.SetChildIndex(this.cn_Plan11, 0);
			this.Controls.SetChildIndex(this.cn_Plan10, 0);
			this.Controls.SetChildIndex(this.cn_Plan9, 0);
			this.Controls.SetChildIndex(this.cn_Plan8, 0);
			this.Controls.SetChildIndex(this.cn_Plan7, 0);
			this.Controls.SetChildIndex(this.cn_Plan6, 0);
			this.Controls.SetChildIndex(this.cn_Plan5, 0);
			this.Controls.SetChildIndex(this.cn_Plan4, 0);
			this.Controls.SetChildIndex(this.cn_Plan3, 0);
			this.Controls.SetChildIndex(this.cn_Plan2, 0);
			this.Controls.SetChildIndex(this.cn_Plan1, 0);
			this.Controls.SetChildIndex(this.csKontoName, 0);
			this.Controls.SetChildIndex(this.cnKonto, 0);
			this.ToolBar.ResumeLayout(false);
			this.ToolBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPelsaria)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSage)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Besides disposing components, it clears the App.Statics reference only if that still
		/// points to this instance, so a newer window that replaced it keeps its entry.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if ((object)App.Statics.tblImportPlan == (object)this)
			{
				App.Statics.tblImportPlan = null;
			}
			base.Dispose(disposing);
		}
	}
}

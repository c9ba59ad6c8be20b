/*
 * Compares accounting master data of the selected clients against a reference client, and writes
 * every finding to hErrorFile. Each check prepares two statements on the passed handles. The child
 * statement lists all rows of one table for the client in nFirmNo. The master statement looks up
 * the row with the same key at the reference client. Per client the child statement is executed
 * once, and each fetched row triggers one master execution. A missing or differing master row is
 * reported through AnkoWriteError, which receives nFehler by ref. The methods return 1 after all
 * clients are checked and 0 as soon as a prepare or execute fails.
 */
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using System.Windows.Forms;

namespace Pelsaria.PelsaLin.Chefinfo
{
	public partial class frmFMBZuordnung : Pelsaria.PelsaLin.Basis.clsGlobalForm
	{
		/// <summary>
		/// Runs three sections in a fixed order: tax classes, tax types, tax rates. Each section
		/// prepares both handles again, so it replaces the statements of the section before. If a
		/// later prepare or execute fails, the method returns 0, but the earlier sections have
		/// already been written to hErrorFile.
		/// </summary>
		public SalNumber CheckMandBereichSteuer_x(SalSqlHandle hSqlMaster, SalSqlHandle hSqlChild)
		{
			// The locals fields (nFirmNo, nChildRefID, nMasterArt and so on) carry the same names
			// as the :placeholders and INTO targets of the statements below.
			SqlLocals.CheckMandBereichSteuerLocals locals = new SqlLocals.CheckMandBereichSteuerLocals();
			SalNumber result;
			using (new SalContext(this, locals))
			{
				locals.hSqlMaster = hSqlMaster;
				locals.hSqlChild = hSqlChild;
				// Child query: all tax classes of the client in nFirmNo, ordered by ID. nFirmNo is
				// only assigned inside the client loop, so the statement is prepared once here and
				// gets its value at each Execute.
				Basis.Var.Statics.gsSqlString = "SELECT i_st_klasse_refid, si_kennung, c_steuerklasse\r\nFROM fibu_steuerklasse\r\nWHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") + "\r\n" + "ORDER BY i_st_klasse_refid\r\n" + "INTO :nChildRefID, :nChildArt, :sName";
				if (!locals.hSqlChild.Prepare(Basis.Var.Statics.gsSqlString))
				{
					result = 0;
				}
				else
				{
					// Master query: the central client number is concatenated as a literal, while
					// the ID comes from nChildRefID. That field is only filled by a child fetch,
					// so the master statement must be executed after every child row and never
					// before the first one.
					Basis.Var.Statics.gsSqlString = ("SELECT i_st_klasse_refid, si_kennung\r\nFROM fibu_steuerklasse\r\nWHERE i_firm_refid = " + Basis.Var.Statics.GlobalMandant.nMaster + "\r\n" + "AND i_st_klasse_refid = ") + Basis.Int.SqlConvertToInteger(":nChildRefID") + "\r\n" + "INTO :nMasterRefID, :nMasterArt";
					if (!locals.hSqlMaster.Prepare(Basis.Var.Statics.gsSqlString))
					{
						result = 0;
					}
					else
					{
						// Two empty lines and an underlined heading open the section in the error
						// file, before any client block.
						this.hErrorFile.PutString(SalString.Null);
						this.hErrorFile.PutString(SalString.Null);
						this.hErrorFile.PutString("Überprüfung der Steuerklassen");
						this.hErrorFile.PutString("*****************************");
						foreach (var item in Mandanten_ausgewählt)
						{
							locals.nFirmNo = item.nMandant;
							// The central client is skipped, because it is the reference that
							// every other client is compared with.
							if (locals.nFirmNo != Basis.Var.Statics.GlobalMandant.nMaster)
							{
								// An execute failure returns 0 at once and leaves the section
								// incomplete in the error file.
								if (!locals.hSqlChild.Execute())
								{
									result = 0;
									return result;
								}
								this.hErrorFile.PutString(SalString.Null);
								this.hErrorFile.PutString("Mandant Nr. " + locals.nFirmNo.ToString(0));
								this.hErrorFile.PutString("-----------");
								// Reads child rows until FetchNext returns false. A row is
								// compared only when its fetch status is 0.
								while (locals.hSqlChild.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
								{
									if (Basis.Var.Statics.gnSqlFetch == 0)
									{
										if (!locals.hSqlMaster.Execute())
										{
											result = 0;
											return result;
										}
										// The row counts as found only when FetchNext succeeds
										// with status 0. Any other outcome goes to the else
										// branch. Example: a client has class 7, but nMaster has
										// no class 7, so class 7 is reported as existing only at
										// that client.
										if (locals.hSqlMaster.FetchNext(ref Basis.Var.Statics.gnSqlFetch) && (Basis.Var.Statics.gnSqlFetch == 0))
										{
											// For tax classes only si_kennung is compared. The
											// fetched name sName plays no part.
											if (locals.nMasterArt != locals.nChildArt)
											{
												// The tilde-separated list fills ##1, ##2 and ##3 in
												// order, for example "Steuerklasse~7~12" for class 7
												// at client 12. The master ID is used here, which
												// equals the child ID because the lookup matched on
												// it.
												Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist beim Zentralmandant und bei Mandant Nr. ##3 nicht konsistent."), Basis.Int.NLSTranslate("Steuerklasse") + "~" + locals.nMasterRefID.ToString(0) + "~" + locals.nFirmNo.ToString(0)), ref this.nFehler);
											}
										}
										else
										{
											// The master row was not fetched, so the child's
											// nChildRefID identifies the class in the message.
											Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist bei Mandant Nr. ##3 vorhanden, aber nicht beim Zentralmandant."), Basis.Int.NLSTranslate("Steuerklasse") + "~" + locals.nChildRefID.ToString(0) + "~" + locals.nFirmNo.ToString(0)), ref this.nFehler);
										}
									}
								}
							}
						}
						// Tax types reuse the same fields: nChildArt now receives the tax-class
						// reference i_st_klasse_refid, and nChildEG receives si_eg_erwerb.
						Basis.Var.Statics.gsSqlString = "SELECT i_steuerart_refid, i_st_klasse_refid,\r\n\tc_steuerart, si_eg_erwerb\r\nFROM fibu_steuerart\r\nWHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") + "\r\n" + "ORDER BY i_steuerart_refid\r\n" + "INTO :nChildRefID, :nChildArt,\r\n" + "\t:sName, :nChildEG";
						if (!locals.hSqlChild.Prepare(Basis.Var.Statics.gsSqlString))
						{
							result = 0;
						}
						else
						{
							Basis.Var.Statics.gsSqlString = ("SELECT i_steuerart_refid, i_st_klasse_refid, si_eg_erwerb\r\nFROM fibu_steuerart\r\nWHERE i_firm_refid = " + Basis.Var.Statics.GlobalMandant.nMaster + "\r\n" + "AND i_steuerart_refid = ") + Basis.Int.SqlConvertToInteger(":nChildRefID") + "\r\n" + "INTO :nMasterRefID, :nMasterArt, :nMasterEG";
							if (!locals.hSqlMaster.Prepare(Basis.Var.Statics.gsSqlString))
							{
								result = 0;
							}
							else
							{
								this.hErrorFile.PutString(SalString.Null);
								this.hErrorFile.PutString(SalString.Null);
								this.hErrorFile.PutString("Überprüfung der Steuerarten");
								this.hErrorFile.PutString("***************************");
								foreach (var item in Mandanten_ausgewählt)
								{
									locals.nFirmNo = item.nMandant;
									if (locals.nFirmNo != Basis.Var.Statics.GlobalMandant.nMaster)
									{
										if (!locals.hSqlChild.Execute())
										{
											result = 0;
											return result;
										}
										this.hErrorFile.PutString(SalString.Null);
										this.hErrorFile.PutString("Mandant Nr. " + locals.nFirmNo.ToString(0));
										this.hErrorFile.PutString("-----------");
										while (locals.hSqlChild.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
										{
											if (Basis.Var.Statics.gnSqlFetch == 0)
											{
												// Shows the name of the tax type currently being
												// checked in FiHinweis before the master lookup
												// runs.
												Pelsaria.PelsaLin.General.Var.Statics.FiHinweis.Text(locals.sName);
												if (!locals.hSqlMaster.Execute())
												{
													result = 0;
													return result;
												}
												if (locals.hSqlMaster.FetchNext(ref Basis.Var.Statics.gnSqlFetch) && (Basis.Var.Statics.gnSqlFetch == 0))
												{
													// A tax type counts as inconsistent when its class
													// reference or its si_eg_erwerb value differs from
													// the central row.
													if ((locals.nMasterArt != locals.nChildArt) || (locals.nMasterEG != locals.nChildEG) )
													{
														Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist beim Zentralmandant und bei Mandant Nr. ##3 nicht konsistent."), Basis.Int.NLSTranslate("Steuerart") + "~" + locals.nMasterRefID.ToString(0) + "~" + locals.nFirmNo.ToString(0)), ref this.nFehler);
													}
												}
												else
												{
													Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist bei Mandant Nr. ##3 vorhanden, aber nicht beim Zentralmandant."), Basis.Int.NLSTranslate("Steuerart") + "~" + locals.nChildRefID.ToString(0) + "~" + locals.nFirmNo.ToString(0)), ref this.nFehler);
												}
											}
										}
									}
								}
								// Tax rates map ten columns: validity start, rate, tax type, five
								// account numbers and si_ustpos. All of these are compared below.
								Basis.Var.Statics.gsSqlString = "SELECT i_steuer_refid, d_gueltig_von, dec_steuer,\r\n\ti_steuerart_refid, i_steuerkonto,\r\n\ti_skontokonto, i_eg_gegenkonto,\r\n\ti_nnf_steuerkonto, i_nnf_skontokonto, si_ustpos\r\nFROM fibu_steuertabelle\r\nWHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") + "\r\n" + "ORDER BY i_steuer_refid\r\n" + "INTO :nChildRefID, :dtChildBegin, :nChildProz,\r\n" + "\t:nChildArt, :nChildKto1,\r\n" + "\t:nChildKto2, :nChildKto3,\r\n" + "\t:nChildKto4, :nChildKto5, :nChildPos";
								if (!locals.hSqlChild.Prepare(Basis.Var.Statics.gsSqlString))
								{
									result = 0;
								}
								else
								{
									Basis.Var.Statics.gsSqlString = ("SELECT i_steuer_refid, d_gueltig_von, dec_steuer,\r\n\ti_steuerart_refid, i_steuerkonto,\r\n\ti_skontokonto, i_eg_gegenkonto,\r\n\ti_nnf_steuerkonto, i_nnf_skontokonto, si_ustpos\r\nFROM fibu_steuertabelle\r\nWHERE i_firm_refid = " + Basis.Var.Statics.GlobalMandant.nMaster + "\r\n" + "AND i_steuer_refid = ") + Basis.Int.SqlConvertToInteger(":nChildRefID") + "\r\n" + "INTO :nMasterRefID, :dtMasterBegin, :nMasterProz,\r\n" + "\t:nMasterArt, :nMasterKto1,\r\n" + "\t:nMasterKto2, :nMasterKto3,\r\n" + "\t:nMasterKto4, :nMasterKto5, :nMasterPos";
									if (!locals.hSqlMaster.Prepare(Basis.Var.Statics.gsSqlString))
									{
										result = 0;
									}
									else
									{
										this.hErrorFile.PutString(SalString.Null);
										this.hErrorFile.PutString(SalString.Null);
										this.hErrorFile.PutString("Überprüfung der Steuersätze");
										this.hErrorFile.PutString("***************************");
										foreach (var item in Mandanten_ausgewählt)
										{
											locals.nFirmNo = item.nMandant;
											if (locals.nFirmNo != Basis.Var.Statics.GlobalMandant.nMaster)
											{
												if (!locals.hSqlChild.Execute())
												{
													result = 0;
													return result;
												}
												this.hErrorFile.PutString(SalString.Null);
												this.hErrorFile.PutString("Mandant Nr. " + locals.nFirmNo.ToString(0));
												this.hErrorFile.PutString("-----------");
												while (locals.hSqlChild.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
												{
													if (Basis.Var.Statics.gnSqlFetch == 0)
													{
														// FiHinweis shows the translated word Steuersatz
														// followed by the rate ID, because tax rates have no
														// name column.
														Pelsaria.PelsaLin.General.Var.Statics.FiHinweis.Text(Basis.Int.NLSTranslate("Steuersatz") + " " + locals.nChildRefID.ToString(0));
														if (!locals.hSqlMaster.Execute())
														{
															result = 0;
															return result;
														}
														if (locals.hSqlMaster.FetchNext(ref Basis.Var.Statics.gnSqlFetch) && (Basis.Var.Statics.gnSqlFetch == 0))
														{
															// Every fetched field must match. Example: the
															// master has Kto4 = 0 and the child has 1571, which
															// is reported. If both are 0, no difference is
															// counted for Kto4.
															if (locals.nMasterArt != locals.nChildArt || locals.dtMasterBegin != locals.dtChildBegin || locals.nMasterProz != locals.nChildProz || locals.nMasterKto1 != locals.nChildKto1 || locals.nMasterKto2 != locals.nChildKto2 || locals.nMasterKto3 != locals.nChildKto3 || ((locals.nMasterKto4 != 0 || locals.nChildKto4 != 0) && locals.nMasterKto4 != locals.nChildKto4) || ((locals.nMasterKto5 != 0 || locals.nChildKto5 != 0) && locals.nMasterKto5 != locals.nChildKto5) || locals.nMasterPos != locals.nChildPos)
															{
																Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist beim Zentralmandant und bei Mandant Nr. ##3 nicht konsistent."), Basis.Int.NLSTranslate("Steuersatz") + "~" + locals.nMasterRefID.ToString(0) + "~" + locals.nFirmNo.ToString(0)), ref this.nFehler);
															}
														}
														else
														{
															Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist bei Mandant Nr. ##3 vorhanden, aber nicht beim Zentralmandant."), Basis.Int.NLSTranslate("Steuersatz") + "~" + locals.nChildRefID.ToString(0) + "~" + locals.nFirmNo.ToString(0)), ref this.nFehler);
														}
													}
												}
											}
										}
										// Reached only when all three sections have run through
										// every selected client.
										result = 1;
									}
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Checks general-ledger accounts for the clients delivered by Mand instead of
		/// Mandanten_ausgewählt. The reference is gsFirmRefID in the query, and gnFirmRefID is
		/// skipped in the loop, rather than GlobalMandant.nMaster.
		/// </summary>
		public SalNumber CheckMandBereichKonto(SalNumber nParBereich, SalSqlHandle hSqlMaster, SalSqlHandle hSqlChild, Basis.fcGlobal_Mandant Mand)
		{
			SqlLocals.CheckMandBereichKontoLocals locals = new SqlLocals.CheckMandBereichKontoLocals();
			SalNumber result;
			using (new SalContext(this, locals))
			{
				locals.nParBereich = nParBereich;
				locals.hSqlMaster = hSqlMaster;
				locals.hSqlChild = hSqlChild;
				locals.Mand = Mand;
				// Only accounts whose c_kontoart is 'KO' are listed, ordered by account number.
				Basis.Var.Statics.gsSqlString = "SELECT i_konto, i_kennung, c_name\r\nFROM fibu_konto\r\nWHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") + "\r\n" + "AND c_kontoart = '" + "KO" + "'\r\n" + "ORDER BY i_konto\r\n" + "INTO :nChildKonto, :nChildKennung, :sKontoname";
				if (!locals.hSqlChild.Prepare(Basis.Var.Statics.gsSqlString))
				{
					result = 0;
				}
				else
				{
					// The reference client is inserted as the text gsFirmRefID. The account number
					// is taken from nChildKonto at each execute.
					Basis.Var.Statics.gsSqlString = "SELECT i_konto, i_kennung\r\nFROM fibu_konto\r\nWHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" + "AND i_konto = " + Basis.Int.SqlConvertToInteger(":nChildKonto") + "\r\n" + "INTO :nMasterKonto, :nMasterKennung";
					if (!locals.hSqlMaster.Prepare(Basis.Var.Statics.gsSqlString))
					{
						result = 0;
					}
					else
					{
						this.hErrorFile.PutString(SalString.Null);
						this.hErrorFile.PutString(SalString.Null);
						this.hErrorFile.PutString("Überprüfung der Sachkonten");
						this.hErrorFile.PutString("**************************");
						// ResetMIB comes before the loop. GetNextMIB fills nFirmNo, dFirmaInEuro
						// and bAbweichGJ by ref, and the loop ends when it returns false.
						locals.Mand.ResetMIB();
						while (locals.Mand.GetNextMIB(ref locals.nFirmNo, ref locals.dFirmaInEuro, ref locals.bAbweichGJ))
						{
							// The client that matches gnFirmRefID is skipped, so the reference is
							// not compared with itself.
							if (locals.nFirmNo != Basis.Var.Statics.gnFirmRefID)
							{
								if (!locals.hSqlChild.Execute())
								{
									result = 0;
									return result;
								}
								this.hErrorFile.PutString(SalString.Null);
								this.hErrorFile.PutString("Mandant Nr. " + locals.nFirmNo.ToString(0));
								this.hErrorFile.PutString("-----------");
								while (locals.hSqlChild.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
								{
									if (Basis.Var.Statics.gnSqlFetch == 0)
									{
										// The account name is shown in FiHinweis while that
										// account is looked up.
										Pelsaria.PelsaLin.General.Var.Statics.FiHinweis.Text(locals.sKontoname);
										if (!locals.hSqlMaster.Execute())
										{
											result = 0;
											return result;
										}
										if (locals.hSqlMaster.FetchNext(ref Basis.Var.Statics.gnSqlFetch) && (Basis.Var.Statics.gnSqlFetch == 0))
										{
											// Only i_kennung is compared, so a different account
											// name alone is not reported.
											if (locals.nMasterKennung != locals.nChildKennung)
											{
												// ToString("0000") pads the account number to at
												// least four digits, for example 480 becomes "0480".
												// This keeps short numbers aligned in the message.
												Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist beim Zentralmandant und bei Mandant Nr. ##3 nicht konsistent."), Basis.Int.NLSTranslate("Sachkonto") + "~" + locals.nMasterKonto.ToString("0000") + "~" + locals.nFirmNo.ToString(0)), ref this.nFehler);
											}
										}
										else
										{
											Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist bei Mandant Nr. ##3 vorhanden, aber nicht beim Zentralmandant."), Basis.Int.NLSTranslate("Sachkonto") + "~" + locals.nChildKonto.ToString("0000") + "~" + locals.nFirmNo.ToString(0)), ref this.nFehler);
										}
									}
								}
							}
						}
						// Returns 1 after GetNextMIB has returned false and every client has been
						// processed.
						result = 1;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Does the same comparison as CheckMandBereichKonto, but walks Mandanten_ausgewählt and
		/// chooses the reference client through gbOhneFibu. This method does not update FiHinweis.
		/// </summary>
		public SalNumber CheckMandBereichKonto_x(SalSqlHandle hSqlMaster, SalSqlHandle hSqlChild)
		{
			SqlLocals.CheckMandBereichKontoLocals locals = new SqlLocals.CheckMandBereichKontoLocals();
			SalNumber result;
			using (new SalContext(this, locals))
			{
				locals.hSqlMaster = hSqlMaster;
				locals.hSqlChild = hSqlChild;
				Basis.Var.Statics.gsSqlString = "SELECT i_konto, i_kennung, c_name\r\nFROM fibu_konto\r\nWHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") + "\r\n" + "AND c_kontoart = '" + "KO" + "'\r\n" + "ORDER BY i_konto\r\n" + "INTO :nChildKonto, :nChildKennung, :sKontoname";
				if (!locals.hSqlChild.Prepare(Basis.Var.Statics.gsSqlString))
				{
					result = 0;
				}
				else
				{
					SalString sqlString;
					// When gbOhneFibu is 2, the central client nMaster is the reference. Otherwise
					// gsFirmRefID is the reference, as in CheckMandBereichKonto.
					if (Basis.Var.Statics.gbOhneFibu == 2)
					{
						sqlString = "WHERE i_firm_refid = " + Basis.Var.Statics.GlobalMandant.nMaster + "\r\n";
					}
					else
					{
						sqlString = "WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n";
					}
					// The chosen WHERE fragment is spliced between FROM and the account condition,
					// so it must end with a line break.
					Basis.Var.Statics.gsSqlString = "SELECT i_konto, i_kennung\r\nFROM fibu_konto\r\n" + sqlString + "AND i_konto = " + Basis.Int.SqlConvertToInteger(":nChildKonto") + "\r\n" + "INTO :nMasterKonto, :nMasterKennung";
					if (!locals.hSqlMaster.Prepare(Basis.Var.Statics.gsSqlString))
					{
						result = 0;
					}
					else
					{
						this.hErrorFile.PutString(SalString.Null);
						this.hErrorFile.PutString(SalString.Null);
						this.hErrorFile.PutString("Überprüfung der Sachkonten");
						this.hErrorFile.PutString("**************************");
						foreach (var item in Mandanten_ausgewählt)
						{
							locals.nFirmNo = item.nMandant;
							// The skip rule follows the same gbOhneFibu choice as the WHERE
							// fragment. With 2, nMaster is skipped. With any other value,
							// gnFirmRefID is skipped.
							if (((Basis.Var.Statics.gbOhneFibu == 2) && (locals.nFirmNo != Basis.Var.Statics.GlobalMandant.nMaster)) || ((Basis.Var.Statics.gbOhneFibu != 2) && (locals.nFirmNo != Basis.Var.Statics.gnFirmRefID)))
							{
								if (!locals.hSqlChild.Execute())
								{
									result = 0;
									return result;
								}
								this.hErrorFile.PutString(SalString.Null);
								this.hErrorFile.PutString("Mandant Nr. " + locals.nFirmNo.ToString(0));
								this.hErrorFile.PutString("-----------");
								while (locals.hSqlChild.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
								{
									if (Basis.Var.Statics.gnSqlFetch == 0)
									{
										if (!locals.hSqlMaster.Execute())
										{
											result = 0;
											return result;
										}
										if (locals.hSqlMaster.FetchNext(ref Basis.Var.Statics.gnSqlFetch) && (Basis.Var.Statics.gnSqlFetch == 0))
										{
											if (locals.nMasterKennung != locals.nChildKennung)
											{
												Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist beim Zentralmandant und bei Mandant Nr. ##3 nicht konsistent."), Basis.Int.NLSTranslate("Sachkonto") + "~" + locals.nMasterKonto.ToString("0000") + "~" + locals.nFirmNo.ToString(0)), ref this.nFehler);
											}
										}
										else
										{
											// The account was not found at the reference client,
											// so the child's number nChildKonto is reported.
											Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist bei Mandant Nr. ##3 vorhanden, aber nicht beim Zentralmandant."), Basis.Int.NLSTranslate("Sachkonto") + "~" + locals.nChildKonto.ToString("0000") + "~" + locals.nFirmNo.ToString(0)), ref this.nFehler);
										}
									}
								}
							}
						}
						// Returns 1 only after all selected clients are checked. Any earlier
						// prepare or execute failure has already returned 0.
						result = 1;
					}
				}
			}
			return result;
		}
	}
}

using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Windows;
using System.Windows.Forms;

namespace Pelsaria.PelsaLin.Chefinfo
{
	public partial class frmFMBZuordnung : Pelsaria.PelsaLin.Basis.clsGlobalForm
	{
		public SalNumber CheckMandBereichSteuer_x(SalSqlHandle hSqlMaster, SalSqlHandle hSqlChild)
		{
			SqlLocals.CheckMandBereichSteuerLocals a = new SqlLocals.CheckMandBereichSteuerLocals();
			SalNumber result;
			using (new SalContext(this, a))
			{
				a.hSqlMaster = hSqlMaster;
				a.hSqlChild = hSqlChild;
				Basis.Var.Statics.gsSqlString = "SELECT i_st_klasse_refid, si_kennung, c_steuerklasse\r\nFROM fibu_steuerklasse\r\nWHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") + "\r\n" + "ORDER BY i_st_klasse_refid\r\n" + "INTO :nChildRefID, :nChildArt, :sName";
				if (!a.hSqlChild.Prepare(Basis.Var.Statics.gsSqlString))
				{
					result = 0;
				}
				else
				{
					Basis.Var.Statics.gsSqlString = ("SELECT i_st_klasse_refid, si_kennung\r\nFROM fibu_steuerklasse\r\nWHERE i_firm_refid = " + Basis.Var.Statics.GlobalMandant.nMaster + "\r\n" + "AND i_st_klasse_refid = ") + Basis.Int.SqlConvertToInteger(":nChildRefID") + "\r\n" + "INTO :nMasterRefID, :nMasterArt";
					if (!a.hSqlMaster.Prepare(Basis.Var.Statics.gsSqlString))
					{
						result = 0;
					}
					else
					{
						this.hErrorFile.PutString(SalString.Null);
						this.hErrorFile.PutString(SalString.Null);
						this.hErrorFile.PutString("Überprüfung der Steuerklassen");
						this.hErrorFile.PutString("*****************************");
						foreach (var item in Mandanten_ausgewählt)
						{
							a.nFirmNo = item.nMandant;
							if (a.nFirmNo != Basis.Var.Statics.GlobalMandant.nMaster)
							{
								if (!a.hSqlChild.Execute())
								{
									result = 0;
									return result;
								}
								this.hErrorFile.PutString(SalString.Null);
								this.hErrorFile.PutString("Mandant Nr. " + a.nFirmNo.ToString(0));
								this.hErrorFile.PutString("-----------");
								while (a.hSqlChild.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
								{
									if (Basis.Var.Statics.gnSqlFetch == 0)
									{
										if (!a.hSqlMaster.Execute())
										{
											result = 0;
											return result;
										}
										SalBoolean boolean = a.hSqlMaster.FetchNext(ref Basis.Var.Statics.gnSqlFetch);
										if (boolean && (Basis.Var.Statics.gnSqlFetch == 0))
										{
											if (a.nMasterArt != a.nChildArt)
											{
												Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist beim Zentralmandant und bei Mandant Nr. ##3 nicht konsistent."), Basis.Int.NLSTranslate("Steuerklasse") + "~" + a.nMasterRefID.ToString(0) + "~" + a.nFirmNo.ToString(0)), ref this.nFehler);
											}
										}
										else
										{
											Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist bei Mandant Nr. ##3 vorhanden, aber nicht beim Zentralmandant."), Basis.Int.NLSTranslate("Steuerklasse") + "~" + a.nChildRefID.ToString(0) + "~" + a.nFirmNo.ToString(0)), ref this.nFehler);
										}
									}
								}
							}
						}
						Basis.Var.Statics.gsSqlString = "SELECT i_steuerart_refid, i_st_klasse_refid,\r\n\tc_steuerart, si_eg_erwerb\r\nFROM fibu_steuerart\r\nWHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") + "\r\n" + "ORDER BY i_steuerart_refid\r\n" + "INTO :nChildRefID, :nChildArt,\r\n" + "\t:sName, :nChildEG";
						if (!a.hSqlChild.Prepare(Basis.Var.Statics.gsSqlString))
						{
							result = 0;
						}
						else
						{
							Basis.Var.Statics.gsSqlString = ("SELECT i_steuerart_refid, i_st_klasse_refid, si_eg_erwerb\r\nFROM fibu_steuerart\r\nWHERE i_firm_refid = " + Basis.Var.Statics.GlobalMandant.nMaster + "\r\n" + "AND i_steuerart_refid = ") + Basis.Int.SqlConvertToInteger(":nChildRefID") + "\r\n" + "INTO :nMasterRefID, :nMasterArt, :nMasterEG";
							if (!a.hSqlMaster.Prepare(Basis.Var.Statics.gsSqlString))
							{
								result = 0;
							}
							else
							{
								this.hErrorFile.PutString(SalString.Null);
								this.hErrorFile.PutString(SalString.Null);
								this.hErrorFile.PutString("Überprüfung der Steuerarten");
								this.hErrorFile.PutString("***************************");
								foreach (var item2 in Mandanten_ausgewählt)
								{
									a.nFirmNo = item2.nMandant;
									if (a.nFirmNo != Basis.Var.Statics.GlobalMandant.nMaster)
									{
										if (!a.hSqlChild.Execute())
										{
											result = 0;
											return result;
										}
										this.hErrorFile.PutString(SalString.Null);
										this.hErrorFile.PutString("Mandant Nr. " + a.nFirmNo.ToString(0));
										this.hErrorFile.PutString("-----------");
										while (a.hSqlChild.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
										{
											if (Basis.Var.Statics.gnSqlFetch == 0)
											{
												Pelsaria.PelsaLin.General.Var.Statics.FiHinweis.Text(a.sName);
												if (!a.hSqlMaster.Execute())
												{
													result = 0;
													return result;
												}
												SalBoolean boolean2 = a.hSqlMaster.FetchNext(ref Basis.Var.Statics.gnSqlFetch);
												if (boolean2 && (Basis.Var.Statics.gnSqlFetch == 0))
												{
													if ((a.nMasterArt != a.nChildArt) || (a.nMasterEG != a.nChildEG) )
													{
														Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist beim Zentralmandant und bei Mandant Nr. ##3 nicht konsistent."), Basis.Int.NLSTranslate("Steuerart") + "~" + a.nMasterRefID.ToString(0) + "~" + a.nFirmNo.ToString(0)), ref this.nFehler);
													}
												}
												else
												{
													Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist bei Mandant Nr. ##3 vorhanden, aber nicht beim Zentralmandant."), Basis.Int.NLSTranslate("Steuerart") + "~" + a.nChildRefID.ToString(0) + "~" + a.nFirmNo.ToString(0)), ref this.nFehler);
												}
											}
										}
									}
								}
								Basis.Var.Statics.gsSqlString = "SELECT i_steuer_refid, d_gueltig_von, dec_steuer,\r\n\ti_steuerart_refid, i_steuerkonto,\r\n\ti_skontokonto, i_eg_gegenkonto,\r\n\ti_nnf_steuerkonto, i_nnf_skontokonto, si_ustpos\r\nFROM fibu_steuertabelle\r\nWHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") + "\r\n" + "ORDER BY i_steuer_refid\r\n" + "INTO :nChildRefID, :dtChildBegin, :nChildProz,\r\n" + "\t:nChildArt, :nChildKto1,\r\n" + "\t:nChildKto2, :nChildKto3,\r\n" + "\t:nChildKto4, :nChildKto5, :nChildPos";
								if (!a.hSqlChild.Prepare(Basis.Var.Statics.gsSqlString))
								{
									result = 0;
								}
								else
								{
									Basis.Var.Statics.gsSqlString = ("SELECT i_steuer_refid, d_gueltig_von, dec_steuer,\r\n\ti_steuerart_refid, i_steuerkonto,\r\n\ti_skontokonto, i_eg_gegenkonto,\r\n\ti_nnf_steuerkonto, i_nnf_skontokonto, si_ustpos\r\nFROM fibu_steuertabelle\r\nWHERE i_firm_refid = " + Basis.Var.Statics.GlobalMandant.nMaster + "\r\n" + "AND i_steuer_refid = ") + Basis.Int.SqlConvertToInteger(":nChildRefID") + "\r\n" + "INTO :nMasterRefID, :dtMasterBegin, :nMasterProz,\r\n" + "\t:nMasterArt, :nMasterKto1,\r\n" + "\t:nMasterKto2, :nMasterKto3,\r\n" + "\t:nMasterKto4, :nMasterKto5, :nMasterPos";
									if (!a.hSqlMaster.Prepare(Basis.Var.Statics.gsSqlString))
									{
										result = 0;
									}
									else
									{
										this.hErrorFile.PutString(SalString.Null);
										this.hErrorFile.PutString(SalString.Null);
										this.hErrorFile.PutString("Überprüfung der Steuersätze");
										this.hErrorFile.PutString("***************************");
										foreach (var item3 in Mandanten_ausgewählt)
										{
											a.nFirmNo = item3.nMandant;
											if (a.nFirmNo != Basis.Var.Statics.GlobalMandant.nMaster)
											{
												if (!a.hSqlChild.Execute())
												{
													result = 0;
													return result;
												}
												this.hErrorFile.PutString(SalString.Null);
												this.hErrorFile.PutString("Mandant Nr. " + a.nFirmNo.ToString(0));
												this.hErrorFile.PutString("-----------");
												while (a.hSqlChild.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
												{
													if (Basis.Var.Statics.gnSqlFetch == 0)
													{
														Pelsaria.PelsaLin.General.Var.Statics.FiHinweis.Text(Basis.Int.NLSTranslate("Steuersatz") + " " + a.nChildRefID.ToString(0));
														if (!a.hSqlMaster.Execute())
														{
															result = 0;
															return result;
														}
														SalBoolean boolean3 = a.hSqlMaster.FetchNext(ref Basis.Var.Statics.gnSqlFetch);
														if (boolean3 && (Basis.Var.Statics.gnSqlFetch == 0))
														{
															if (a.nMasterArt != a.nChildArt || a.dtMasterBegin != a.dtChildBegin || a.nMasterProz != a.nChildProz || a.nMasterKto1 != a.nChildKto1 || a.nMasterKto2 != a.nChildKto2 || a.nMasterKto3 != a.nChildKto3 || ((a.nMasterKto4 != 0 || a.nChildKto4 != 0) && a.nMasterKto4 != a.nChildKto4) || ((a.nMasterKto5 != 0 || a.nChildKto5 != 0) && a.nMasterKto5 != a.nChildKto5) || a.nMasterPos != a.nChildPos)
															{
																Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist beim Zentralmandant und bei Mandant Nr. ##3 nicht konsistent."), Basis.Int.NLSTranslate("Steuersatz") + "~" + a.nMasterRefID.ToString(0) + "~" + a.nFirmNo.ToString(0)), ref this.nFehler);
															}
														}
														else
														{
															Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist bei Mandant Nr. ##3 vorhanden, aber nicht beim Zentralmandant."), Basis.Int.NLSTranslate("Steuersatz") + "~" + a.nChildRefID.ToString(0) + "~" + a.nFirmNo.ToString(0)), ref this.nFehler);
														}
													}
												}
											}
										}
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

		public SalNumber CheckMandBereichKonto(SalNumber nParBereich, SalSqlHandle hSqlMaster, SalSqlHandle hSqlChild, Basis.fcGlobal_Mandant Mand)
		{
			SqlLocals.CheckMandBereichKontoLocals a = new SqlLocals.CheckMandBereichKontoLocals();
			SalNumber result;
			using (new SalContext(this, a))
			{
				a.nParBereich = nParBereich;
				a.hSqlMaster = hSqlMaster;
				a.hSqlChild = hSqlChild;
				a.Mand = Mand;
				Basis.Var.Statics.gsSqlString = "SELECT i_konto, i_kennung, c_name\r\nFROM fibu_konto\r\nWHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") + "\r\n" + "AND c_kontoart = '" + "KO" + "'\r\n" + "ORDER BY i_konto\r\n" + "INTO :nChildKonto, :nChildKennung, :sKontoname";
				if (!a.hSqlChild.Prepare(Basis.Var.Statics.gsSqlString))
				{
					result = 0;
				}
				else
				{
					Basis.Var.Statics.gsSqlString = "SELECT i_konto, i_kennung\r\nFROM fibu_konto\r\nWHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" + "AND i_konto = " + Basis.Int.SqlConvertToInteger(":nChildKonto") + "\r\n" + "INTO :nMasterKonto, :nMasterKennung";
					if (!a.hSqlMaster.Prepare(Basis.Var.Statics.gsSqlString))
					{
						result = 0;
					}
					else
					{
						this.hErrorFile.PutString(SalString.Null);
						this.hErrorFile.PutString(SalString.Null);
						this.hErrorFile.PutString("Überprüfung der Sachkonten");
						this.hErrorFile.PutString("**************************");
						a.Mand.ResetMIB();
						while (a.Mand.GetNextMIB(ref a.nFirmNo, ref a.dFirmaInEuro, ref a.bAbweichGJ))
						{
							if (a.nFirmNo != Basis.Var.Statics.gnFirmRefID)
							{
								if (!a.hSqlChild.Execute())
								{
									result = 0;
									return result;
								}
								this.hErrorFile.PutString(SalString.Null);
								this.hErrorFile.PutString("Mandant Nr. " + a.nFirmNo.ToString(0));
								this.hErrorFile.PutString("-----------");
								while (a.hSqlChild.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
								{
									if (Basis.Var.Statics.gnSqlFetch == 0)
									{
										Pelsaria.PelsaLin.General.Var.Statics.FiHinweis.Text(a.sKontoname);
										if (!a.hSqlMaster.Execute())
										{
											result = 0;
											return result;
										}
										SalBoolean boolean = a.hSqlMaster.FetchNext(ref Basis.Var.Statics.gnSqlFetch);
										if (boolean && (Basis.Var.Statics.gnSqlFetch == 0))
										{
											if (a.nMasterKennung != a.nChildKennung)
											{
												Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist beim Zentralmandant und bei Mandant Nr. ##3 nicht konsistent."), Basis.Int.NLSTranslate("Sachkonto") + "~" + a.nMasterKonto.ToString("0000") + "~" + a.nFirmNo.ToString(0)), ref this.nFehler);
											}
										}
										else
										{
											Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist bei Mandant Nr. ##3 vorhanden, aber nicht beim Zentralmandant."), Basis.Int.NLSTranslate("Sachkonto") + "~" + a.nChildKonto.ToString("0000") + "~" + a.nFirmNo.ToString(0)), ref this.nFehler);
										}
									}
								}
							}
						}
						result = 1;
					}
				}
			}
			return result;
		}

		public SalNumber CheckMandBereichKonto_x(SalSqlHandle hSqlMaster, SalSqlHandle hSqlChild)
		{
			SqlLocals.CheckMandBereichKontoLocals a = new SqlLocals.CheckMandBereichKontoLocals();
			SalNumber result;
			using (new SalContext(this, a))
			{
				a.hSqlMaster = hSqlMaster;
				a.hSqlChild = hSqlChild;
				Basis.Var.Statics.gsSqlString = "SELECT i_konto, i_kennung, c_name\r\nFROM fibu_konto\r\nWHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") + "\r\n" + "AND c_kontoart = '" + "KO" + "'\r\n" + "ORDER BY i_konto\r\n" + "INTO :nChildKonto, :nChildKennung, :sKontoname";
				if (!a.hSqlChild.Prepare(Basis.Var.Statics.gsSqlString))
				{
					result = 0;
				}
				else
				{
					SalString sqlString;
					if (Basis.Var.Statics.gbOhneFibu == 2)
					{
						sqlString = "WHERE i_firm_refid = " + Basis.Var.Statics.GlobalMandant.nMaster + "\r\n";
					}
					else
					{
						sqlString = "WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n";
					}
					Basis.Var.Statics.gsSqlString = "SELECT i_konto, i_kennung\r\nFROM fibu_konto\r\n" + sqlString + "AND i_konto = " + Basis.Int.SqlConvertToInteger(":nChildKonto") + "\r\n" + "INTO :nMasterKonto, :nMasterKennung";
					if (!a.hSqlMaster.Prepare(Basis.Var.Statics.gsSqlString))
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
							a.nFirmNo = item.nMandant;
							if (((Basis.Var.Statics.gbOhneFibu == 2) && (a.nFirmNo != Basis.Var.Statics.GlobalMandant.nMaster)) || ((Basis.Var.Statics.gbOhneFibu != 2) && (a.nFirmNo != Basis.Var.Statics.gnFirmRefID)))
							{
								if (!a.hSqlChild.Execute())
								{
									result = 0;
									return result;
								}
								this.hErrorFile.PutString(SalString.Null);
								this.hErrorFile.PutString("Mandant Nr. " + a.nFirmNo.ToString(0));
								this.hErrorFile.PutString("-----------");
								while (a.hSqlChild.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
								{
									if (Basis.Var.Statics.gnSqlFetch == 0)
									{
										if (!a.hSqlMaster.Execute())
										{
											result = 0;
											return result;
										}
										SalBoolean item2 = a.hSqlMaster.FetchNext(ref Basis.Var.Statics.gnSqlFetch);
										if (item2 && (Basis.Var.Statics.gnSqlFetch == 0))
										{
											if (a.nMasterKennung != a.nChildKennung)
											{
												Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist beim Zentralmandant und bei Mandant Nr. ##3 nicht konsistent."), Basis.Int.NLSTranslate("Sachkonto") + "~" + a.nMasterKonto.ToString("0000") + "~" + a.nFirmNo.ToString(0)), ref this.nFehler);
											}
										}
										else
										{
											Pelsaria.PelsaLin.General.Int.AnkoWriteError(this.hErrorFile, Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist bei Mandant Nr. ##3 vorhanden, aber nicht beim Zentralmandant."), Basis.Int.NLSTranslate("Sachkonto") + "~" + a.nChildKonto.ToString("0000") + "~" + a.nFirmNo.ToString(0)), ref this.nFehler);
										}
									}
								}
							}
						}
						result = 1;
					}
				}
			}
			return result;
		}
	}
}

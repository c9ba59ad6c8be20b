/*
 * Compares tax master data held by each client company (Mandant) against the central company and
 * writes every difference to an error log. CheckMandBereich opens the log file and two database
 * connections. It then runs the tax, cost-account and account-group steps, closes the log,
 * commits, disconnects, and offers to show the log if errors were counted. CheckMandBereichSteuer
 * checks tax classes, tax types and tax rates in turn: for each client, a query on the child
 * handle lists rows and each row is looked up by ID on the master handle. The form fields nFehler
 * and hErrorFile are shared by these steps, and AnkoWriteError raises nFehler by reference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.XSal;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;
using Pelsaria.PPJ.Runtime.Remoting;
namespace Pelsaria.PelsaLin.Chefinfo
{
	public partial class frmFMBZuordnung : clsGlobalForm
	{
		partial class SqlLocals
		{
			// Lokale Datenobjekte für Funktion "CheckMandBereichSteuer"
			public class CheckMandBereichSteuerLocals1
			{
				/// <summary>
				/// Working variables for CheckMandBereichSteuer. The names match the bind and INTO
				/// variables in its SQL strings, so fetched columns and bound parameters are held
				/// here.
				/// </summary>
				public SalNumber nParBereich;
				public SalSqlHandle hSqlMaster;
				public SalSqlHandle hSqlChild;
				public fcGlobal_Mandant Mand;
				public SalNumber nFirmNo;
				/// <summary>
				/// Filled together with nFirmNo by each GetNextMIB call.
				/// </summary>
				public SalNumber dFirmaInEuro;
				public SalNumber bAbweichGJ;
				/// <summary>
				/// Master/Child pairs hold the same column read from the central company and from
				/// the client, so the two rows can be compared field by field.
				/// </summary>
				public SalNumber nMasterRefID;
				public SalNumber nChildRefID;
				public SalString sName;
				public SalDate dtMasterBegin;
				public SalDate dtChildBegin;
				public SalDecimal nMasterProz;
				public SalDecimal nChildProz;
				public SalNumber nMasterArt;
				public SalNumber nChildArt;
				public SalNumber nMasterKto1;
				public SalNumber nChildKto1;
				public SalNumber nMasterKto2;
				public SalNumber nChildKto2;
				public SalNumber nMasterKto3;
				public SalNumber nChildKto3;
				public SalNumber nMasterKto4;
				public SalNumber nChildKto4;
				public SalNumber nMasterKto5;
				public SalNumber nChildKto5;
				public SalNumber nMasterPos;
				public SalNumber nChildPos;
				public SalNumber nMasterEG;
				public SalNumber nChildEG;

				// Liefert das SQL-Handle für die Funktion "CheckMandBereichSteuer"
				public SalSqlHandle SqlGetHandle(int nSqlID)
				{
					// Maps SQL IDs to handles: 1 is the central (master) connection, 2 is the
					// client (child) connection, and any other ID gives SalSqlHandle.Null.
					switch (nSqlID)
					{
						case 1:
							return hSqlMaster;
						case 2:
							return hSqlChild;
						default:
							return SalSqlHandle.Null;
					}
				}

			} // Ende class CheckMandBereichSteuerLocals
		} // Ende class SqlLocals

		// Deklaration der benutzerdefinierten Funktionen
		private void erzeuge_Mandanten_Liste( System.Collections.Generic.List<fcFiCif_KopfMandant> inList, System.Collections.Generic.List<SalNumber> outList)
		{
			// outList is cleared first, so the result replaces its contents instead of adding to
			// them.
			outList.Clear();
			foreach (fcFiCif_KopfMandant CMandant in inList)
			{
				// Each entry is cast to fcGlobal_Mandant to read nMandant, so only the client
				// numbers are kept, in input order.
				outList.Add( ((fcGlobal_Mandant)CMandant).nMandant );
			}
		} // Ende Funktion

		/// <summary>
		/// Copies one number list into another, keeping order and duplicates. If both arguments are
		/// the same list, the Clear call empties it before the loop runs, so the result is empty.
		/// </summary>
		private void kopiere_Mandanten_Liste( System.Collections.Generic.List<SalNumber> inList, System.Collections.Generic.List<SalNumber>  outList)
		{
			outList.Clear();
			foreach (SalNumber oNMandant in inList)
			{
				outList.Add( oNMandant );
			}
		} // Ende Funktion

		/// <summary>
		/// Returns 1 when nFehler is 0 at the end and 0 otherwise. It also returns 0 early when the
		/// log file or either connection cannot be opened. With no client selected, no check runs,
		/// nFehler stays 0 and the result is 1.
		/// </summary>
		public SalNumber CheckMandBereich(SalNumber nParBereich)
		{
			using( new SalContext( this ) )
			{
				SalSqlHandle hSqlMaster = SalSqlHandle.Null;
				SalSqlHandle hSqlChild = SalSqlHandle.Null;
				General.Var.Statics.FiHinweis.Oben(Basis.Int.NLSTranslate("Überprüfung des Mandantenbereichs"));
				General.Var.Statics.FiHinweis.Text(Basis.Int.NLSTranslate("Überprüfung der Bereichsstruktur"));
				General.Var.Statics.FiHinweis.Unten(Basis.Int.NLSTranslate("Dieser Vorgang kann etwas Zeit in Anspruch nehmen..."));
				// The counter is reset here because the check steps only add to it.
				nFehler = 0;
				if (Mandanten_ausgewählt.Count > 0)
				{
					// The log path is the upper-cased error directory followed by CI_MAND.LOG.
					// gbFehlerLöschen is passed on to the open call.
					sFehlerdatei = Basis.Var.Statics.gsFehlerVerzeichnis.ToUpper() + "CI_MAND.LOG";
					if (!(General.Int.AnkoÖffneFehlerdatei(ref hErrorFile, sFehlerdatei, Basis.Var.Statics.gbFehlerLöschen)))
					{
						General.Var.Statics.FiHinweis.Ende();
						return 0;
					}
					General.Int.AnkoInitFehlerdatei(hErrorFile, Basis.Int.NLSTranslate("Überprüfung des Mandantenbereichs"), 1);
					// gsSqlString is set to the current action before connecting, so a failure can
					// be traced to the connect step.
					Basis.Var.Statics.gsSqlString = "CONNECT";
					if (!(General.Int.FiConnect(ref hSqlMaster)))
					{
						General.Int.AnkoSchließeFehlerdatei(hErrorFile, sFehlerdatei, nFehler);
						General.Var.Statics.FiHinweis.Ende();
						return 0;
					}
					// If the second connection fails, the first one is disconnected before the log
					// is closed, so no handle stays open.
					if (!(General.Int.FiConnect(ref hSqlChild)))
					{
						hSqlMaster.Disconnect();
						General.Int.AnkoSchließeFehlerdatei(hErrorFile, sFehlerdatei, nFehler);
						General.Var.Statics.FiHinweis.Ende();
						return 0;
					}
					General.Var.Statics.FiHinweis.Unten("");
					// The tax step and the account-group step run only when gbOhneFibu is 2. The
					// account-group step also needs nParBereich to be 0 or greater. The
					// cost-account step always runs.
					if (Basis.Var.Statics.gbOhneFibu == 2)
					{
						General.Var.Statics.FiHinweis.Text(Basis.Int.NLSTranslate("Steuerarten"));
						CheckMandBereichSteuer_x(hSqlMaster,
							hSqlChild);
					}
					General.Var.Statics.FiHinweis.Text(Basis.Int.NLSTranslate("Kostenkonten"));
					CheckMandBereichKonto_x(hSqlMaster,
						hSqlChild);
					if (Basis.Var.Statics.gbOhneFibu == 2 && nParBereich >= 0)
					{
						General.Var.Statics.FiHinweis.Text(Basis.Int.NLSTranslate("Kontogruppen"));
						CheckMandBereichKontogruppe_x(hSqlMaster,
							hSqlChild);
					}
					// The log is closed with the final error count before the connections are
					// committed and released. The child is committed and disconnected first, then
					// the master.
					General.Int.AnkoSchließeFehlerdatei(hErrorFile, sFehlerdatei, nFehler);
					Basis.Var.Statics.gsSqlString = "DISCONNECT";
					Basis.Int.GlobalSqlCommit(hSqlChild);
					hSqlChild.Disconnect();
					Basis.Int.GlobalSqlCommit(hSqlMaster);
					hSqlMaster.Disconnect();
				}
				General.Var.Statics.FiHinweis.Ende();
				// The message template gets the log path in place of ##1, and the log is shown
				// only when the user answers Yes.
				if (nFehler != 0 && Basis.Int.MessageAsk(Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("Bei der Überprüfung des Mandantenbereichs sind Fehler aufgetreten!\r\n" + "Fehlerbeschreibungen finden Sie in ##1.\r\n" + "Möchten Sie die Fehlerdatei jetzt gleich ansehen?"), sFehlerdatei), Sys.MB_YesNo) == Sys.IDYES)
				{
					General.Int.AnkoZeigeDatei(sFehlerdatei);
				}
				return Convert.ToInt32(nFehler == 0);
			}
		} // Ende public Funktion
		//! <summary>
		//!  Thema          : Globaldaten
		//!  Beschreibung   : CheckMandBereichSteuer(nParBereich)
		//!                   Überprüft Constraints zwischen Steuerarten vom ZM und MA und schreibt sie in Log-Datei
		//!  Parameter      : nParBereich: SalNumber
		//!                   hSqlMaster: SalSqlHandle (Handle des Zentraldatenbestandes)
		//!                   hSqlChild : SalSqlHandle (Handle des Mandantendatenbestandes)
		//!                   Mand      : ...          (Mandanten Zuweisungs-Objekt)
		//!  Rückgabewert   : nResult: SalNumber (0: Fehler, 1: Ok)
		//! </summary>
		public SalNumber CheckMandBereichSteuer(SalNumber nParBereich,
			SalSqlHandle hSqlMaster,
			SalSqlHandle hSqlChild,
			fcGlobal_Mandant Mand)
		{
			// The locals object is registered with SalContext, so the :name variables in the SQL
			// strings refer to its fields.
			SqlLocals.CheckMandBereichSteuerLocals loc = new SqlLocals.CheckMandBereichSteuerLocals();
			using( new SalContext( this, loc ) )
			{
				loc.nParBereich = nParBereich;
				loc.hSqlMaster = hSqlMaster;
				loc.hSqlChild = hSqlChild;
				loc.Mand = Mand;
				// Per-client query: :nFirmNo is read at each Execute, so preparing once serves
				// every client that GetNextMIB returns.
				Basis.Var.Statics.gsSqlString = ("SELECT i_st_klasse_refid, si_kennung, c_steuerklasse\r\n" + 
					"FROM fibu_steuerklasse\r\n" + 
					"WHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") + "\r\n" + 
					"ORDER BY i_st_klasse_refid\r\n" + 
					"INTO :nChildRefID, :nChildArt, :sName");
				// Any Prepare, Execute or fetch-loop failure in this method returns 0 at once, and
				// later sections are skipped.
				if (!(loc.hSqlChild.Prepare(Basis.Var.Statics.gsSqlString)))
				{
					return 0;
				}
				// The central lookup filters on the global firm ref ID and on :nChildRefID. It
				// must therefore run after a child row is fetched, because that fetch sets the ID
				// being looked up.
				Basis.Var.Statics.gsSqlString = ("SELECT i_st_klasse_refid, si_kennung\r\n" + 
					"FROM fibu_steuerklasse\r\n" + 
					"WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" + 
					"AND i_st_klasse_refid = " + Basis.Int.SqlConvertToInteger(":nChildRefID") + "\r\n" + 
					"INTO :nMasterRefID, :nMasterArt");
				if (!(loc.hSqlMaster.Prepare(Basis.Var.Statics.gsSqlString)))
				{
					return 0;
				}
				hErrorFile.PutString(SalString.Null);
				hErrorFile.PutString(SalString.Null);
				hErrorFile.PutString("Überprüfung der Steuerklassen");
				hErrorFile.PutString("*****************************");
				// ResetMIB restarts the client enumeration. Each of the three sections calls it so
				// that every section walks all clients again.
				loc.Mand.ResetMIB();
				while(loc.Mand.GetNextMIB(ref loc.nFirmNo,
					ref loc.dFirmaInEuro,
					ref loc.bAbweichGJ))
				{
					// The central company itself is skipped, since it would only be compared with
					// itself.
					if (loc.nFirmNo != Basis.Var.Statics.gnFirmRefID)
					{
						if (!(loc.hSqlChild.Execute()))
						{
							return 0;
						}
						hErrorFile.PutString(SalString.Null);
						// The client heading is written even when the client has no rows in this
						// table.
						hErrorFile.PutString("Mandant Nr. " + loc.nFirmNo.ToString(0));
						hErrorFile.PutString("-----------");
						while(loc.hSqlChild.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
						{
							// A row is processed only when FetchNext returns true and the fetch
							// indicator is 0.
							if (Basis.Var.Statics.gnSqlFetch == 0)
							{
								General.Var.Statics.FiHinweis.Text(loc.sName);
								if (!(loc.hSqlMaster.Execute()))
								{
									return 0;
								}
								// If the ID exists in both, the kind fields are compared. If the
								// master fetch gives no row, the entry exists only at the client.
								if (loc.hSqlMaster.FetchNext(ref Basis.Var.Statics.gnSqlFetch) && Basis.Var.Statics.gnSqlFetch == 0)
								{
									if (loc.nMasterArt != loc.nChildArt)
									{
										// Placeholders are joined with "~". For example, tax class
										// 12 at client 3 gives "Steuerklasse~12~3", which fills
										// ##1, ##2 and ##3 in order.
										General.Int.AnkoWriteError(hErrorFile,  Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist beim Zentralmandant und bei Mandant Nr. ##3 nicht konsistent."), (Basis.Int.NLSTranslate("Steuerklasse") + "~" + loc.nMasterRefID.ToString(0) + "~" + loc.nFirmNo.ToString(0))),  ref nFehler);
									}
								}
								else
								{
									// nMasterRefID is not valid here because no master row was
									// read, so the child ID is reported.
									General.Int.AnkoWriteError(hErrorFile,  Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist bei Mandant Nr. ##3 vorhanden, aber nicht beim Zentralmandant."), (Basis.Int.NLSTranslate("Steuerklasse") + "~" + loc.nChildRefID.ToString(0) + "~" + loc.nFirmNo.ToString(0))),  ref nFehler);
								}
							}
						}
					}
				}
				// The tax-type section follows the same pattern and also reads the EG acquisition
				// flag (si_eg_erwerb) into nChildEG and nMasterEG.
				Basis.Var.Statics.gsSqlString = ("SELECT i_steuerart_refid, i_st_klasse_refid,\r\n" + 
					"\tc_steuerart, si_eg_erwerb\r\n" + 
					"FROM fibu_steuerart\r\n" + 
					"WHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") + "\r\n" + 
					"ORDER BY i_steuerart_refid\r\n" + 
					"INTO :nChildRefID, :nChildArt,\r\n" + 
					"\t:sName, :nChildEG");
				if (!(loc.hSqlChild.Prepare(Basis.Var.Statics.gsSqlString)))
				{
					return 0;
				}
				Basis.Var.Statics.gsSqlString = ("SELECT i_steuerart_refid, i_st_klasse_refid, si_eg_erwerb\r\n" + 
					"FROM fibu_steuerart\r\n" + 
					"WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" + 
					"AND i_steuerart_refid = " + Basis.Int.SqlConvertToInteger(":nChildRefID") + "\r\n" + 
					"INTO :nMasterRefID, :nMasterArt, :nMasterEG");
				if (!(loc.hSqlMaster.Prepare(Basis.Var.Statics.gsSqlString)))
				{
					return 0;
				}
				hErrorFile.PutString(SalString.Null);
				hErrorFile.PutString(SalString.Null);
				hErrorFile.PutString("Überprüfung der Steuerarten");
				hErrorFile.PutString("***************************");
				loc.Mand.ResetMIB();
				while(loc.Mand.GetNextMIB(ref loc.nFirmNo,
					ref loc.dFirmaInEuro,
					ref loc.bAbweichGJ))
				{
					if (loc.nFirmNo != Basis.Var.Statics.gnFirmRefID)
					{
						if (!(loc.hSqlChild.Execute()))
						{
							return 0;
						}
						hErrorFile.PutString(SalString.Null);
						hErrorFile.PutString("Mandant Nr. " + loc.nFirmNo.ToString(0));
						hErrorFile.PutString("-----------");
						while(loc.hSqlChild.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
						{
							if (Basis.Var.Statics.gnSqlFetch == 0)
							{
								General.Var.Statics.FiHinweis.Text(loc.sName);
								if (!(loc.hSqlMaster.Execute()))
								{
									return 0;
								}
								if (loc.hSqlMaster.FetchNext(ref Basis.Var.Statics.gnSqlFetch) && Basis.Var.Statics.gnSqlFetch == 0)
								{
									// A tax type counts as inconsistent if either its tax class
									// reference or its EG flag differs.
									if (loc.nMasterArt != loc.nChildArt || loc.nMasterEG != loc.nChildEG)
									{
										General.Int.AnkoWriteError(hErrorFile,  Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist beim Zentralmandant und bei Mandant Nr. ##3 nicht konsistent."), (Basis.Int.NLSTranslate("Steuerart") + "~" + loc.nMasterRefID.ToString(0) + "~" + loc.nFirmNo.ToString(0))),  ref nFehler);
									}
								}
								else
								{
									General.Int.AnkoWriteError(hErrorFile,  Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist bei Mandant Nr. ##3 vorhanden, aber nicht beim Zentralmandant."), (Basis.Int.NLSTranslate("Steuerart") + "~" + loc.nChildRefID.ToString(0) + "~" + loc.nFirmNo.ToString(0))),  ref nFehler);
								}
							}
						}
					}
				}
				// The tax-rate section compares the valid-from date, the percentage, the tax type,
				// the five account columns and the return position (si_ustpos).
				Basis.Var.Statics.gsSqlString = ("SELECT i_steuer_refid, d_gueltig_von, dec_steuer,\r\n" + 
					"\ti_steuerart_refid, i_steuerkonto,\r\n" + 
					"\ti_skontokonto, i_eg_gegenkonto,\r\n" + 
					"\ti_nnf_steuerkonto, i_nnf_skontokonto, si_ustpos\r\n" + 
					"FROM fibu_steuertabelle\r\n" + 
					"WHERE i_firm_refid = " + Basis.Int.SqlConvertToInteger(":nFirmNo") + "\r\n" + 
					"ORDER BY i_steuer_refid\r\n" + 
					"INTO :nChildRefID, :dtChildBegin, :nChildProz,\r\n" + 
					"\t:nChildArt, :nChildKto1,\r\n" + 
					"\t:nChildKto2, :nChildKto3,\r\n" + 
					"\t:nChildKto4, :nChildKto5, :nChildPos");
				if (!(loc.hSqlChild.Prepare(Basis.Var.Statics.gsSqlString)))
				{
					return 0;
				}
				Basis.Var.Statics.gsSqlString = ("SELECT i_steuer_refid, d_gueltig_von, dec_steuer,\r\n" + 
					"\ti_steuerart_refid, i_steuerkonto,\r\n" + 
					"\ti_skontokonto, i_eg_gegenkonto,\r\n" + 
					"\ti_nnf_steuerkonto, i_nnf_skontokonto, si_ustpos\r\n" + 
					"FROM fibu_steuertabelle\r\n" + 
					"WHERE i_firm_refid = " + Basis.Var.Statics.gsFirmRefID + "\r\n" + 
					"AND i_steuer_refid = " + Basis.Int.SqlConvertToInteger(":nChildRefID") + "\r\n" + 
					"INTO :nMasterRefID, :dtMasterBegin, :nMasterProz,\r\n" + 
					"\t:nMasterArt, :nMasterKto1,\r\n" + 
					"\t:nMasterKto2, :nMasterKto3,\r\n" + 
					"\t:nMasterKto4, :nMasterKto5, :nMasterPos");
				if (!(loc.hSqlMaster.Prepare(Basis.Var.Statics.gsSqlString)))
				{
					return 0;
				}
				hErrorFile.PutString(SalString.Null);
				hErrorFile.PutString(SalString.Null);
				hErrorFile.PutString("Überprüfung der Steuersätze");
				hErrorFile.PutString("***************************");
				loc.Mand.ResetMIB();
				while(loc.Mand.GetNextMIB(ref loc.nFirmNo,
					ref loc.dFirmaInEuro,
					ref loc.bAbweichGJ))
				{
					if (loc.nFirmNo != Basis.Var.Statics.gnFirmRefID)
					{
						if (!(loc.hSqlChild.Execute()))
						{
							return 0;
						}
						hErrorFile.PutString(SalString.Null);
						hErrorFile.PutString("Mandant Nr. " + loc.nFirmNo.ToString(0));
						hErrorFile.PutString("-----------");
						while(loc.hSqlChild.FetchNext(ref Basis.Var.Statics.gnSqlFetch))
						{
							if (Basis.Var.Statics.gnSqlFetch == 0)
							{
								// The progress text shows the rate ID because tax rates are not
								// fetched with a name.
								General.Var.Statics.FiHinweis.Text(Basis.Int.NLSTranslate("Steuersatz") + " " + loc.nChildRefID.ToString(0));
								if (!(loc.hSqlMaster.Execute()))
								{
									return 0;
								}
								if (loc.hSqlMaster.FetchNext(ref Basis.Var.Statics.gnSqlFetch) && Basis.Var.Statics.gnSqlFetch == 0)
								{
									// && binds tighter than ||, so accounts 4 and 5 count as a
									// difference only when at least one side is non-zero and the
									// two values differ. The other fields are compared directly,
									// and one differing field is enough for a single error line.
									if (loc.nMasterArt != loc.nChildArt || loc.dtMasterBegin != loc.dtChildBegin || loc.nMasterProz != loc.nChildProz || loc.nMasterKto1 != loc.nChildKto1 || loc.nMasterKto2 != loc.nChildKto2 || loc.nMasterKto3 != loc.nChildKto3 || (loc.nMasterKto4 != 0 || loc.nChildKto4 != 0) && loc.nMasterKto4 != loc.nChildKto4 || (loc.nMasterKto5 != 0 || loc.nChildKto5 != 0) && loc.nMasterKto5 != loc.nChildKto5 || loc.nMasterPos != loc.nChildPos)
									{
										General.Int.AnkoWriteError(hErrorFile,  Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist beim Zentralmandant und bei Mandant Nr. ##3 nicht konsistent."), (Basis.Int.NLSTranslate("Steuersatz") + "~" + loc.nMasterRefID.ToString(0) + "~" + loc.nFirmNo.ToString(0))),  ref nFehler);
									}
								}
								else
								{
									General.Int.AnkoWriteError(hErrorFile,  Basis.Int.NLSStrReplaceX(Basis.Int.NLSTranslate("##1 ##2 ist bei Mandant Nr. ##3 vorhanden, aber nicht beim Zentralmandant."), (Basis.Int.NLSTranslate("Steuersatz") + "~" + loc.nChildRefID.ToString(0) + "~" + loc.nFirmNo.ToString(0))),  ref nFehler);
								}
							}
						}
					}
				}
				// 1 means all three sections ran. Mismatches found are counted in nFehler, not in
				// this return value.
				return 1;
			}
		} // Ende public Funktion
	} // Ende partial class
} // Ende namespace

/*
 * Saves which Mandanten belong to the current Bereich (nBereich) in cif_bereich_mand and carries
 * the change into dependent tables, returning 1 after the commit or 0 as soon as a check, a
 * statement or a user prompt stops it. The old rows of the Bereich are deleted and rewritten from
 * Mandanten_ausgewählt, and the konso columns in other firms' rows are updated. For Bereich 0 in a
 * master or Konsolidierer, the i_masterid links in fibu_firmenwerte are rebuilt, the start dates
 * may move earlier and KORE master data may be copied. For Bereich > 0 the rows in parent groups
 * are rewritten, and for Bereich 0 in a plain master, rows in other firms' structures that point
 * at this firm are brought in line. All statements run one after another on BasisVar.ghSqlGlobal
 * with bind fields on _l, so each Prepare must come before the Execute loop that uses it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.XSal;
using Pelsaria.PelsaLin.Basis;
using static Pelsaria.PelsaLin.Basis.Int;
using BasisInt = Pelsaria.PelsaLin.Basis.Int;
using Pelsaria.PelsaLin.General;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.Chefinfo
{
	/// <summary>
	/// Context class for program '__frmFMBZuordnung'.
	/// All variables of form '__frmFMBZuordnung' are members of this context class, so they can be
	/// accessed by all routines of form '__frmFMBZuordnung'.
	/// </summary>
	public partial class frmFMBZuordnung : clsGlobalForm
	{
		#region function Save_n()

		public SalNumber Save_n()
		{
			#region function Save_n: sql-locals

			// _l is handed to the SalContext below, and the SQL text refers to its fields by
			// :name, both as bind values (mandant, bbereich, untermandant) and as INTO targets
			// (nbereich_über, dtStart, nmand, ...).
			var _l = new SqlLocals.MandantenLocals();

			#endregion

			// kMand is filled only for Bereich 0, with the original selection. Later steps remove
			// every entry that is still selected, so what remains is the set of Mandanten the user
			// deselected.
			List<SalNumber>						kMand		= new List<SalNumber>();
			fcFiCif_KopfMandant	tMandant	= new fcFiCif_KopfMandant();
			// Reset for each selected entry in step 1; it tells whether that entry was already
			// part of the original selection.
			bool								bIsInList	= false;

			using (new SalContext(this, _l))
			{
				// Without a valid Bereich nothing is written and the method returns 0 after the
				// message.
				if (nBereich == SalNumber.Null)
				{
					MessageCancel(NLSTranslate("Es ist kein gültiger Bereich initialisiert."));
					return 0;
				}

				// For a master, any Bereich of 0 or more needs CheckSingleUser on ghSqlFind to
				// pass. A negative nBereich skips this check.
				if (nBereich >= 0 && BasisVar.GlobalMandant.IsMaster() && Int.CheckSingleUser(BasisVar.ghSqlFind) == false)
				{
					MessageCancel(NLSTranslate("Es kann keine Zuordnung in einem Mandantenbereich geändert werden, solange noch andere Benutzer auf der Datenbank aktiv sind."));
					return 0;
				}

				// The snapshot of the original selection is needed only by the Bereich-0 steps
				// further down.
				if (nBereich == 0)
				{
					kMand.Clear();
					kopiere_Mandanten_Liste(Mandanten_ausgewählt_Ursprung, kMand);
				}

				/* Löschen der alten Daten für desen Bereich */
				BasisVar.gsSqlString = "DELETE FROM cif_bereich_mand\r\n" +
								"WHERE i_firm_refid = " + BasisVar.gsFirmRefID + "\r\n" +
								"AND i_bereich_id = " + nBereich.ToString(0);
				// The old rows of this firm and Bereich are removed first, so the insert below
				// writes the complete new set instead of adding to it.
				if (!BasisVar.ghSqlGlobal.PrepareAndExecute(BasisVar.gsSqlString))
				{
					return 0;
				}

				BasisVar.gsSqlString = "INSERT INTO cif_bereich_mand\r\n" +
								"	(i_firm_refid, i_bereich_id, i_firmno, i_bereichno, si_bmand, d_eintritt, d_austritt, " +
								"    c_manipulator, dt_manipulation, c_creator, dt_creation, i_konso_deb, i_konso_kred)\r\n" +
								"VALUES (" + BasisVar.gsFirmRefID + ", " + nBereich.ToString(0) + ", :mandant.nMandant, :mandant.nBereich,  " +
								":bbereich, :mandant.dtEintritt, :mandant.dtAustritt," +
								":mandant.sManipulator, :mandant.dtManipulation, :mandant.sCreator, :mandant.dtCreation, :mandant.n_IC_Debitor, :mandant.n_IC_Kreditor)";
				// Prepared once and executed per entry. Only entries with nEbene 1 are inserted.
				// bbereich marks entries that are themselves Bereiche: an entry nBereich of 3
				// gives 1, a value of 0 gives 0.
				if (!BasisVar.ghSqlGlobal.Prepare(BasisVar.gsSqlString))
					return 0;
				foreach (var tMandant_loopVar in Mandanten_ausgewählt)
				{
					tMandant = tMandant_loopVar;
					// Creator name and time are kept when already set, so they survive the delete
					// and re-insert. Manipulator and manipulation time are always set to the
					// current user and time.
					if (tMandant.sCreator == SalString.Null) tMandant.sCreator = BasisVar.gsFibuBenutzer;
					if (tMandant.dtCreation == SalDateTime.Null) tMandant.dtCreation = SalDateTime.Current;
					tMandant.sManipulator = BasisVar.gsFibuBenutzer;
					tMandant.dtManipulation = SalDateTime.Current;
					if (tMandant.nEbene == 1)
					{
						_l.mandant.Übergabe(tMandant);
						_l.bbereich = tMandant.nBereich > 0 ? 1 : 0;
						if (!BasisVar.ghSqlGlobal.Execute())
							return 0;
					}
				}

				// Carries the selected entries' IC debitor and creditor values into the rows of
				// other firms (i_firm_refid differs) that hold the same firm number under the same
				// Bereich id. It runs for every selected entry, whatever its nEbene.
				BasisVar.gsSqlString = "UPDATE cif_bereich_mand \r\n" +
								"SET i_konso_deb = :mandant.n_IC_Debitor, i_konso_kred = :mandant.n_IC_Kreditor\r\n" +
								"WHERE i_firmno = :mandant.nMandant \r\n  " +
								"AND i_firm_refid != " + BasisVar.gsFirmRefID + "  AND i_bereich_id =" + nBereich.ToString(0);
				if (!BasisVar.ghSqlGlobal.Prepare(BasisVar.gsSqlString))
					return 0;
				foreach (var tMandant_loopVar in Mandanten_ausgewählt)
				{
					tMandant = tMandant_loopVar;
					_l.mandant.Übergabe(tMandant);
					tMandant.sManipulator = BasisVar.gsFibuBenutzer;
					tMandant.dtManipulation = SalDateTime.Current;
					if (!BasisVar.ghSqlGlobal.Execute())
						return 0;
				}

				// Entered for a master, or for a Konsolidierer whose nMandant has a master. The
				// inner work is done only for Bereich 0.
				if (BasisVar.GlobalMandant.IsMaster() || (BasisVar.GlobalMandant.IsKonsolidierer() && BasisVar.GlobalMandant.HasMaster(BasisVar.GlobalMandant.nMandant)))
				{
					if (nBereich == 0)
					{
						/* Machen die abhängigen Mandanten Änderungen im Level 0, so
						 * werden die übergeordneten Mandanten aber vom Master nicht ausgeblendet
						 * und müssen anschließend extra bearbeitet werden.
						 */
						SalString sMaster = "";
						// kUntermandanten holds firm ids as strings. Each of them gets i_masterid
						// = sMaster further down.
						List<SalString> kUntermandanten = new List<SalString>();
						// A master links exactly the selected entries to its own id.
						if (BasisVar.GlobalMandant.IsMaster())
						{
							sMaster = BasisVar.gsFirmRefID;
							foreach (var tMandant_loopVar in Mandanten_ausgewählt)
							{
								tMandant = tMandant_loopVar;
								kUntermandanten.Add(((fcGlobal_Mandant)tMandant).nMandant.ToString(0));
							}
						}
						else
						{
							// A Konsolidierer works on its master's list: it starts from the
							// existing subordinates, adds newly selected ones and drops deselected
							// ones. Example: existing {10,11}, original kMand {11,12}, now
							// selected {12,13} gives {10,11,12,13}, then kMand becomes {11}, so
							// the result is {10,12,13}.
							sMaster = BasisVar.GlobalMandant.nMaster.ToString(0);
							BasisVar.gsSqlString = "SELECT DISTINCT i_firm_refid FROM fibu_firmenwerte WHERE i_masterid = " + sMaster + " AND i_firm_refid <> i_masterid \r\n" +
											" INTO :nbereich_über ";
							if (!BasisVar.ghSqlGlobal.PrepareAndExecute(BasisVar.gsSqlString))
								return 0;
							while (BasisVar.ghSqlGlobal.FetchNext(ref BasisVar.gnSqlFetch))
							{
								kUntermandanten.Add((_l.nbereich_über).ToString(0));
							}
							foreach (var tMandant_loopVar in Mandanten_ausgewählt)
							{
								tMandant = tMandant_loopVar;
								if (!kUntermandanten.Contains(((fcGlobal_Mandant)tMandant).nMandant.ToString(0)))
								{
									kUntermandanten.Add(((fcGlobal_Mandant)tMandant).nMandant.ToString(0));	// in Liste aufnehmen
								}
								kMand.Remove(((fcGlobal_Mandant)tMandant).nMandant);		// Wenn es in nMand vorhanden ist, dann ist es nicht mehr ausgewählt
							}
							foreach (var n in kMand)
							{
								kUntermandanten.Remove(n.ToString(0));		// nMand ist technisch gesehen die Differenzmenge und muss gelöscht werden.
							}
						}

						// All links to sMaster except the master's own row are cleared first, then
						// set again per entry of kUntermandanten. In the reverse order, the clear
						// would wipe the new links.
						BasisVar.gsSqlString = "UPDATE fibu_firmenwerte\r\n" +
										"SET i_masterid = NULL\r\n" +
										"WHERE i_firm_refid != " + sMaster + "\r\n" +
										"AND i_masterid = " + sMaster;
						if (!BasisVar.ghSqlGlobal.PrepareAndExecute(BasisVar.gsSqlString))
						{
							return 0;
						}

						BasisVar.gsSqlString = "UPDATE fibu_firmenwerte\r\n" +
										"SET i_masterid = " + sMaster + "\r\n" +
										"WHERE i_firm_refid = :untermandant";
						if (!BasisVar.ghSqlGlobal.Prepare(BasisVar.gsSqlString))
						{
							return 0;
						}
						foreach (var k in kUntermandanten)
						{
							_l.untermandant = k;					// Der Untermandant wird von BasisVar.GlobalMandant nicht beachtet, daher hier direkt "übergeben"
							if (!BasisVar.ghSqlGlobal.Execute())
								return 0;
						}

						//Änderung im Bereich 0, dann evtl. neuen Jahresanfang an die anderen übergeben.
						BasisVar.gsSqlString = "SELECT MIN(d_beginn)\r\n" +
										"FROM fibu_firmenwerte\r\n" +
										"WHERE i_masterid = " + BasisVar.gsFirmRefID + "\r\n" +
										"INTO :dtStart";
						// Takes the earliest d_beginn among the firms whose i_masterid is
						// gsFirmRefID. A failing execute or fetch returns 0.
						if (!BasisVar.ghSqlGlobal.PrepareAndExecute(BasisVar.gsSqlString) || !BasisVar.ghSqlGlobal.FetchNext(ref BasisVar.gnSqlFetch))
						{
							return 0;
						}
						// Continues only when _l.dtStart converts to true.
						if (_l.dtStart)
						{
							//Startdatum muss Monatserster sein
							if (_l.dtStart.Month() != SalNumber.Max(1, BasisVar.gbFirmaAbweichGeschäftsjahr))
							{
								_l.dtStart = BasisInt.GlobalGetJahresbeginn(BasisInt.GlobalErmJahr(_l.dtStart));
							}

							// The firm start only ever moves earlier. gdtFirmaStart is updated
							// after the statement succeeds, so the global value matches the table.
							if (_l.dtStart < BasisVar.gdtFirmaStart)
							{
								BasisVar.gsSqlString = "UPDATE fibu_firmenwerte\r\n" +
												"SET d_beginn = " + SqlFormatDate(_l.dtStart) + "\r\n" +
												"WHERE i_firm_refid = " + BasisVar.gsFirmRefID;
								if (!BasisVar.ghSqlGlobal.PrepareAndExecute(BasisVar.gsSqlString))
								{
									return 0;
								}
								BasisVar.gdtFirmaStart = _l.dtStart;
							}
							// The same earlier-only rule applies to kr_einstellung when
							// gbFirmaMitKore equals 257. gdtKore_Start is kept in step with the
							// table.
							if (BasisVar.gbFirmaMitKore == 257 && _l.dtStart < BasisVar.gdtKore_Start)
							{
								BasisVar.gsSqlString = "UPDATE kr_einstellung\r\n" +
												"SET d_beginn = " + SqlFormatDate(_l.dtStart) + Pelsaria.PelsaLin.General.Int.SqlManipulationStrX() + "\r\n" +
												"WHERE i_firmid = " + BasisVar.gsFirmRefID;
								if (!BasisVar.ghSqlGlobal.PrepareAndExecute(BasisVar.gsSqlString))
								{
									return 0;
								}
								BasisVar.gdtKore_Start = _l.dtStart;
							}
						}

						/* Abfrage, ob die Mandanten parameter mit den Zentralmandanten abgeglichen werden sollen
						 */
						if (BasisVar.gbFirmaMitKore == 257 && nMandanten.ItemCount() && bMandAdded && MessageAsk(NLSTranslate("Sollen die Stammdaten der KORE Plus aller zugeordneten Mandanten jetzt mit denjenigen des Zentralmandanten abgeglichen werden?" + "\r\n\r\n" + "Ein Abgleich bedeutet, dass diejenigen Kostenarten, Kostenstellen und ggf. Kostenträger der zugeordneten Mandanten, die beim Zentralmandanten noch nicht existieren, dort angelegt werden." + "\r\n" + "Dabei werden bei mehrmaligem Vorkommen eines Stammsatzes die Daten desjenigen Mandanten übernommen, der bei der Abarbeitung der Bereichsliste als erstes vorkommt."), Sys.MB_YesNo) == Sys.IDYES)
						{
							// Reached only when gbFirmaMitKore equals 257, nMandanten has items,
							// bMandAdded is set and the user answers yes. The question is shown
							// only when the checks before it hold. Each selected entry's KORE
							// master data is then copied into the current firm.
							foreach (var tMandant_loopVar in Mandanten_ausgewählt)
							{
								tMandant = tMandant_loopVar;
								// The NOT IN subquery is evaluated again for each statement, so
								// only keys the current firm still lacks are copied. Entries
								// earlier in Mandanten_ausgewählt therefore win over later ones
								// with the same key. Creator is Sql.User with the current time.
								BasisVar.gsSqlString = "INSERT INTO kr_kostenart\r\n" +
												"	(i_firmid, i_koart_refid, c_suche, c_name, si_art, i_gruppe_refid,\r\n" +
												"	si_erloesart, si_fix, c_einheit, dec_kosatz, dec_plansatz, c_zusatz,\r\n" +
												"	si_loeschbar, c_creator, dt_creation)\r\n" +
												"SELECT " + BasisVar.gsFirmRefID + ", i_koart_refid, c_suche, c_name, si_art, i_gruppe_refid,\r\n" +
												"	si_erloesart, si_fix, c_einheit, dec_kosatz, dec_plansatz, c_zusatz,\r\n" +
												"	si_loeschbar, '" + SqlFormatString(Sql.User) + "', " + SqlFormatDateTime(SalDateTime.Current) + "\r\n" +
												"FROM kr_kostenart\r\n" +
												"WHERE i_firmid = " + ((fcGlobal_Mandant)tMandant).nMandant.ToString(0) + "\r\n" +
												"AND i_koart_refid NOT IN (SELECT i_koart_refid FROM kr_kostenart WHERE i_firmid = " + BasisVar.gsFirmRefID + ")";
								if (!BasisVar.ghSqlGlobal.PrepareAndExecute(BasisVar.gsSqlString))
									return 0;

								// Cost centres are copied in the same way, but with dec_saldo set
								// to 0.00 instead of the source balance.
								BasisVar.gsSqlString = "INSERT INTO kr_kostenstelle\r\n" +
												"	(i_firmid, c_kost_refid, c_suche, c_name,\r\n" +
												"	si_art, dec_saldo, si_saldoreset, c_leiter, c_zusatz,\r\n" +
												"	si_loeschbar, c_creator, dt_creation)\r\n" +
												"SELECT " + BasisVar.gsFirmRefID + ", c_kost_refid, c_suche, c_name,\r\n" +
												"	si_art, 0.00, si_saldoreset, c_leiter, c_zusatz,\r\n" +
												"	si_loeschbar, '" + SqlFormatString(Sql.User) + "', " + SqlFormatDateTime(SalDateTime.Current) + "\r\n" +
												"FROM kr_kostenstelle\r\n" +
												"WHERE i_firmid = " + ((fcGlobal_Mandant)tMandant).nMandant.ToString(0) + "\r\n" +
												"AND c_kost_refid NOT IN (SELECT c_kost_refid FROM kr_kostenstelle WHERE i_firmid = " + BasisVar.gsFirmRefID + ")";
								if (!BasisVar.ghSqlGlobal.PrepareAndExecute(BasisVar.gsSqlString))
									return 0;

								//Wenn mit Kostenträger
								if ((bool)Pelsaria.PelsaLin.General.Var.Statics.gbKore_KoTr)
								{
									// Cost carriers are copied only when gbKore_KoTr is set, again
									// with a zero balance.
									BasisVar.gsSqlString = "INSERT INTO kr_kostentraeger\r\n" +
													"	(i_firmid, c_kotr_refid, c_suche, c_name,\r\n" +
													"	dec_saldo, si_saldoreset, c_leiter, c_zusatz,\r\n" +
													"	si_loeschbar, c_creator, dt_creation)\r\n" +
													"SELECT " + BasisVar.gsFirmRefID + ", c_kotr_refid, c_suche, c_name,\r\n" +
													"	0.00, si_saldoreset, c_leiter, c_zusatz,\r\n" +
													"	si_loeschbar, '" + SqlFormatString(Sql.User) + "', " + SqlFormatDateTime(SalDateTime.Current) + "\r\n" +
													"FROM kr_kostentraeger\r\n" +
													"WHERE i_firmid = " + ((fcGlobal_Mandant)tMandant).nMandant.ToString(0) + "\r\n" +
													"AND c_kotr_refid NOT IN (SELECT c_kotr_refid FROM kr_kostentraeger WHERE i_firmid = " + BasisVar.gsFirmRefID + ")";
									if (!BasisVar.ghSqlGlobal.PrepareAndExecute(BasisVar.gsSqlString))
										return 0;
								}
							}
						}
					}
				}
				// For Bereich > 0, finds every group (i_bereich_id) of the current firm that
				// contains this Bereich as i_bereichno.
				if (nBereich > 0)
				{
					//Übergeordnete Gruppe des Bereichs suchen
					BasisVar.gsSqlString = "SELECT DISTINCT i_bereich_id FROM cif_bereich_mand WHERE i_firm_refid = " + BasisVar.gsFirmRefID + " AND i_bereichno = " + nBereich + " INTO :nbereich_über ";
					if (!BasisVar.ghSqlGlobal.PrepareAndExecute(BasisVar.gsSqlString))
						return 0;
					List<SalNumber> nBereiche = new List<SalNumber>();
					while (BasisVar.ghSqlGlobal.FetchNext(ref BasisVar.gnSqlFetch))
					{
						nBereiche.Add(_l.nbereich_über);
					}
					// When parent groups exist, the user must confirm. Answering no returns 0
					// before the commit at the end, after the earlier statements have already run.
					if (nBereiche.Count > 0)
					{
						if (MessageAsk(NLSTranslate("Die Änderung im Bereich ##1 zieht auch Änderungen in übergeordneten Strukturen mit sich.\r\nMöchten Sie fortfahren?", nBereich), Sys.MB_YesNo) == Sys.IDNO)
						{
							return 0;
						}
					}
					//Bereichszuordnung wird für alle Gruppen, die den Bereich enthalten geändert.
					foreach (var uebergeordnet in nBereiche)
					{
						//Zunächst wird in bereich_mand eine ggf. existierende Zeile mit Level > 0 gelöscht
						BasisVar.gsSqlString = "DELETE FROM cif_bereich_mand WHERE i_firm_refid = " + BasisVar.gsFirmRefID + " AND i_bereich_id = " + uebergeordnet.ToString(0) + " AND i_bereichno = " + nBereich.ToString(0);
						// For each parent group, the row of this Bereich is deleted and then
						// rebuilt from the nEbene-1 entries with bbereich 1 and nBereichid =
						// nBereich. The insert is prepared inside the loop because the group id is
						// part of the SQL text.
						if (!BasisVar.ghSqlGlobal.PrepareAndExecute(BasisVar.gsSqlString))
						{
							return 0;
						}
						//Nun wird die Bereichszuordnung für die Mandanten geändert.
						BasisVar.gsSqlString = "INSERT INTO cif_bereich_mand\r\n" +
										"	(i_firm_refid, i_bereich_id, i_firmno, i_bereichno, si_bmand, d_eintritt, d_austritt, " +
										"    c_manipulator, dt_manipulation, c_creator, dt_creation)\r\n" +
										"VALUES (" + BasisVar.gsFirmRefID + ", " + uebergeordnet.ToString(0) + ", \r\n " +
										"        :mandant.nMandant, :mandant.nBereichid, :bbereich, :mandant.dtEintritt, :mandant.dtAustritt, \r\n" +
										"        :mandant.sManipulator, :mandant.dtManipulation, :mandant.sCreator, :mandant.dtCreation)";
						if (!BasisVar.ghSqlGlobal.Prepare(BasisVar.gsSqlString))
						{
							return 0;
						}
						foreach (var tMandant_loopVar in Mandanten_ausgewählt)
						{
							tMandant = tMandant_loopVar;
							if (tMandant.nEbene == 1)
							{
								_l.mandant.Übergabe(tMandant);
								_l.bbereich = 1;
								_l.mandant.nBereichid = nBereich;
								if (!BasisVar.ghSqlGlobal.Execute())
									return 0;
							}
						}
					}
				}

				// Schritt 1 - Für 0-Struktur des aktuellen Mandanten - Ergänzung der Bereichs-0 Zuordnungen mit den Bereichs-2 Zuordnungen
				// Wird nur beim Mandant per se durchgeführt (BasisVar.GlobalMandant.bZentralMandant = True) und nicht bei den Bereichen
				if (nBereich == 0 && BasisVar.GlobalMandant.IsMaster() == true && BasisVar.GlobalMandant.bKonsolidierer == false)
				{
					// Step 1 runs only for Bereich 0 in a master that is not a Konsolidierer. It
					// reads the rows of other firms in which this firm appears as i_firmno, that
					// is, where it is assigned into their structures.
					BasisVar.gsSqlString = "SELECT i_firm_refid, i_bereich_id, si_bmand, i_bereichno FROM cif_bereich_mand WHERE i_firmno = " + BasisVar.gsFirmRefID + " AND  i_firm_refid <> " + BasisVar.gsFirmRefID + " INTO :nmand, :nbereichid, :nbmand, :nbereichno ";
					if (!BasisVar.ghSqlGlobal.PrepareAndExecute(BasisVar.gsSqlString))
					{
						return 0;
					}

					List<fcFiCif_KopfMandant> kMandantenDetail = new List<fcFiCif_KopfMandant>();
					List<fcFiCif_KopfMandant> kMandantenNeu = new List<fcFiCif_KopfMandant>();
					List<SalNumber> kMandZuViel = new List<SalNumber>();

					// Each fetched row becomes an entry whose nMandant is the owning firm
					// (i_firm_refid), with that row's Bereich number, Bereich id and type.
					while (BasisVar.ghSqlGlobal.FetchNext(ref BasisVar.gnSqlFetch))
					{
						_l.mandant.Clear();

						_l.mandant.nBereich = _l.nbereichno;
						_l.mandant.nBereichid = _l.nbereichid;
						_l.mandant.nTyp = _l.nbmand;
						((fcGlobal_Mandant)_l.mandant).nMandant = _l.nmand;

						tMandant = new fcFiCif_KopfMandant();
						tMandant.Übergabe(_l.mandant);
						kMandantenDetail.Add(tMandant);
					}

					// Sind irgendwelche Zuordnungen im Level 0 vorhanden, dann arbeite den Ablauf weiter.
					if (kMandantenDetail.Count > 0)
					{
						// The user is asked only when such rows exist. Answering no returns 0
						// without the commit.
						if (MessageAsk(NLSTranslate("Die Änderung im Zentralmandanten ##1 zieht auch Änderungen in übergeordneten Strukturen mit sich.\r\nMöchten Sie fortfahren?", BasisVar.gsFirmRefID), Sys.MB_YesNo) == Sys.IDNO)
						{
							return 0;
						}

						//Wenn der Mandanten, zu dem die Ebene 0 gehört (über) aktuell schon verknüpft ist, dann zu den Delete-Versionen hinzufügen, ansonsten merken für einen Insert weiter unten
						foreach (var tMandant_loopVar in Mandanten_ausgewählt)
						{
							// Splits the selected entries: entries from the original snapshot go
							// to kMandZuViel and are later removed from kMand, all others go to
							// kMandantenNeu. Example: kMand {4,5} and selected {5,6} gives 6 in
							// kMandantenNeu, 5 in kMandZuViel, and kMand becomes {4}.
							bIsInList = false;

							foreach (var hMand in kMand)
							{
								if (((fcGlobal_Mandant)tMandant_loopVar).nMandant == hMand)
								{
									bIsInList = true;
									break;
								}
							}

							if (!(bIsInList))
							{
								tMandant = new fcFiCif_KopfMandant();
								tMandant.Übergabe(tMandant_loopVar);
								kMandantenNeu.Add(tMandant);
							}
							else
							{
								kMandZuViel.Add(((fcGlobal_Mandant)tMandant_loopVar).nMandant);
							}
						}
						foreach (var n in kMandZuViel)
						{
							kMand.Remove(n);
						}
					}
					else
					{
						// Without such rows, kMandantenNeu stays empty, so the insert loop below
						// does nothing. Only kMand is reduced to the deselected entries.
						foreach (var tMandant_loopVar in Mandanten_ausgewählt)
						{
							kMand.Remove(((fcGlobal_Mandant)tMandant_loopVar).nMandant);
						}
					}

					//Lösche alle Einträge aus cif_bereich_mand aus denen der aktuelle Mandanten noch übergeordnet ist (bereichno > 0)
					BasisVar.gsSqlString = "Delete FROM cif_bereich_mand WHERE i_firmno = :nbereich_über AND i_firm_refid <> " + BasisVar.gsFirmRefID;
					// For each deselected firm, removes the rows of other firms in which it
					// appears as i_firmno.
					if (!BasisVar.ghSqlGlobal.Prepare(BasisVar.gsSqlString))
						return 0;
					foreach (var n in kMand)
					{
						_l.nbereich_über = n;
						if (!BasisVar.ghSqlGlobal.Execute())
							return 0;
					}

					// Einträge für die fehlenden Mandanten hinzufügen
					BasisVar.gsSqlString = "INSERT INTO cif_bereich_mand\r\n" +
									"	    (i_firm_refid, i_bereich_id, i_firmno, i_bereichno, \r\n        " +
									"si_bmand, d_eintritt, d_austritt, \r\n        " +
									"c_manipulator, dt_manipulation, c_creator, dt_creation)\r\n" +
									"VALUES (:mandant.nMandant, :mandant.nBereichid, :nbereich_über, :mandant.nBereich,\r\n        " +
									":mandant.nTyp, :mandant.dtEintritt, :mandant.dtAustritt, \r\n        " +
									":mandant.sManipulator, :mandant.dtManipulation, :mandant.sCreator, :mandant.dtCreation)";
					// The columns are bound as owning firm → i_firm_refid, nBereichid →
					// i_bereich_id and nbereich_über → i_firmno. Each existing row is paired with
					// each newly selected entry, so 2 rows and 3 new entries give 6 inserts.
					if (!BasisVar.ghSqlGlobal.Prepare(BasisVar.gsSqlString))
						return 0;
					foreach (var im_mandant in kMandantenDetail)
					{
						foreach (var zu_mandant in kMandantenNeu)
						{
							_l.mandant.Clear();
							_l.mandant.Übergabe(zu_mandant);
							_l.mandant.nBereich = im_mandant.nBereich;
							_l.mandant.nBereichid = im_mandant.nBereichid;
							_l.nbereich_über = ((fcGlobal_Mandant)zu_mandant).nMandant;
							((fcGlobal_Mandant)_l.mandant).nMandant = ((fcGlobal_Mandant)im_mandant).nMandant;
							_l.mandant.nTyp = im_mandant.nTyp;
							if (!BasisVar.ghSqlGlobal.Execute())
								return 0;
						}
					}
				}
				// ENDE Schritt 1

				// Schritt 2 - Refresh IC Struktur
				if (!IC_Struktur.save())
					return 0;
				// Reached only after IC_Struktur.save succeeds. This is the method's only commit,
				// and 1 is returned only when it succeeds.
				BasisVar.gsSqlString = "COMMIT";
				if (!GlobalSqlCommit(BasisVar.ghSqlGlobal))
				{
					return 0;
				}
				return 1;
			} // using (SalContext)
		}

		#endregion
	}
}

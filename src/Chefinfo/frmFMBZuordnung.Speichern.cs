/*
 * Keeps the assignment of mandants to an area (Bereich) of the current firm in step between a
 * table window, an in-memory list and the database. Übertrage_auf_Tabelle renders the list into
 * the table, and Lösche_aus_Liste applies deletion marks to the list. The Get…StrX and
 * GetBezeichnung helpers look up area IDs and names by building SQL in the shared
 * Var.Statics.gsSqlString and running it on ghSqlFind. Save rewrites the area's rows on
 * ghSqlGlobal, may move start dates and copy KORE master data, and commits only if every step
 * before it succeeded. Each query overwrites gsSqlString, so statements must be run one after
 * another.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.Xml;
using Pelsaria.PPJ.Runtime.XSal;
using Pelsaria.PPJ.Runtime.XSal.DataConnector;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.General;
using Var = Pelsaria.PelsaLin.Basis.Var;




namespace Pelsaria.PelsaLin.Chefinfo
{
#pragma warning restore 1591

	///<summary>
	///Stellt die Funktion zum Auswählen der einem Bereich zugeordneten Mandanten bereit. Sie kann im Modus 
	///"Chef" eventuell auch der Konfiguration der ZSV-Firmen dienen.
	///</summary>
#pragma warning disable 1591

	///<summary>Form für Arbeit im Zentralmandanten.</summary>
	///<history>
	/// <hversion value="6.2" refid="0022">
	///  <hfeature ref="0022.0041">
	///   Die Bereichsbehandlung wird auf den Kocen Plus-Mode zugeschnitten. Alle Bereichsfunktionen der 
	///   klassischen Kostenstellenrechnung werden dafür entfernt.
	///  </hfeature>
	///  <hfeature ref="0022.0110">
	///   ZSV-Sonderfall beseitigt.
	///  </hfeature>
	///  </hversion>
	///  <hversion value="6.3" refid="0023">
	///  <hfeature ref="0023.0030">
	///   Bereich kann auch ohne erneuten Anmeldevorgang bei gleicher Rolle auch mehrfach ausgewählt werden; nach der Eingabe des Datums wird 
	///   das Fenster neu aufgebaut.
	///  </hfeature>
	///  <hfeature ref="0023.0125">
	///   Störende Gültigkeitsprüfung in "Eintrittsdatum" beim Eingeben des Monats einer unvollständigen Datumseingabe beseitigt.
	///  </hfeature>
	///  <hfeature ref="0023.0346">
	///   Behandlung von "C_NAME2" im Kostenstellenmodus korrigiert.
	///  </hfeature>
	///  </hversion>
	///  <hversion value="7.7.7" refid="0077">
	///  <hproblem ref="0077.0003">
	///   Fehler beim Laden des Standardbereichs: falscher Firmenname herbeigeholt.
	///  </hproblem>
	///  </hversion>
	///  <hversion value="7.7.9" refid="0079">
	///  <hfeature ref="0079.0004">
	///  Der Aufruf von NLSTranslate() wurde auf den Basis-Service im Mode UNICODE umgestellt.
	///  </hfeature>
	///  </hversion>
	///  </history>
	public 
	   partial class frmFMBZuordnung : Pelsaria.PelsaLin.Basis.clsGlobalForm
	 {

	///<summary>Liest die Werte aus der Spalte nMandant und trägt sie in die entsprechenden Spalten ein</summary>
	///<history>
	///<hversion value="5.8.3" refid="0067">
	///<hproblem ref="0067.0021">Futore werden markiert angezeigt</hproblem>
	///</hversion>
	///</history>
	public bool Übertrage_auf_Tabelle(tblMandanten_TableWindow mandantentabelle,List<fcFiCif_KopfMandant> mandantenliste)
	{Pelsaria.PPJ.Runtime.SalNumber hZeile = -1;

		// Clearing the table first makes the rows match the list exactly, so calling this again
		// does not duplicate entries.
		mandantentabelle.ResetTable();
		foreach (fcFiCif_KopfMandant item in mandantenliste) {

			// Each list entry gets one new row, and its handle hZeile is used later for the row
			// colour and flags.
			hZeile = mandantentabelle.InsertRow( 0x7FFF1590 );
			mandantentabelle._Super.SetRowFlags( hZeile, 8, false );

			// Adds two spaces of indentation for each level above 1 to the cell text before the
			// number. For example, nEbene 3 runs the loop for i=2 and i=3, giving four spaces
			// before the mandant number. Level 1 or lower adds nothing.
			for ( int i = 2 ; i <= item.nEbene ; i++ ) {
			   mandantentabelle.cnMandant.Text = mandantentabelle.cnMandant.Text + @"  ";
			}
			mandantentabelle.cnMandant.Text = mandantentabelle.cnMandant.Text + item.nMandant.ToString();
			mandantentabelle.csFirmenname.Text = item.sFirmenname;
			mandantentabelle.csKontenrahmen.Text = item.sKontenrahmen;

			mandantentabelle.dtAustrittsdatum.DateTime = item.dtAustritt;
			mandantentabelle.dtEintrittsdatum.DateTime = item.dtEintritt;
			// A null or zero IC debtor number shows as an empty cell rather than "0"; the creditor
			// below is handled the same way.
			if (item.n_IC_Debitor.IsNull || item.n_IC_Debitor==0)
				mandantentabelle.cnIC_Debitor.Text = @"";
			else
				mandantentabelle.cnIC_Debitor.Number = item.n_IC_Debitor;
			if (item.n_IC_Kreditor.IsNull || item.n_IC_Kreditor==0)
				mandantentabelle.cnIC_Kreditor.Text = @"";
			else
				mandantentabelle.cnIC_Kreditor.Number = item.n_IC_Kreditor;
			// Any nTyp other than 1, 2 or 3 is labelled "Mandant".
			switch((int)item.nTyp) {
			    case 1:
			        mandantentabelle.csTyp.Text = Basis.Int.NLSTranslate("Zentralmandant");
						break;
			    case 2:
			        mandantentabelle.csTyp.Text = Basis.Int.NLSTranslate("Konsolidierer");
						break;
				case 3:
			        mandantentabelle.csTyp.Text = Basis.Int.NLSTranslate("Konsolidierer und Zentralmandant");
						break;
			    default :
			        mandantentabelle.csTyp.Text = Basis.Int.NLSTranslate("Mandant");
						break;
			}
			// An entry taken over from another area gets its origin appended. For example,
			// nBereich 5 with name "Nord" adds " aus Bereich 5: Nord".
			if (item.nBereich>0) {
              mandantentabelle.csTyp.Text+=@" aus Bereich "+item.nBereich+": "+item.sBereich_Name;
			}
			if (item.bZSV) {
				Vis.TblSetRowColor(tblMandanten_ausgewählt,hZeile,0x00FF0000);
				if (item.nMandant!=item.bZSV)
               mandantentabelle.csTyp.Text+=Basis.Int.NLSTranslate(@" ZSV: ")+item.bZSV.ToString();
			}
			if (item.bgeändert) {
			   mandantentabelle._Super.SetRowFlags( hZeile,0x4,true );
			}
		}
     // No path returns false; the result is always true.
     return true;
	}

	///<summary>Löscht die aus der Liste zu löschenden Einträge und aktualisiert die Tabelle</summary>
	///<history>
  ///  <hversion value="5.8.45" refid="0067">
  ///  <hproblem ref="0067.0038">
  ///   12.11.2012 Ebene bei gelöschten Mandanten nicht zurücksetzen und Stamm-/Zweigfunktionalität 
  ///   wieder eingebaut.
  ///  </hproblem>
  ///  </hversion>
  ///</history>
	public  bool Lösche_aus_Liste(List<fcFiCif_KopfMandant> mandantenliste)
	{


	  // Mandant[i_mandantno/i_firm_refid] gelöscht und Ebene Mandant[i_bereichno/i_bereich_id] =1 bzw. 2
	 // dann Bereich[i_bereich_id]ist Stamm und auch alle Zweige aus Mandant[i_bereichno/i_bereich_id]
	int i = 0;
	   // First pass: an entry with nEbene greater than 1 after a deleted entry is counted as its
	   // sub-entry and is marked for deletion too. This goes on until the next entry at level 1 or
	   // lower. After the inner loop, i already points at that entry, which the outer loop then
	   // checks itself. Example: levels [1 deleted, 2, 2, 1, 2] mark indices 1 and 2, and index 4
	   // stays.
	   while (i<mandantenliste.Count) {
	     if (mandantenliste[i].blöschen) {
	       i++;
           while (i<mandantenliste.Count &&
                  mandantenliste[i].nEbene>1) {
              mandantenliste[i].blöschen=true;
			  i++;
		   }
		 }
		 else
		   i++;
	   }

	  // Lösche die markierten Einträge
	  i = 0;
	  // i advances only when an entry is kept, because RemoveAt shifts the following entries down
	  // into position i.
	  while(i<mandantenliste.Count) {
		  if (mandantenliste[i].blöschen)
		     mandantenliste.RemoveAt(i);
		  else
		     i++;
	  }



	  // Zeilenindex abichern
	  selektierte_Zeilen.Clear();
	  // selektierte_Zeilen is rebuilt from the bmarkiert flags after removal, so the stored
	  // indices are positions in the shortened list.
	  for (int i2 = 0 ; i2 < mandantenliste.Count ; i2++ ) {
		if (mandantenliste[i2].bmarkiert) {
			Selektierte_Zeile item = new Selektierte_Zeile();

			item.index=i2;
			selektierte_Zeilen.Add(item);
		}
	  }

	  return true;
	}

	///<returns>kann NULL sein</returns>
	///<history>
  ///  <hversion value="7.7.7" refid="0077">
  ///  <hproblem ref="0077.0003">Fehler beim Laden des Standardbereichs: falscher Firmenname 
  ///   herbeigeholt.</hproblem>
  ///  </hversion>
  ///</history>
	public  SalString GetBereichIDStrX(SalString sParName)
	{
	   SqlLocals.GetBereichIDStrXLocals l = new SqlLocals.GetBereichIDStrXLocals();
	   using (new SalContext(this,l)) {
	     l.sParName=sParName;

	   // Looks up the area by its name within the current firm gsFirmRefID, with the name escaped
	   // by SqlFormatString. INTO writes the result into l.nBereichID, which the SalContext binds
	   // to the locals.
	   Var.Statics.gsSqlString=@"SELECT i_bereich_id
FROM cif_bereich_kopf
WHERE i_firm_refid = "+Var.Statics.gsFirmRefID+@"
"+   @"AND c_name = '"+Basis.Int.SqlFormatString(l.sParName)+@"'
"+   @"INTO :nBereichID";
	   // Only the first fetched row is used, and its ID is returned without decimals. If execution
	   // fails or no row exists, the result is SalString.Null.
	   if (Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString) && Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch))
	   {
	     return l.nBereichID.ToString(0);
	   }
	   return SalString.Null;
	   }
	}

	/// <summary>
	/// Passes 1 as bParBereich to GetBezeichnung, so nPar_Bereich is read as an area ID, and
	/// returns Null when no name is found.
	/// </summary>
	public  SalString GetBereichStrX(SalNumber nPar_Bereich)
	{

      SalString sBezeichnung = @"";
	   using (new SalContext(this)) {

		  if (GetBezeichnung(nPar_Bereich, 1, ref sBezeichnung)) {
			 return sBezeichnung;
		  }
		  return SalString.Null;
	   }
	}

	///<returns>kann NULL sein</returns>
	///<history>
  ///  <hversion value="6.3" refid="0023">
  ///  <hfeature ref="0023.0346">
  ///   Behandlung von "C_NAME2" im Kostenstellenmodus korrigiert.
  ///  </hfeature>
  ///  </hversion>
  ///</history>
	public SalNumber GetBezeichnung(SalNumber nParFirma,SalNumber bParBereich, ref SalString sRParName)
	{
	   SqlLocals.GetBezeichnungLocals l = new SqlLocals.GetBezeichnungLocals();
	   using (new SalContext(this,l)) {
	    try {
	     l.nParFirma = nParFirma;
	     l.bParBereich = bParBereich;
	     l.sRParName = sRParName;

			// The output is reset to Null before the query so an earlier value cannot leak out
			// when nothing is found. The finally block copies l.sRParName back to the ref
			// parameter on every exit.
			l.sRParName=SalString.Null;
			// A nonzero bParBereich treats nParFirma as an area ID within the current firm.
			// Otherwise nParFirma is used as the firm refid in fibu_firmendaten, and both name
			// columns are read.
			if (bParBereich) {
			  Var.Statics.gsSqlString=@"SELECT c_name
FROM cif_bereich_kopf
WHERE i_firm_refid = "+Var.Statics.gsFirmRefID+@"
"+   @"AND i_bereich_id = "+nParFirma.ToString(0)+@"
"+   			   		   @"INTO :sRParName";
			} else {
			  Var.Statics.gsSqlString=@"SELECT c_name1, c_name2
FROM fibu_firmendaten
WHERE i_firm_refid = "+nParFirma.ToString(0)+@"
"+   @"INTO :sRParName, :sName2";
			}

			if (Var.Statics.ghSqlFind.PrepareAndExecute(Var.Statics.gsSqlString) && Var.Statics.ghSqlFind.FetchNext(ref Var.Statics.gnSqlFetch))
			{
			// If a second name exists, it is appended after a space, so "A" and "B" become "A B".
			if (l.sName2)
  			  l.sRParName=l.sRParName+@" "+l.sName2;
			  // Returns 1 when a row was fetched and 0 otherwise; sRParName then stays Null.
			  return 1;
			}
			return 0;
		 } finally {
		    sRParName = l.sRParName;
		 }
	   }
	}

	///<returns>kann NULL sein</returns>
	public  SalString GetFirmStrX(SalString sParFirmInfo)
	{
	    SalNumber nZeile = 0;
		SalString sFirma = @"";

	   using (new SalContext(this)) {
			// Takes the text before the first space and returns it only if it is numeric. "1234
			// Firma" gives Scan 4, then Left(4) "1234", which is returned. "Firma 12" gives
			// "Firma", so the result is Null.
			nZeile=sParFirmInfo.Scan(@" ");
			sFirma=sParFirmInfo.Left((int)nZeile);
			if (sFirma.IsValidNumber()) {
			   return sFirma;
			}

		   return SalString.Null;
	   }
	}

	///		<summary>Speicherung am Server verlangt!!!</summary>
	public SalNumber Save()
	{
	   SqlLocals.MandantenLocals l = new SqlLocals.MandantenLocals();
	   using (new SalContext(this,l)) {

		// A Null nBereich means no area was loaded, so nothing is written and 0 is returned.
		if (nBereich==SalNumber.Null) {
		  Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Es ist kein gültiger Bereich initialisiert."));
		  return 0;
		}
		// For areas numbered 0 or above, Save needs single-user access. It first clears i_masterid
		// in every other firm that points to the current firm; the update further down sets it
		// again for the current members. A negative nBereich skips this check, this cleanup and
		// the later start-date handling.
		if (nBereich>=0) {
		   if (!Int.CheckSingleUser(Var.Statics.ghSqlFind)) {
		     Basis.Int.MessageCancel(Basis.Int.NLSTranslate("Es kann keine Zuordnung in einem Mandantenbereich "+
			 "geändert werden, solange noch andere Benutzer auf der Datenbank aktiv sind."));
		     return 0;
		   }
	       // Aufräumen
		   Var.Statics.gsSqlString=@"UPDATE fibu_firmenwerte
SET i_masterid = NULL
WHERE i_firm_refid != "+Var.Statics.gsFirmRefID+@"
"+					   @"AND i_masterid = "+Var.Statics.gsFirmRefID;
		      if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString)) {
		        return 0;
		      }
		}

        // Bestehende Eintragungen löschen
	    Var.Statics.gsSqlString=@"DELETE FROM cif_bereich_mand
WHERE i_firm_refid = "+Var.Statics.gsFirmRefID +@"
"+ @"AND i_bereich_id = "+nBereich.ToString(0);
	    // Deleting the area's existing rows first means the inserts below replace the whole
	    // assignment instead of adding to it.
	    if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString)) {
		  return 0;
	    }

		// Nun Liste schreiben
		Var.Statics.gsSqlString=@"INSERT INTO cif_bereich_mand
	(i_firm_refid, i_bereich_id, i_firmno, i_bereichno, si_bmand, d_eintritt, d_austritt,     c_manipulator, dt_manipulation, c_creator, dt_creation)
VALUES ("+Var.Statics.gsFirmRefID+", "+nBereich.ToString(0)+
@", :mandant.nMandant, :mandant.nBereich,  :bbereich, :mandant.dtEintritt, :mandant.dtAustritt,"+
@":mandant.sManipulator, :mandant.dtManipulation, :mandant.sCreator, :mandant.dtCreation)";

	  // The insert is prepared once with bind variables taken from the locals (l.mandant,
	  // l.bbereich). Each Execute in the loop then writes the values copied in just before it.
	  if (!Var.Statics.ghSqlGlobal.Prepare(Var.Statics.gsSqlString)) {
		  return 0;
	  }

	  foreach(fcFiCif_KopfMandant item in Mandanten_ausgewählt) {
	       // Only level-1 entries are written; entries of any other level are not stored. bbereich
	       // is 1 when the entry came from an area (nBereich > 0) and 0 otherwise.
	       if (item.nEbene==1) {
	         l.mandant.Übergabe(item);
			 l.bbereich = (item.nBereich>0 ? 1 : 0);
	         if (!Var.Statics.ghSqlGlobal.Execute()) {
		        return 0;
			 }
	       }
	  }
	  // Monatsbeginn ggf. anpassen
	  if (Var.Statics.gbOhneFibu==2 && nBereich>=0)
	  {
			// Sets the current firm as master for every firm assigned directly (si_bmand = 0) in
			// any of its areas numbered 0 or above.
			Var.Statics.gsSqlString=@"UPDATE fibu_firmenwerte
SET i_masterid = "+Var.Statics.gsFirmRefID +@"
"+ @"WHERE i_firm_refid IN (SELECT DISTINCT i_firmno
"+		@"	FROM cif_bereich_mand
"+       @"	WHERE i_firm_refid = "+Var.Statics.gsFirmRefID+@"
"+       @"	AND i_bereich_id >= 0
"+       @"	AND si_bmand = 0)";

		if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString)) {
			 return 0;
		}

			// Finds the earliest d_beginn among all firms assigned to the current firm in any
			// area.
			Var.Statics.gsSqlString=@"SELECT MIN(d_beginn)
FROM fibu_firmenwerte
WHERE i_firm_refid IN (SELECT i_firmno FROM cif_bereich_mand WHERE i_firm_refid = "+Var.Statics.gsFirmRefID+@") 
"+   @"INTO :dtStart";
	      if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString)
	  		   || !Var.Statics.ghSqlGlobal.FetchNext(ref Var.Statics.gnSqlFetch)) {
		      return 0;
	      }
	      // Runs only when MIN returned a value; it is null when no assigned firm has a start
	      // date.
	      if (l.dtStart) {

				// If the earliest start is not in the business year's starting month, it is moved
				// to the beginning of its business year. That month is
				// gbFirmaAbweichGeschäftsjahr, but at least 1. For example, with a value of 0 the
				// target month is 1, so a start in March is replaced by the year's beginning.
				if (l.dtStart.Month()!=SalNumber.Max(1,Var.Statics.gbFirmaAbweichGeschäftsjahr)) {
					l.dtStart = Basis.Int.GlobalGetJahresbeginn(Basis.Int.GlobalErmJahr(l.dtStart));
			    }
				// The central firm's start date is only ever moved earlier. The static
				// gdtFirmaStart is updated so it matches the stored value.
				if (l.dtStart<Var.Statics.gdtFirmaStart) {
					 Var.Statics.gsSqlString=@"UPDATE fibu_firmenwerte
SET d_beginn = "+Basis.Int.SqlFormatDate(l.dtStart)+@"
"+ @"WHERE i_firm_refid = "+Var.Statics.gsFirmRefID;
					 if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString)) {
						 return 0;
					 }
					 Var.Statics.gdtFirmaStart = l.dtStart;
			    }
				// The KORE start date follows the same rule, but only when gbFirmaMitKore is 257.
				if (Var.Statics.gbFirmaMitKore==257 && l.dtStart<Var.Statics.gdtKore_Start) {
				  Var.Statics.gsSqlString=@"UPDATE kr_einstellung
SET d_beginn = "+Basis.Int.SqlFormatDate(l.dtStart)+@General.Int.SqlManipulationStrX()+@"
"+ @"WHERE i_firmid = "+Var.Statics.gsFirmRefID;
				  if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString)) {
					 return 0;
				  }
					Var.Statics.gdtKore_Start = l.dtStart;
				}
          }

		  // The master-data copy is offered only when at least one mandant was added, the mandant
		  // list is not empty, and the user answers Yes.
		  if (Var.Statics.gbFirmaMitKore==257 && nMandanten.ItemCount() && bMandAdded
              && Basis.Int.MessageAsk(Basis.Int.NLSTranslate("Sollen die Stammdaten der KORE Plus aller zugeordneten Mandanten jetzt mit denjenigen des Zentralmandanten abgeglichen werden?\r\n\r\nEin Abgleich bedeutet, dass diejenigen Kostenarten, Kostenstellen und ggf. Kostenträger der zugeordneten Mandanten, die beim Zentralmandanten noch nicht existieren, dort angelegt werden.\r\nDabei werden bei mehrmaligem Vorkommen eines Stammsatzes die Daten desjenigen Mandanten übernommen, der bei der Abarbeitung der Bereichsliste als erstes vorkommt.")
					  ,Sys.MB_YesNo)==Sys.IDYES)
		  {
			  // This loop covers every selected entry, not just level 1. Cost types, cost centres
			  // and, when gbKore_KoTr is set, cost objects that the central firm lacks are
			  // inserted. Because of the NOT IN checks, the first mandant in the list wins when a
			  // key occurs more than once. Copied cost centres and cost objects start with a
			  // balance of 0.00.
			  foreach(fcFiCif_KopfMandant item2 in Mandanten_ausgewählt) {

					 Var.Statics.gsSqlString=@"INSERT INTO kr_kostenart
	(i_firmid, i_koart_refid, c_suche, c_name, si_art, i_gruppe_refid,
	si_erloesart, si_fix, c_einheit, dec_kosatz, dec_plansatz, c_zusatz,
	si_loeschbar, c_creator, dt_creation)
SELECT "+Var.Statics.gsFirmRefID			+@", i_koart_refid, c_suche, c_name, si_art, i_gruppe_refid,
"+	@"	si_erloesart, si_fix, c_einheit, dec_kosatz, dec_plansatz, c_zusatz,
"+	@"	si_loeschbar, '"+Basis.Int.SqlFormatString(Sql.User)+@"', "+Basis.Int.SqlFormatDateTime(SalDateTime.Current)+@"
"+ @"FROM kr_kostenart
"+ @"WHERE i_firmid = "+item2.nMandant.ToString(0)+@"
"+ @"AND i_koart_refid NOT IN (SELECT i_koart_refid FROM kr_kostenart WHERE i_firmid = "+Var.Statics.gsFirmRefID+@")";
					 if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString)) {
						 return 0;
					 }
					 Var.Statics.gsSqlString=@"INSERT INTO kr_kostenstelle
	(i_firmid, c_kost_refid, c_suche, c_name,
	si_art, dec_saldo, si_saldoreset, c_leiter, c_zusatz,
	si_loeschbar, c_creator, dt_creation)
SELECT "+Var.Statics.gsFirmRefID			+@", c_kost_refid, c_suche, c_name,
"+	@"	si_art, 0.00, si_saldoreset, c_leiter, c_zusatz,
"+	@"	si_loeschbar, '"+Basis.Int.SqlFormatString(Sql.User)+@"', "+Basis.Int.SqlFormatDateTime(SalDateTime.Current)+@"
"+ @"FROM kr_kostenstelle
"+ @"WHERE i_firmid = "+item2.nMandant.ToString(0)+@"
"+ @"AND c_kost_refid NOT IN (SELECT c_kost_refid FROM kr_kostenstelle WHERE i_firmid = "+Var.Statics.gsFirmRefID+@")";
					 if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString)) {
						 return 0;
					 }
					 if (General.Var.Statics.gbKore_KoTr) {
						 Var.Statics.gsSqlString=@"INSERT INTO kr_kostentraeger
	(i_firmid, c_kotr_refid, c_suche, c_name,
	dec_saldo, si_saldoreset, c_leiter, c_zusatz,
	si_loeschbar, c_creator, dt_creation)
SELECT "+Var.Statics.gsFirmRefID			+@", c_kotr_refid, c_suche, c_name,
"+	@"	0.00, si_saldoreset, c_leiter, c_zusatz,
"+	@"	si_loeschbar, '"+Basis.Int.SqlFormatString(Sql.User)+@"', "+Basis.Int.SqlFormatDateTime(SalDateTime.Current)+@"
"+ @"FROM kr_kostentraeger
"+ @"WHERE i_firmid = "+item2.nMandant.ToString(0)+@"
"+ @"AND c_kotr_refid NOT IN (SELECT c_kotr_refid FROM kr_kostentraeger WHERE i_firmid = "+Var.Statics.gsFirmRefID+@")";
						if (!Var.Statics.ghSqlGlobal.PrepareAndExecute(Var.Statics.gsSqlString)) {
							return 0;
						}
					 }
			  }
		  }
	    }
      // The commit is reached only if every statement before it succeeded; every earlier failure
      // returns 0 before this point.
      Var.Statics.gsSqlString=@"COMMIT";
      if (!Basis.Int.GlobalSqlCommit(Var.Statics.ghSqlGlobal)) {
	      return 0;
	  }
	  // Returns 1 only after a successful commit.
	  return 1;
	  }
	}


}
}

/*
 * Loads the liquidity payments of the data rows of one line structure. Load reads the rows, keeps
 * those whose element type is in the bitmask, and builds payments per row according to its element
 * type: account balances, plan figures or open items. Load then keeps matching corrections,
 * replaces the row's stored payments and clears the row's change flag. Progress goes to two
 * windows and one protocol entry per row to i_Success. The time of loading is stored at the end.
 * Every failure sets fehlerText through Fehler and returns false; GetErrorText reads it. The read
 * methods open a connection of their own when given none.
 */
using System;
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BasisInt = Pelsaria.PelsaLin.Basis.Int;
using BasisVar = Pelsaria.PelsaLin.Basis.Var.Statics;

namespace Pelsaria.PelsaLin.General
{
	// Lädt die Zahlungen der Liquiditätsplanung (cif_li_zahlung) für die Datenzeilen des Zeilenaufbaus. Die Daten der
	// übrigen Elementtypen stammen aus Modulen, die das Programm nicht hat (z. B. Warenwirtschaft): das Protokoll sagt es.
	// Korrekturen bleiben bei gleichem Konto, Fälligkeit und Text erhalten, außer mit gdat_noXform.
	public class fcCif_LiDataLoadHandler
	{
		/// <summary>
		/// Protocol lines, one per processed row; cleared at the start of each Load.
		/// </summary>
		public fcCif_LiProtokoll i_Success = new fcCif_LiProtokoll();

		/// <summary>
		/// Last error text; reset at the start of each public method.
		/// </summary>
		private SalString fehlerText = SalString.Null;
		/// <summary>
		/// Message number sent to both progress windows in Load.
		/// </summary>
		private const int PM_Hallo = 16686;

		/// <summary>
		/// Field names match the bind variables and INTO targets of the statements run inside a
		/// SqlContext over an instance.
		/// </summary>
		private sealed class Locals
		{
			public SalNumber nTyp = 0;
			public SalNumber bGeaendert = 0;
			public SalString sName = "";
			public SalDateTime dtDatum = SalDateTime.Null;
			public SalNumber nZeile = 0;
			public SalNumber nElement = SalNumber.Null;
			public SalNumber nKonto = SalNumber.Null;
			public SalDateTime dtFaellig = SalDateTime.Null;
			public SalNumber nBetrag = 0;
			public SalNumber nKorrektur = 0;
			public SalString sText = "";
			public SalDateTime dtJetzt = SalDateTime.Null;
			public SalNumber nJahr = 0;
			public SalArray<SalNumber> naWert = new SalArray<SalNumber>();
		}

		private sealed class Zeile
		{
			public SalNumber ZeilenRefID, Index, Typ, ElementID, Szenario, ZahlTag;
			public SalString Text, Datenbereich, Element;
		}

		private sealed class Zahlung
		{
			public SalNumber Konto;
			public SalDateTime Fällig;
			public decimal Betrag;
			public decimal Korrektur;
			public string Text;
		}

		public SalString GetErrorText()
		{
			return fehlerText;
		}

		private bool Fehler(SalSqlHandle hSql, string text)
		{
			// Appends the database error on a new line when there is one. Always returns false, so
			// callers can return its result directly.
			fehlerText = text + (hSql != null && hSql.ErrorText.Length > 0 ? "\r\n" + hSql.ErrorText : "");
			return false;
		}

		public Basis.clsGlobalNumberBoolStringList GetUsedElements(SalSqlHandle hSql)
		{
			fehlerText = SalString.Null;
			// Without a connected handle the method connects its own, calls itself with it and
			// disconnects in finally.
			if (hSql == null || !hSql.IsConnected)
			{
				SalSqlHandle eigener = new SalSqlHandle();
				if (!eigener.Connect())
				{
					Fehler(eigener, BasisInt.NLSTranslate("Kein Verbindungsaufbau zur Datenbank möglich!"));
					return null;
				}
				try
				{
					return GetUsedElements(eigener);
				}
				finally
				{
					eigener.Disconnect();
				}
			}
			SortedDictionary<int, List<string>> namen = new SortedDictionary<int, List<string>>();
			Dictionary<int, bool> geändert = new Dictionary<int, bool>();
			Locals l = new Locals();
			using (new SqlContext(l))
			{
				// MAX(i_optionen % 2) is 1 when any data row of that element has the lowest option
				// bit set.
				if (!hSql.PrepareAndExecute("SELECT e.i_typ, e.c_bezeichnung, MAX(z.i_optionen % 2)\r\n"
					+ "FROM cif_li_zeilenaufbau z JOIN cif_li_element e ON e.i_firm_refid = z.i_firm_refid AND e.i_element_refid = z.i_element_id\r\n"
					+ "WHERE z.i_firm_refid = " + BasisVar.gsFirmRefID + " AND z.i_art = " + (int)CI_LIQUI_ZeilenArt.Daten + "\r\n"
					+ "GROUP BY e.i_typ, e.c_bezeichnung\r\nORDER BY e.i_typ, e.c_bezeichnung\r\n"
					+ "INTO :nTyp, :sName, :bGeaendert"))
				{
					Fehler(hSql, BasisInt.NLSTranslate("Die Elemente des Zeilenaufbaus können nicht gelesen werden."));
					return null;
				}
				SalNumber fetch = 0;
				while (hSql.FetchNext(ref fetch))
				{
					int typ = l.nTyp;
					if (!namen.ContainsKey(typ))
					{
						namen[typ] = new List<string>();
						geändert[typ] = false;
					}
					namen[typ].Add(l.sName);
					// A type counts as changed when any of its elements does.
					geändert[typ] |= l.bGeaendert > 0;
				}
			}
			Basis.clsGlobalNumberBoolStringList liste = new Basis.clsGlobalNumberBoolStringList();
			// One entry per type in ascending order: the type number, 1 or 0 for changed, and the
			// type text followed by its element names separated by commas.
			foreach (KeyValuePair<int, List<string>> t in namen)
				liste.Add(t.Key, geändert[t.Key] ? 1 : 0, Int.CifLiquiGetElementenTypX(t.Key) + ": " + string.Join(", ", t.Value));
			return liste;
		}

		public SalBoolean GetLastDataLoadDate(SalSqlHandle hSql, out SalDateTime dtLetzte)
		{
			fehlerText = SalString.Null;
			dtLetzte = SalDateTime.Null;
			if (hSql == null || !hSql.IsConnected)
			{
				SalSqlHandle eigener = new SalSqlHandle();
				if (!eigener.Connect())
					return Fehler(eigener, BasisInt.NLSTranslate("Kein Verbindungsaufbau zur Datenbank möglich!"));
				try
				{
					return GetLastDataLoadDate(eigener, out dtLetzte);
				}
				finally
				{
					eigener.Disconnect();
				}
			}
			Locals l = new Locals();
			using (new SqlContext(l))
			{
				if (!hSql.PrepareAndExecute("SELECT dt_letzte_ladung FROM cif_li_einstellung WHERE i_firm_refid = " + BasisVar.gsFirmRefID + "\r\nINTO :dtDatum"))
					return Fehler(hSql, BasisInt.NLSTranslate("Der Zeitpunkt der letzten Aktualisierung kann nicht gelesen werden."));
				SalNumber fetch = 0;
				// Without a settings row dtLetzte stays null and the result is still true.
				if (hSql.FetchNext(ref fetch))
					dtLetzte = l.dtDatum;
			}
			return true;
		}

		public SalBoolean DeleteDataForAufbauZeile(SalSqlHandle hSql, SalNumber nZeilenRefID)
		{
			fehlerText = SalString.Null;
			// Deletes every payment of the row, corrections included, which is why Load reads the
			// corrections first.
			if (!hSql.PrepareAndExecute("DELETE FROM cif_li_zahlung WHERE i_firm_refid = " + BasisVar.gsFirmRefID
				+ " AND i_aufbauzeile_id = " + BasisInt.SqlFormatInteger(nZeilenRefID)))
				return Fehler(hSql, BasisInt.NLSTranslate("Die Liquiditätsdaten der Zeile können nicht gelöscht werden."));
			return true;
		}

		// Commit oder Rollback auf hSql macht der Aufrufer
		public SalBoolean Load(fcCif_tLiZeilenAufbau aufbau, SalSqlHandle hSql, SalNumber nElemente, SalNumber nOptionen,
			SalWindowHandle hWndTyp, SalWindowHandle hWndFortschritt, SalNumber nAufbauID)
		{
			fehlerText = SalString.Null;
			i_Success.Clear();
			if (!aufbau.Connect())
				return Fehler(aufbau.hSql, BasisInt.NLSTranslate("Der Zeilenaufbau kann nicht gelesen werden."));
			List<Zeile> zeilen = new List<Zeile>();
			if (!aufbau.Prepare("FROM cif_li_zeilenaufbau\r\nWHERE i_firm_refid = " + BasisVar.gsFirmRefID
				+ " AND i_aufbau_id = " + BasisInt.SqlFormatInteger(nAufbauID) + " AND i_art = " + (int)CI_LIQUI_ZeilenArt.Daten
				+ "\r\nORDER BY i_index") || !aufbau.Execute(SalNumber.Null))
				return Fehler(aufbau.hSql, BasisInt.NLSTranslate("Der Zeilenaufbau kann nicht gelesen werden."));
			while (aufbau.Fetch())
			{
				// nElemente is a bitmask tested against the type value. Example: nElemente 5 keeps
				// type 4 and skips type 2.
				if (aufbau.i_Element.i_nTyp.IsNull || (nElemente & aufbau.i_Element.i_nTyp) == 0)
					continue;
				// With gdat_change only rows with the lowest option bit set are loaded; the bit is
				// reset to 0 after each loaded row.
				if ((nOptionen & (int)CI_LIQUI_LoadOptions.gdat_change) != 0 && (aufbau.i_nOptionen & 1) == 0)
					continue;
				zeilen.Add(new Zeile
				{
					ZeilenRefID = aufbau.i_nZeilenRefID,
					Index = aufbau.i_nIndex,
					Text = aufbau.i_sText,
					Typ = aufbau.i_Element.i_nTyp,
					ElementID = aufbau.i_Element.i_nElementRefID,
					Element = aufbau.i_Element.i_sBezeichnung,
					Szenario = aufbau.i_Element.i_nSzenario,
					Datenbereich = aufbau.i_sDatenbereich,
					ZahlTag = aufbau.i_nZahlTag,
				});
			}

			// One timestamp for the whole run: the due date of balances, dt_geladen of each
			// payment and the stored load time.
			SalDateTime jetzt = SalDateTime.Current;
			for (int n = 0; n < zeilen.Count; n++)
			{
				Zeile z = zeilen[n];
				// The row index and text go to hWndTyp, the step n + 1 of the total to
				// hWndFortschritt; both get 0 after the loop.
				hWndTyp.SendMessage(PM_Hallo, 1, ((SalString)(z.Index.ToString(0) + " " + z.Text)).ToHandle());
				hWndFortschritt.SendMessage(PM_Hallo, n + 1, zeilen.Count);

				List<Zahlung> zahlungen;
				string grund;
				// Any read or write failure aborts the whole load.
				if (!ZahlungenBilden(hSql, z, jetzt, out zahlungen, out grund))
					return false;
				// A null list means the row is skipped with a reason, and its stored payments stay
				// untouched.
				if (zahlungen == null)
				{
					i_Success.Add(BasisInt.NLSStrReplaceX(BasisInt.NLSTranslate("Zeile ##1 '##2': ##3 Es wurden keine Daten geladen."),
						z.Index.ToString(0) + "~" + z.Text + "~" + grund));
					continue;
				}
				Dictionary<string, decimal> korrekturen = new Dictionary<string, decimal>();
				// Corrections are read before the delete; with gdat_noXform none are carried over.
				if ((nOptionen & (int)CI_LIQUI_LoadOptions.gdat_noXform) == 0 && !KorrekturenLesen(hSql, z, korrekturen))
					return false;
				if (!DeleteDataForAufbauZeile(hSql, z.ZeilenRefID))
					return false;
				foreach (Zahlung zahlung in zahlungen)
				{
					// A new payment gets the summed correction of old payments with the same
					// account, due day and text. Old corrections without a match are gone after
					// the delete.
					if (korrekturen.TryGetValue(Schlüssel(zahlung.Konto, zahlung.Fällig, zahlung.Text), out decimal k))
						zahlung.Korrektur = k;
					if (!Schreiben(hSql, z, zahlung, jetzt))
						return false;
				}
				if (!hSql.PrepareAndExecute("UPDATE cif_li_zeilenaufbau SET i_optionen = 0 WHERE i_firm_refid = " + BasisVar.gsFirmRefID
					+ " AND i_zeilen_refid = " + BasisInt.SqlFormatInteger(z.ZeilenRefID)))
					return Fehler(hSql, BasisInt.NLSTranslate("Der Zeilenaufbau kann nicht fortgeschrieben werden."));
				i_Success.Add(BasisInt.NLSStrReplaceX(BasisInt.NLSTranslate("Zeile ##1 '##2': ##3 Zahlungen geladen."),
					z.Index.ToString(0) + "~" + z.Text + "~" + zahlungen.Count.ToString()));
			}
			hWndTyp.SendMessage(PM_Hallo, 0, 0);
			hWndFortschritt.SendMessage(PM_Hallo, 0, 0);

			Locals l = new Locals { dtJetzt = jetzt };
			using (new SqlContext(l))
			{
				if (!hSql.PrepareAndExecute("UPDATE cif_li_einstellung SET dt_letzte_ladung = :dtJetzt WHERE i_firm_refid = " + BasisVar.gsFirmRefID))
					return Fehler(hSql, BasisInt.NLSTranslate("Der Zeitpunkt der Aktualisierung kann nicht gespeichert werden."));
				// No row was updated, so the client's settings row is created.
				if (hSql.RowsAffected == 0 && !hSql.PrepareAndExecute("INSERT INTO cif_li_einstellung (i_firm_refid, dt_letzte_ladung) VALUES ("
					+ BasisVar.gsFirmRefID + ", :dtJetzt)"))
					return Fehler(hSql, BasisInt.NLSTranslate("Der Zeitpunkt der Aktualisierung kann nicht gespeichert werden."));
			}
			Var.Statics.gLiEinstellung.Zurücksetzen();
			return true;
		}

		private static string Schlüssel(SalNumber konto, SalDateTime fällig, SalString text)
		{
			// Null due dates give an empty middle part; the date is compared by day only.
			return konto.ToString(0) + "|" + (fällig.IsNull ? "" : fällig.Value.ToString("yyyyMMdd")) + "|" + text.Value;
		}

		private bool KorrekturenLesen(SalSqlHandle hSql, Zeile z, Dictionary<string, decimal> korrekturen)
		{
			Locals l = new Locals();
			using (new SqlContext(l))
			{
				if (!hSql.PrepareAndExecute("SELECT i_konto, d_netto_faellig, c_text, dec_eigen_korrektur FROM cif_li_zahlung\r\nWHERE i_firm_refid = "
					+ BasisVar.gsFirmRefID + " AND i_aufbauzeile_id = " + BasisInt.SqlFormatInteger(z.ZeilenRefID)
					+ " AND COALESCE(dec_eigen_korrektur, 0) <> 0\r\nINTO :nKonto, :dtFaellig, :sText, :nKorrektur"))
					return Fehler(hSql, BasisInt.NLSTranslate("Die Korrekturen der Zahlungen können nicht gelesen werden."));
				SalNumber fetch = 0;
				while (hSql.FetchNext(ref fetch))
				{
					string s = Schlüssel(l.nKonto, l.dtFaellig, l.sText);
					// Several old rows with the same key add up their corrections.
					korrekturen[s] = (korrekturen.TryGetValue(s, out decimal k) ? k : 0m) + l.nKorrektur.Value;
				}
			}
			return true;
		}

		private bool Schreiben(SalSqlHandle hSql, Zeile z, Zahlung zahlung, SalDateTime jetzt)
		{
			Locals l = new Locals
			{
				nZeile = z.ZeilenRefID,
				nElement = z.ElementID,
				nKonto = zahlung.Konto,
				dtFaellig = zahlung.Fällig,
				nBetrag = zahlung.Betrag,
				nKorrektur = zahlung.Korrektur,
				sText = zahlung.Text,
				dtJetzt = jetzt,
			};
			using (new SqlContext(l))
			{
				if (!hSql.PrepareAndExecute("INSERT INTO cif_li_zahlung (i_firm_refid, i_aufbauzeile_id, i_element_id, i_konto, d_netto_faellig, "
					+ "dec_eigen_brutto, dec_eigen_korrektur, c_text, dt_geladen)\r\n"
					+ "VALUES (" + BasisVar.gsFirmRefID + ", :nZeile, :nElement, :nKonto, :dtFaellig, :nBetrag, :nKorrektur, :sText, :dtJetzt)"))
					return Fehler(hSql, BasisInt.NLSTranslate("Die Zahlungen können nicht gespeichert werden."));
			}
			return true;
		}

		private bool ZahlungenBilden(SalSqlHandle hSql, Zeile z, SalDateTime jetzt, out List<Zahlung> zahlungen, out string grund)
		{
			zahlungen = null;
			grund = "";
			// Returning true with a null list means "skip the row"; grund then holds the reason
			// for the protocol.
			switch ((int)z.Typ)
			{
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_SALDO:
					zahlungen = new List<Zahlung>();
					return Salden(hSql, z, jetzt, zahlungen);
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_MANUELLE_PLANUNG:
					if (z.Szenario.IsNull || z.Szenario == 0)
					{
						grund = BasisInt.NLSStrReplaceX(BasisInt.NLSTranslate("Das Element '##1' hat kein Szenario."), z.Element);
						return true;
					}
					zahlungen = new List<Zahlung>();
					return Planzahlen(hSql, z, zahlungen);
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_AUSGANGSRECHNUNG:
				case (int)CI_LIQUI_ElementenTyp.CI_LIQUI_EINGANGSRECHNUNG:
					zahlungen = new List<Zahlung>();
					return OffenePosten(hSql, z, zahlungen);
				default:
					grund = BasisInt.NLSStrReplaceX(BasisInt.NLSTranslate(
						"Die Daten der Elemente vom Typ '##1' stammen aus einem Modul, das in diesem Programm nicht vorhanden ist."),
						Int.CifLiquiGetElementenTypX(z.Typ));
					return true;
			}
		}

		// Saldo: Saldo jedes Kontos des Datenbereichs bis zur laufenden Periode, fällig am Tag des Ladens
		private bool Salden(SalSqlHandle hSql, Zeile z, SalDateTime jetzt, List<Zahlung> zahlungen)
		{
			// The list condition is appended after the other WHERE terms; an empty one means no
			// accounts, and the row gets no payments.
			string konten = BasisInt.SqlTranslateListX("i_konto", z.Datenbereich);
			if (konten.Length == 0)
				return true;
			// Fiscal year and fiscal period of the loading day.
			int jahr = BasisInt.GlobalErmJahr(jetzt);
			int periode = Int.FiPeriode_GetRel(jetzt.Month());
			System.Text.StringBuilder laufend = new System.Text.StringBuilder();
			for (int p = 1; p <= periode; p++)
				laufend.Append(p > 1 ? " + " : "").Append("COALESCE(dec_soll_").Append(p).Append(", 0) - COALESCE(dec_haben_").Append(p).Append(", 0)");
			System.Text.StringBuilder ganz = new System.Text.StringBuilder();
			for (int p = 1; p <= 12; p++)
				ganz.Append(p > 1 ? " + " : "").Append("COALESCE(dec_soll_").Append(p).Append(", 0) - COALESCE(dec_haben_").Append(p).Append(", 0)");
			Locals l = new Locals();
			using (new SqlContext(l))
			{
				// Earlier years add all 12 periods, the current year only periods up to today, so
				// each account gets its balance to date. Example: in period 3 the current year
				// adds periods 1 to 3. Later years are excluded.
				if (!hSql.PrepareAndExecute("SELECT i_konto, SUM(CASE WHEN si_jahr < " + jahr + " THEN " + ganz + " ELSE " + laufend + " END)\r\n"
					+ "FROM fibu_periodensaldo\r\nWHERE i_firm_refid = " + BasisVar.gsFirmRefID + " AND si_jahr <= " + jahr + konten
					+ "\r\nGROUP BY i_konto\r\nORDER BY i_konto\r\nINTO :nKonto, :nBetrag"))
					return Fehler(hSql, BasisInt.NLSTranslate("Die Salden der Konten können nicht gelesen werden."));
				SalNumber fetch = 0;
				while (hSql.FetchNext(ref fetch))
				{
					zahlungen.Add(new Zahlung
					{
						Konto = l.nKonto,
						Fällig = jetzt.Value.Date,
						Betrag = l.nBetrag.Value,
						Text = BasisInt.NLSStrReplaceX(BasisInt.NLSTranslate("Saldo Konto ##1 am ##2"), l.nKonto.ToString(0) + "~" + jetzt.ToString(BasisVar.gsDateFormat)),
					});
				}
			}
			return true;
		}

		// Offene Posten der Debitoren bzw. Kreditoren des Datenbereichs zur Nettofälligkeit, Kreditoren als Auszahlung
		private bool OffenePosten(SalSqlHandle hSql, Zeile z, List<Zahlung> zahlungen)
		{
			// Incoming invoices are read from creditor (KE) items and negated; outgoing ones from
			// debtor (DE) items.
			bool kreditoren = z.Typ == (int)CI_LIQUI_ElementenTyp.CI_LIQUI_EINGANGSRECHNUNG;
			Locals l = new Locals();
			using (new SqlContext(l))
			{
				// Only items without a settlement date; a missing net due date falls back to the
				// document date.
				if (!hSql.PrepareAndExecute("SELECT i_konto, COALESCE(d_netto_faellig, d_beleg), dec_betrag, c_belegnr\r\nFROM fibu_op\r\nWHERE i_firm_refid = "
					+ BasisVar.gsFirmRefID + " AND c_kontoart = " + BasisInt.SqlFormatNullString(kreditoren ? "KE" : "DE") + " AND d_ausgeglichen IS NULL"
					+ BasisInt.SqlTranslateListX("i_konto", z.Datenbereich) + "\r\nORDER BY 2, i_konto, c_belegnr\r\nINTO :nKonto, :dtFaellig, :nBetrag, :sText"))
					return Fehler(hSql, BasisInt.NLSTranslate("Die offenen Posten können nicht gelesen werden."));
				SalNumber fetch = 0;
				while (hSql.FetchNext(ref fetch))
					zahlungen.Add(new Zahlung { Konto = l.nKonto, Fällig = l.dtFaellig, Betrag = kreditoren ? -l.nBetrag.Value : l.nBetrag.Value, Text = l.sText });
			}
			return true;
		}

		// Manuelle Planung: Planzahlen des Szenarios für die Konten des Datenbereichs, am Zahltag der Zeile
		private bool Planzahlen(SalSqlHandle hSql, Zeile z, List<Zahlung> zahlungen)
		{
			string konten = BasisInt.SqlTranslateListX("i_konto", z.Datenbereich);
			if (konten.Length == 0)
				return true;
			System.Text.StringBuilder spalten = new System.Text.StringBuilder();
			System.Text.StringBuilder ziele = new System.Text.StringBuilder();
			// Twelve summed plan columns, read into naWert[1..12].
			for (int p = 1; p <= 12; p++)
			{
				spalten.Append(", SUM(COALESCE(dec_plan_").Append(p).Append(", 0))");
				ziele.Append(", :naWert[").Append(p).Append(']');
			}
			Locals l = new Locals();
			using (new SqlContext(l))
			{
				if (!hSql.PrepareAndExecute("SELECT si_jahr, i_konto" + spalten + "\r\nFROM cif_planzahl\r\nWHERE i_firm_refid = " + BasisVar.gsFirmRefID
					+ " AND i_szenario_refid = " + BasisInt.SqlFormatInteger(z.Szenario) + konten
					+ "\r\nGROUP BY si_jahr, i_konto\r\nORDER BY si_jahr, i_konto\r\nINTO :nJahr, :nKonto" + ziele))
					return Fehler(hSql, BasisInt.NLSTranslate("Die Planzahlen können nicht gelesen werden."));
				SalNumber fetch = 0;
				while (hSql.FetchNext(ref fetch))
				{
					for (int p = 1; p <= 12; p++)
					{
						decimal betrag = l.naWert[p].Value;
						// Empty months create no payment.
						if (betrag == 0m)
							continue;
						// The fiscal period is turned into calendar month and calendar year for
						// the pay days.
						int monat = Int.FiPeriode_GetAbs(p);
						int kalenderjahr = BasisInt.GlobalErmKalenderjahr(l.nJahr, p);
						string text = BasisInt.NLSStrReplaceX(BasisInt.NLSTranslate("Plan ##1 ##2 Konto ##3"),
							Int.FiPeriode_PeriodenName(monat, false) + "~" + kalenderjahr + "~" + l.nKonto.ToString(0));
						// One payment per pay day; Wochenmitte can split a month into several.
						foreach (KeyValuePair<DateTime, decimal> t in Zahltage(kalenderjahr, monat, z.ZahlTag, betrag))
							zahlungen.Add(new Zahlung { Konto = l.nKonto, Fällig = t.Key, Betrag = t.Value, Text = text });
					}
				}
			}
			return true;
		}

		// ohne Zahltag am Monatsletzten; Wochenmitte: gleiche Anteile an den Mittwochen, der Centrest am letzten
		public static List<KeyValuePair<DateTime, decimal>> Zahltage(int jahr, int monat, SalNumber nZahlTag, decimal betrag)
		{
			List<KeyValuePair<DateTime, decimal>> tage = new List<KeyValuePair<DateTime, decimal>>();
			int letzter = DateTime.DaysInMonth(jahr, monat);
			// A null pay day is treated as 0.
			switch (nZahlTag.IsNull ? 0 : (int)nZahlTag)
			{
				case (int)CI_LIQUI_ZahlTag.Monatsanfang:
					tage.Add(new KeyValuePair<DateTime, decimal>(new DateTime(jahr, monat, 1), betrag));
					break;
				case (int)CI_LIQUI_ZahlTag.Monatsmitte:
					tage.Add(new KeyValuePair<DateTime, decimal>(new DateTime(jahr, monat, 15), betrag));
					break;
				case (int)CI_LIQUI_ZahlTag.Wochenmitte:
					List<DateTime> mittwoche = new List<DateTime>();
					for (int t = 1; t <= letzter; t++)
						if (new DateTime(jahr, monat, t).DayOfWeek == DayOfWeek.Wednesday)
							mittwoche.Add(new DateTime(jahr, monat, t));
					// Every month has at least four Wednesdays, so the divisor is never 0.
					// Example: 100.00 over 4 gives 25.00 each; 100 over 3 gives 33.33, 33.33 and
					// 33.34.
					decimal anteil = Math.Round(betrag / mittwoche.Count, 2, MidpointRounding.AwayFromZero);
					for (int i = 0; i < mittwoche.Count; i++)
						tage.Add(new KeyValuePair<DateTime, decimal>(mittwoche[i], i < mittwoche.Count - 1 ? anteil : betrag - anteil * (mittwoche.Count - 1)));
					break;
				default:
					// Any other value pays on the last day of the month, e.g. the 29th in February
					// of a leap year.
					tage.Add(new KeyValuePair<DateTime, decimal>(new DateTime(jahr, monat, letzter), betrag));
					break;
			}
			return tage;
		}
	}
}

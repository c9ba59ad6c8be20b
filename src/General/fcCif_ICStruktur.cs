/*
 * Reads, checks and writes the IC accounts of the partner clients in a central client's structure.
 * Each client's marked account is found by a MIN query per account kind. Hole_IC_Pekos fills empty
 * entries from those marks, Validate_List collects the differences in Fehlerstatus, and
 * Validiere_IC_Pekos reports accounts assigned twice. save first rewrites the marks client by
 * client, then clears the marks of every client no longer in the list. Validiere_IC_Pekos and save
 * work on the list given to Init(list); after Init() they do nothing and return true.
 */
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BVar = Pelsaria.PelsaLin.Basis.Var;

namespace Pelsaria.PelsaLin.General
{
	// IC-Personenkonten der Struktur eines Zentralmandanten: fibu_konto.i_intercompany markiert ein Konto als
	// IC-Konto eines Mandanten, die Struktur führt sie in cif_bereich_mand.i_konso_deb / i_konso_kred. Die Klasse vergleicht
	// beide, füllt Lücken aus den Markierungen und schreibt diese beim Speichern.
	public class fcCif_ICStruktur
	{
		/// <summary>
		/// Account kind codes used both in the SQL filters and to pick the debtor or creditor field
		/// of an entry.
		/// </summary>
		private const string Debitor = "DE";
		private const string Kreditor = "KE";

		/// <summary>
		/// One text line per difference found by Validate_List; empty means every partner agrees.
		/// </summary>
		public SalString Fehlerstatus = "";

		private List<fcFiCif_KopfMandant> liste;

		/// <summary>
		/// Field names match the bind variables (:nMandant, :nKonto, :sKontoart) and INTO targets
		/// of the statements run inside a SqlContext over an instance.
		/// </summary>
		private sealed class Locals
		{
			public SalNumber nMandant = 0;
			public SalNumber nKonto = 0;
			public SalString sKontoart = "";
			public SalNumber nFetch = 0;
		}

		public SalBoolean Init()
		{
			Fehlerstatus = "";
			liste = null;
			return true;
		}

		public SalBoolean Init(List<fcFiCif_KopfMandant> list)
		{
			Fehlerstatus = "";
			liste = list;
			return true;
		}

		public bool Hole_IC_Pekos(List<fcFiCif_KopfMandant> list)
		{
			bool added = false;
			// Runs only for a master and consolidation client. Returns true when at least one
			// field was filled.
			if (list == null || !BVar.Statics.GlobalMandant.IsMasterandKons())
				return false;
			foreach (fcFiCif_KopfMandant m in list)
			{
				if (!IsPartner(m))
					continue;
				SalNumber konto;
				// Only empty (null or 0) fields are filled. A failed read or a missing mark leaves
				// the field as it is.
				if (Leer(m.n_IC_Debitor) && MarkiertesKonto(m.nMandant, Debitor, out konto) && !konto.IsNull)
				{
					m.n_IC_Debitor = konto;
					m.bgeändert = true;
					added = true;
				}
				if (Leer(m.n_IC_Kreditor) && MarkiertesKonto(m.nMandant, Kreditor, out konto) && !konto.IsNull)
				{
					m.n_IC_Kreditor = konto;
					m.bgeändert = true;
					added = true;
				}
			}
			return added;
		}

		// FALSE mit leerem Fehlerstatus: die Konten waren nicht lesbar
		public bool Validate_List(List<fcFiCif_KopfMandant> list)
		{
			Fehlerstatus = "";
			if (list == null)
				return true;
			foreach (fcFiCif_KopfMandant m in list)
			{
				if (!IsPartner(m))
					continue;
				SalNumber debitor, kreditor;
				if (!MarkiertesKonto(m.nMandant, Debitor, out debitor) || !MarkiertesKonto(m.nMandant, Kreditor, out kreditor))
				{
					Fehlerstatus = "";
					return false;
				}
				// Comparison goes on for every partner, so Fehlerstatus gathers all differences,
				// up to two lines per client.
				Vergleiche(debitor, m.n_IC_Debitor, m.nMandant);
				Vergleiche(kreditor, m.n_IC_Kreditor, m.nMandant);
			}
			// True only when no difference line was added.
			return Fehlerstatus == "";
		}

		public bool Validiere_IC_Pekos()
		{
			if (liste == null)
				return true;
			SalString meldung = "";
			// Debtors and creditors are collected into one message, so the user sees all
			// duplicates at once before false is returned.
			Doppelte(Debitor, Basis.Int.NLSTranslate("IC-Debitoren"), ref meldung);
			Doppelte(Kreditor, Basis.Int.NLSTranslate("IC-Kreditoren"), ref meldung);
			if (meldung != "")
			{
				Basis.Int.MessageCancel(meldung);
				return false;
			}
			return true;
		}

		// läuft in der Transaktion des Aufrufers (kein Commit)
		public bool save()
		{
			if (liste == null)
				return true;
			Locals l = new Locals();
			SalSqlHandle h = BVar.Statics.ghSqlGlobal;
			using (new SqlContext(l))
			{
				// Collects the partner client numbers for the final cleanup statement.
				List<string> partner = new List<string>();
				foreach (fcFiCif_KopfMandant m in liste)
				{
					if (!IsPartner(m))
						continue;
					partner.Add(m.nMandant.ToString(0));
					l.nMandant = m.nMandant;
					// The first failing statement stops save; the updates already made stay in the
					// caller's transaction.
					if (!Markiere(h, l, Debitor, m.n_IC_Debitor) || !Markiere(h, l, Kreditor, m.n_IC_Kreditor))
						return false;
				}
				// Removes stale marks of clients that are no longer partners. Example: partners 3
				// and 5 clear every DE/KE mark set to any other client. With no partners the NOT
				// IN clause is left out and every DE/KE mark is cleared.
				BVar.Statics.gsSqlString = "UPDATE fibu_konto SET i_intercompany = NULL\r\n" +
					"WHERE i_firm_refid = " + BVar.Statics.gsFirmRefID + "\r\n" +
					"AND c_kontoart IN ('" + Debitor + "', '" + Kreditor + "')\r\n" +
					"AND i_intercompany IS NOT NULL" +
					(partner.Count > 0 ? "\r\nAND i_intercompany NOT IN (" + string.Join(", ", partner) + ")" : "");
				return h.PrepareAndExecute(BVar.Statics.gsSqlString);
			}
		}

		private static bool Markiere(SalSqlHandle h, Locals l, string kontoart, SalNumber konto)
		{
			l.sKontoart = kontoart;
			// Null and 0 both become NULL, which makes the clearing statement match every account
			// of this client and kind.
			l.nKonto = Leer(konto) ? SalNumber.Null : konto;
			// Unmarks this client's accounts of this kind except the chosen one.
			BVar.Statics.gsSqlString = "UPDATE fibu_konto SET i_intercompany = NULL\r\n" +
				"WHERE i_firm_refid = " + BVar.Statics.gsFirmRefID + "\r\n" +
				"AND c_kontoart = :sKontoart\r\n" +
				"AND i_intercompany = :nMandant\r\n" +
				"AND (:nKonto IS NULL OR i_konto <> :nKonto)";
			if (!h.PrepareAndExecute(BVar.Statics.gsSqlString))
				return false;
			// An empty account only removes marks.
			if (l.nKonto.IsNull)
				return true;
			// Marks the chosen account for this client, replacing any mark another client had on
			// it.
			BVar.Statics.gsSqlString = "UPDATE fibu_konto SET i_intercompany = :nMandant\r\n" +
				"WHERE i_firm_refid = " + BVar.Statics.gsFirmRefID + "\r\n" +
				"AND c_kontoart = :sKontoart\r\n" +
				"AND i_konto = :nKonto";
			return h.PrepareAndExecute(BVar.Statics.gsSqlString);
		}

		private static bool MarkiertesKonto(SalNumber nMandant, string kontoart, out SalNumber konto)
		{
			Locals l = new Locals();
			konto = SalNumber.Null;
			SalSqlHandle h = BVar.Statics.ghSqlFind;
			using (new SqlContext(l))
			{
				l.nMandant = nMandant;
				l.sKontoart = kontoart;
				// MIN picks the lowest account when several are marked for the same client.
				BVar.Statics.gsSqlString = "SELECT MIN(i_konto)\r\n" +
					"FROM fibu_konto\r\n" +
					"WHERE i_firm_refid = " + BVar.Statics.gsFirmRefID + "\r\n" +
					"AND c_kontoart = :sKontoart\r\n" +
					"AND i_intercompany = :nMandant\r\n" +
					"INTO :nKonto";
				if (!h.PrepareAndExecute(BVar.Statics.gsSqlString))
					return false;
				h.FetchNext(ref l.nFetch);
				// Only fetch result -1 counts as a read failure. Any other result that is not
				// FETCH_Ok gives success with a null account.
				if (l.nFetch == -1)
					return false;
				konto = l.nFetch == Sys.FETCH_Ok ? l.nKonto : SalNumber.Null;
				return true;
			}
		}

		private void Vergleiche(SalNumber nICPeko, SalNumber nTabellePeko, SalNumber nMandant)
		{
			// Null and 0 both count as "no account", so empty on both sides is equal. Example:
			// mark 1000 and entry 2000 for client 3 give the first message; mark empty and entry
			// 2000 give the second.
			SalNumber ic = Leer(nICPeko) ? 0 : nICPeko;
			SalNumber tabelle = Leer(nTabellePeko) ? 0 : nTabellePeko;
			if (ic == tabelle)
				return;
			if (ic > 0)
				Fehlerstatus = Fehlerstatus + Basis.Int.NLSTranslate("Mandant ##1: Das eingetragenen Personenkonto (##2) stimmt nicht mit dem IC-Personenkonto überein (##3).\r\n", nMandant, tabelle, ic);
			else
				Fehlerstatus = Fehlerstatus + Basis.Int.NLSTranslate("Mandant ##1: Der Mandant ist im Personenkonto ##2 nicht eingetragen.\r\n", nMandant, tabelle);
		}

		private void Doppelte(string kontoart, SalString bezeichnung, ref SalString meldung)
		{
			// Count per account number; doppelt receives each duplicated account once.
			Dictionary<decimal, int> anzahl = new Dictionary<decimal, int>();
			List<decimal> doppelt = new List<decimal>();
			foreach (fcFiCif_KopfMandant m in liste)
			{
				SalNumber konto = kontoart == Debitor ? m.n_IC_Debitor : m.n_IC_Kreditor;
				if (!IsPartner(m) || Leer(konto))
					continue;
				int n;
				anzahl.TryGetValue(konto.Value, out n);
				anzahl[konto.Value] = n + 1;
				// True only on the second occurrence, so an account used three times is listed
				// once.
				if (n == 1)
					doppelt.Add(konto.Value);
			}
			if (doppelt.Count == 0)
				return;
			meldung = meldung + Basis.Int.NLSTranslate("Folgende ##1 sind doppelt zugewiesen: \r\n", bezeichnung);
			foreach (decimal k in doppelt)
				meldung = meldung + ((SalNumber)k).ToString(0) + " \r\n";
		}

		// der offene Mandant ist nicht sein eigener IC-Partner
		private static bool IsPartner(fcFiCif_KopfMandant m)
		{
			// Entries without a client number are skipped too.
			return m != null && !m.nMandant.IsNull && m.nMandant != BVar.Statics.gnFirmRefID;
		}

		/// <summary>
		/// Null and 0 both mean "no account".
		/// </summary>
		private static bool Leer(SalNumber n) => n.IsNull || n == 0;
	}
}

using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using BVar = Pelsaria.PelsaLin.Basis.Var;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// The intercompany (IC) accounts of a Zentralmandant's structure: for every company of the structure the debtor
	/// and the creditor account ("IC-Personenkonto") that stands for it in the open firm's books. An account is marked
	/// as a company's IC account in fibu_konto.i_intercompany (= the company); the structure keeps the accounts in
	/// cif_bereich_mand.i_konso_deb / i_konso_kred. This class compares the two, fills gaps from the marks and writes
	/// the marks when the structure is saved.
	/// </summary>
	public class fcCif_ICStruktur
	{
		private const string Debitor = "DE";
		private const string Kreditor = "KE";

		/// <summary>Text of the differences Validate_List found (empty: none, or the check could not run).</summary>
		public SalString Fehlerstatus = "";

		private List<fcFiCif_KopfMandant> liste;

		/// <summary>SQL bind variables.</summary>
		private sealed class Locals
		{
			public SalNumber nMandant = 0;
			public SalNumber nKonto = 0;
			public SalString sKontoart = "";
			public SalNumber nFetch = 0;
		}

		/// <summary>Forgets the list and the last result.</summary>
		public SalBoolean Init()
		{
			Fehlerstatus = "";
			liste = null;
			return true;
		}

		/// <summary>Takes the structure that Validiere_IC_Pekos checks and save writes.</summary>
		public SalBoolean Init(List<fcFiCif_KopfMandant> list)
		{
			Fehlerstatus = "";
			liste = list;
			return true;
		}

		/// <summary>
		/// Fills the IC accounts the structure lacks with the accounts marked for the company in fibu_konto
		/// (only for a Zentralmandant that consolidates, where the accounts are used). TRUE if any was filled.
		/// </summary>
		public bool Hole_IC_Pekos(List<fcFiCif_KopfMandant> list)
		{
			bool added = false;
			if (list == null || !BVar.Statics.GlobalMandant.IsMasterandKons())
				return false;
			foreach (fcFiCif_KopfMandant m in list)
			{
				if (!IsPartner(m))
					continue;
				SalNumber konto;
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

		/// <summary>
		/// Compares the entered IC accounts with the accounts marked for the companies in fibu_konto. FALSE with the
		/// differences in Fehlerstatus; FALSE with an empty Fehlerstatus if the accounts could not be read.
		/// </summary>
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
				Vergleiche(debitor, m.n_IC_Debitor, m.nMandant);
				Vergleiche(kreditor, m.n_IC_Kreditor, m.nMandant);
			}
			return Fehlerstatus == "";
		}

		/// <summary>No account may stand for two companies; says so and gives FALSE otherwise.</summary>
		public bool Validiere_IC_Pekos()
		{
			if (liste == null)
				return true;
			SalString meldung = "";
			Doppelte(Debitor, Basis.Int.NLSTranslate("IC-Debitoren"), ref meldung);
			Doppelte(Kreditor, Basis.Int.NLSTranslate("IC-Kreditoren"), ref meldung);
			if (meldung != "")
			{
				Basis.Int.MessageCancel(meldung);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the marks in fibu_konto for the structure given to Init(list): each company's accounts are marked
		/// with the company, other accounts lose its mark, and companies no longer in the structure lose theirs.
		/// Runs in the caller's transaction (no commit). Without a list there is nothing to write.
		/// </summary>
		public bool save()
		{
			if (liste == null)
				return true;
			Locals l = new Locals();
			SalSqlHandle h = BVar.Statics.ghSqlGlobal;
			using (new SqlContext(l))
			{
				List<string> partner = new List<string>();
				foreach (fcFiCif_KopfMandant m in liste)
				{
					if (!IsPartner(m))
						continue;
					partner.Add(m.nMandant.ToString(0));
					l.nMandant = m.nMandant;
					if (!Markiere(h, l, Debitor, m.n_IC_Debitor) || !Markiere(h, l, Kreditor, m.n_IC_Kreditor))
						return false;
				}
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
			l.nKonto = Leer(konto) ? SalNumber.Null : konto;
			BVar.Statics.gsSqlString = "UPDATE fibu_konto SET i_intercompany = NULL\r\n" +
				"WHERE i_firm_refid = " + BVar.Statics.gsFirmRefID + "\r\n" +
				"AND c_kontoart = :sKontoart\r\n" +
				"AND i_intercompany = :nMandant\r\n" +
				"AND (:nKonto IS NULL OR i_konto <> :nKonto)";
			if (!h.PrepareAndExecute(BVar.Statics.gsSqlString))
				return false;
			if (l.nKonto.IsNull)
				return true;
			BVar.Statics.gsSqlString = "UPDATE fibu_konto SET i_intercompany = :nMandant\r\n" +
				"WHERE i_firm_refid = " + BVar.Statics.gsFirmRefID + "\r\n" +
				"AND c_kontoart = :sKontoart\r\n" +
				"AND i_konto = :nKonto";
			return h.PrepareAndExecute(BVar.Statics.gsSqlString);
		}

		/// <summary>The account of kind DE/KE marked for the company (NULL: none); FALSE if it could not be read.</summary>
		private static bool MarkiertesKonto(SalNumber nMandant, string kontoart, out SalNumber konto)
		{
			Locals l = new Locals();
			konto = SalNumber.Null;
			SalSqlHandle h = BVar.Statics.ghSqlFind;
			using (new SqlContext(l))
			{
				l.nMandant = nMandant;
				l.sKontoart = kontoart;
				BVar.Statics.gsSqlString = "SELECT MIN(i_konto)\r\n" +
					"FROM fibu_konto\r\n" +
					"WHERE i_firm_refid = " + BVar.Statics.gsFirmRefID + "\r\n" +
					"AND c_kontoart = :sKontoart\r\n" +
					"AND i_intercompany = :nMandant\r\n" +
					"INTO :nKonto";
				if (!h.PrepareAndExecute(BVar.Statics.gsSqlString))
					return false;
				h.FetchNext(ref l.nFetch);
				if (l.nFetch == -1)
					return false;
				konto = l.nFetch == Sys.FETCH_Ok ? l.nKonto : SalNumber.Null;
				return true;
			}
		}

		/// <summary>Adds to Fehlerstatus when the entered account differs from the marked one.</summary>
		private void Vergleiche(SalNumber nICPeko, SalNumber nTabellePeko, SalNumber nMandant)
		{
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
				if (n == 1)
					doppelt.Add(konto.Value);
			}
			if (doppelt.Count == 0)
				return;
			meldung = meldung + Basis.Int.NLSTranslate("Folgende ##1 sind doppelt zugewiesen: \r\n", bezeichnung);
			foreach (decimal k in doppelt)
				meldung = meldung + ((SalNumber)k).ToString(0) + " \r\n";
		}

		/// <summary>A company of the structure other than the open firm (the firm is no IC partner of itself).</summary>
		private static bool IsPartner(fcFiCif_KopfMandant m)
		{
			return m != null && !m.nMandant.IsNull && m.nMandant != BVar.Statics.gnFirmRefID;
		}

		private static bool Leer(SalNumber n) => n.IsNull || n == 0;
	}
}

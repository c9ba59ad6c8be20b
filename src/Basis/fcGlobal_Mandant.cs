/*
 * Loads a company's group structure from fibu_firmenwerte and answers questions about it. Init
 * reads the company's type bits, master ID, access bits and chart of accounts, and works out the
 * group head. It then loads the head and every company whose master it is, ordered by ID. The
 * other methods read that cached state. Two cursors, posKopf and posMIB, walk the group list
 * independently; Init resets both, and Reset and ResetMIB reset one each. Before Init succeeds,
 * typ is 0 and the group is empty.
 */
using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.Basis
{
	// Mandantenstruktur aus fibu_firmenwerte: Zentralmandant (Kopf einer Gruppe), Konsolidierer oder Mitglied einer Gruppe
	public class fcGlobal_Mandant
	{
		private const int TypZentralmandant = 1;
		private const int TypKonsolidierer = 2;
		private const int ZugangFibu = 1;
		private const int ZugangNebenbücher = 2;

		public SalNumber nMandant = SalNumber.Null;
		public SalNumber nMaster = SalNumber.Null;
		public SalBoolean bKonsolidierer = false;

		private SalNumber typ = 0;
		private SalNumber zugang = ZugangFibu | ZugangNebenbücher;
		private SalString kontenrahmenMaster = "";
		private readonly List<Gruppenmitglied> gruppe = new List<Gruppenmitglied>();
		private int posKopf;
		private int posMIB;

		private sealed class Gruppenmitglied
		{
			internal SalNumber nFirma;
			internal SalDateTime dtFirmaInEuro;
			internal SalNumber nAbweichGJ;
		}

		private sealed class InitLocals
		{
			public SalNumber nFirma = 0;
			public SalNumber nTyp = 0;
			public SalNumber nMasterID = SalNumber.Null;
			public SalNumber nZugang = 0;
			public SalString sKontenrahmen = "";
			public SalNumber nKopf = 0;
			public SalNumber nMitglied = 0;
			public SalDateTime dtEuro = SalDateTime.Null;
			public SalNumber nAbweichGJ = 0;
			public SalNumber nFetch = 0;
		}

		// statt Null übergebene Werte (Kontenrahmen des Kopfs, Typbits, Kopf) gelten, wie sie sind
		public SalBoolean Init(SalSqlHandle hSql, SalNumber nPar_Firma, SalString sPar_Kontenrahmen, SalNumber nPar_Typ, SalNumber nPar_Master)
		{
			InitLocals l = new InitLocals();
			using (new SqlContext(l))
			{
				if (hSql == null || !hSql.IsConnected)
					return false;
				// A Null firm parameter means the globally selected firm.
				l.nFirma = nPar_Firma.IsNull ? Var.Statics.gnFirmRefID : nPar_Firma;
				if (!hSql.PrepareAndExecute(
					"SELECT COALESCE(si_mandantentyp, 0), i_masterid, COALESCE(si_zugang, 3), COALESCE(c_kontenrahmen, '')\r\n" +
					"FROM fibu_firmenwerte\r\n" +
					"WHERE i_firm_refid = :nFirma\r\n" +
					"INTO :nTyp, :nMasterID, :nZugang, :sKontenrahmen"))
					return false;
				// If the firm has no row, Init returns FALSE and the public fields stay as they
				// were.
				if (!hSql.FetchNext(ref l.nFetch))
					return false;

				nMandant = l.nFirma;
				typ = nPar_Typ.IsNull ? l.nTyp : nPar_Typ;
				zugang = l.nZugang;
				bKonsolidierer = (typ & TypKonsolidierer) != 0;
				// An explicit master parameter wins. Otherwise a central client, or a row whose
				// master ID is Null or zero, is its own head, and any other firm uses the stored
				// master ID. For example, type 0 with master 7 for firm 12 gives nMaster 7, so
				// Member() is TRUE.
				if (!nPar_Master.IsNull)
					nMaster = nPar_Master;
				else if ((typ & TypZentralmandant) != 0 || l.nMasterID.IsNull || l.nMasterID == 0)
					nMaster = nMandant;
				else
					nMaster = l.nMasterID;

				// die Mandanten der Gruppe: der Kopf und jeder, dessen Master er ist
				gruppe.Clear();
				l.nKopf = nMaster;
				if (!hSql.PrepareAndExecute(
					"SELECT i_firm_refid, d_euro, COALESCE(si_abweich_gj, 0), COALESCE(c_kontenrahmen, '')\r\n" +
					"FROM fibu_firmenwerte\r\n" +
					"WHERE i_firm_refid = :nKopf OR i_masterid = :nKopf\r\n" +
					"ORDER BY i_firm_refid\r\n" +
					"INTO :nMitglied, :dtEuro, :nAbweichGJ, :sKontenrahmen"))
					return false;
				kontenrahmenMaster = "";
				while (hSql.FetchNext(ref l.nFetch))
				{
					gruppe.Add(new Gruppenmitglied { nFirma = l.nMitglied, dtFirmaInEuro = l.dtEuro, nAbweichGJ = l.nAbweichGJ });
					if (l.nMitglied == nMaster)
						kontenrahmenMaster = l.sKontenrahmen;
				}
				// If a fetch error returns FALSE here, the rows already added stay in the list.
				if (l.nFetch != Sys.FETCH_EOF)
					return false;
				if (!sPar_Kontenrahmen.IsNull)
					kontenrahmenMaster = sPar_Kontenrahmen;
				posKopf = 0;
				posMIB = 0;
				return true;
			}
		}

		public SalBoolean IsMaster() => (typ & TypZentralmandant) != 0;

		public SalBoolean IsKopf() => IsMaster();

		public SalBoolean IsKonsolidierer() => bKonsolidierer;

		public SalBoolean IsMasterandKons() => IsMaster() && IsKonsolidierer();

		public SalBoolean IsKonsnotMaster() => IsKonsolidierer() && !IsMaster();

		/// <summary>
		/// A member is a loaded firm whose head is a different firm. If either field is Null, the
		/// firm does not count as a member.
		/// </summary>
		public SalBoolean Member() => !nMaster.IsNull && !nMandant.IsNull && nMaster != nMandant;

		public SalNumber IsKopforNorm() => Member() ? 0 : 1;

		/// <summary>
		/// TRUE only for a central client whose loaded group holds at least one other firm.
		/// </summary>
		public SalBoolean Zentralpflege()
		{
			if (!IsMaster())
				return false;
			foreach (Gruppenmitglied m in gruppe)
				if (m.nFirma != nMandant)
					return true;
			return false;
		}

		/// <summary>
		/// For the loaded firm itself, the answer comes from Member. Another firm gives TRUE if it
		/// is in the group and is not the head. A firm outside the group gives FALSE.
		/// </summary>
		public SalBoolean HasMaster(SalNumber nFirma)
		{
			if (nFirma == nMandant)
				return Member();
			foreach (Gruppenmitglied m in gruppe)
				if (m.nFirma == nFirma)
					return m.nFirma != nMaster;
			return false;
		}

		public SalBoolean Zugang_FIBU() => (zugang & ZugangFibu) != 0;

		public SalBoolean Zugang_Nebenbücher() => (zugang & ZugangNebenbücher) != 0;

		public SalString GetKRStrX() => kontenrahmenMaster.ToUpper();

		/// <summary>
		/// Example with sSpalte "i_firm": head 7 in central maintenance with members 12 and 15
		/// gives "i_firm IN (7, 12, 15)". Otherwise only the loaded firm is used, e.g. "i_firm =
		/// 12".
		/// </summary>
		public SalString GetGesamtStrX(SalString sSpalte)
		{
			if (!Zentralpflege())
				return sSpalte + " = " + nMandant.ToString(0);
			List<string> firmen = new List<string>();
			foreach (Gruppenmitglied m in gruppe)
				firmen.Add(m.nFirma.ToString(0));
			return sSpalte + " IN (" + string.Join(", ", firmen) + ")";
		}

		public SalBoolean Reset()
		{
			posKopf = 0;
			return true;
		}

		/// <summary>
		/// Each call yields the next group firm other than the head, continuing from posKopf.
		/// Outside central maintenance, or past the end, it sets nFirma to Null and returns FALSE;
		/// Reset starts the walk over.
		/// </summary>
		public SalBoolean GetNextohneKopf(ref SalNumber nFirma)
		{
			if (Zentralpflege())
			{
				while (posKopf < gruppe.Count)
				{
					Gruppenmitglied m = gruppe[posKopf++];
					if (m.nFirma != nMaster)
					{
						nFirma = m.nFirma;
						return true;
					}
				}
			}
			nFirma = SalNumber.Null;
			return false;
		}

		public SalBoolean ResetMIB()
		{
			posMIB = 0;
			return true;
		}

		/// <summary>
		/// Walks every group member, including the head, in ID order, with no central-maintenance
		/// check. Once the list is used up it returns FALSE and leaves the ref parameters
		/// unchanged.
		/// </summary>
		public SalBoolean GetNextMIB(ref SalNumber nFirma, ref SalDateTime dtFirmaInEuro, ref SalNumber nAbweichGJ)
		{
			if (posMIB >= gruppe.Count)
				return false;
			Gruppenmitglied m = gruppe[posMIB++];
			nFirma = m.nFirma;
			dtFirmaInEuro = m.dtFirmaInEuro;
			nAbweichGJ = m.nAbweichGJ;
			return true;
		}
	}
}

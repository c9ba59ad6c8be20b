using System.Collections.Generic;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>
	/// The firm group ("Mandantenstruktur") of a firm: whether it is a Zentralmandant (head of a group whose
	/// master data it maintains centrally), a Konsolidierer, or a member of another firm's group, and the firms of
	/// the group. Read from fibu_firmenwerte: si_mandantentyp (bit 1 Zentralmandant, bit 2 Konsolidierer),
	/// i_masterid (the head of the group the firm belongs to), si_zugang (bit 1 FiBu, bit 2 Nebenbücher),
	/// c_kontenrahmen, d_euro, si_abweich_gj.
	/// </summary>
	public class fcGlobal_Mandant
	{
		private const int TypZentralmandant = 1;
		private const int TypKonsolidierer = 2;
		private const int ZugangFibu = 1;
		private const int ZugangNebenbücher = 2;

		/// <summary>The firm this object describes.</summary>
		public SalNumber nMandant = SalNumber.Null;
		/// <summary>Head (Zentralmandant) of the firm's group; the firm itself when it belongs to no group.</summary>
		public SalNumber nMaster = SalNumber.Null;
		/// <summary>The firm consolidates other firms.</summary>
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

		/// <summary>SQL bind targets of Init.</summary>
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

		/// <summary>
		/// Reads the group of firm <paramref name="nPar_Firma"/> (Null: the open firm) through <paramref name="hSql"/>.
		/// Values given instead of Null are taken as they are: the chart of accounts of the head, the type bits
		/// (1 Zentralmandant, 2 Konsolidierer) and the head of the group.
		/// </summary>
		public SalBoolean Init(SalSqlHandle hSql, SalNumber nPar_Firma, SalString sPar_Kontenrahmen, SalNumber nPar_Typ, SalNumber nPar_Master)
		{
			InitLocals l = new InitLocals();
			using (new SqlContext(l))
			{
				if (hSql == null || !hSql.IsConnected)
					return false;
				l.nFirma = nPar_Firma.IsNull ? Var.Statics.gnFirmRefID : nPar_Firma;
				if (!hSql.PrepareAndExecute(
					"SELECT COALESCE(si_mandantentyp, 0), i_masterid, COALESCE(si_zugang, 3), COALESCE(c_kontenrahmen, '')\r\n" +
					"FROM fibu_firmenwerte\r\n" +
					"WHERE i_firm_refid = :nFirma\r\n" +
					"INTO :nTyp, :nMasterID, :nZugang, :sKontenrahmen"))
					return false;
				if (!hSql.FetchNext(ref l.nFetch))
					return false;

				nMandant = l.nFirma;
				typ = nPar_Typ.IsNull ? l.nTyp : nPar_Typ;
				zugang = l.nZugang;
				bKonsolidierer = (typ & TypKonsolidierer) != 0;
				if (!nPar_Master.IsNull)
					nMaster = nPar_Master;
				else if ((typ & TypZentralmandant) != 0 || l.nMasterID.IsNull || l.nMasterID == 0)
					nMaster = nMandant;
				else
					nMaster = l.nMasterID;

				// the firms of the group: the head and every firm whose master it is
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
				if (l.nFetch != Sys.FETCH_EOF)
					return false;
				if (!sPar_Kontenrahmen.IsNull)
					kontenrahmenMaster = sPar_Kontenrahmen;
				posKopf = 0;
				posMIB = 0;
				return true;
			}
		}

		/// <summary>The firm is a Zentralmandant (head of a group).</summary>
		public SalBoolean IsMaster() => (typ & TypZentralmandant) != 0;

		/// <summary>The firm is the head of its group (a Zentralmandant).</summary>
		public SalBoolean IsKopf() => IsMaster();

		/// <summary>The firm consolidates other firms.</summary>
		public SalBoolean IsKonsolidierer() => bKonsolidierer;

		public SalBoolean IsMasterandKons() => IsMaster() && IsKonsolidierer();

		public SalBoolean IsKonsnotMaster() => IsKonsolidierer() && !IsMaster();

		/// <summary>The firm belongs to the group of another firm (its master data are kept by the head).</summary>
		public SalBoolean Member() => !nMaster.IsNull && !nMandant.IsNull && nMaster != nMandant;

		/// <summary>1 if the firm is the head of a group or a firm of its own, 0 if it is a member of another firm's group.</summary>
		public SalNumber IsKopforNorm() => Member() ? 0 : 1;

		/// <summary>The firm is a Zentralmandant with member firms: master data are maintained for the whole group.</summary>
		public SalBoolean Zentralpflege()
		{
			if (!IsMaster())
				return false;
			foreach (Gruppenmitglied m in gruppe)
				if (m.nFirma != nMandant)
					return true;
			return false;
		}

		/// <summary>Whether firm <paramref name="nFirma"/> has a head other than itself (known for the firms of this group).</summary>
		public SalBoolean HasMaster(SalNumber nFirma)
		{
			if (nFirma == nMandant)
				return Member();
			foreach (Gruppenmitglied m in gruppe)
				if (m.nFirma == nFirma)
					return m.nFirma != nMaster;
			return false;
		}

		/// <summary>The user may work with the financial accounting of the firm.</summary>
		public SalBoolean Zugang_FIBU() => (zugang & ZugangFibu) != 0;

		/// <summary>The user may work with the subsidiary ledgers of the firm.</summary>
		public SalBoolean Zugang_Nebenbücher() => (zugang & ZugangNebenbücher) != 0;

		/// <summary>Chart of accounts of the head of the group, in capitals.</summary>
		public SalString GetKRStrX() => kontenrahmenMaster.ToUpper();

		/// <summary>
		/// SQL condition on <paramref name="sSpalte"/> selecting the firms whose data are kept together with the open firm's:
		/// the whole group with Zentralpflege, else the firm alone.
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

		/// <summary>Starts the walk over the member firms (GetNextohneKopf).</summary>
		public SalBoolean Reset()
		{
			posKopf = 0;
			return true;
		}

		/// <summary>
		/// Sets <paramref name="nFirma"/> to the next firm of the group other than the head; FALSE and Null at the end.
		/// Without Zentralpflege the group is the firm alone, so there is no next firm.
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

		/// <summary>Starts the walk over all firms of the group (GetNextMIB).</summary>
		public SalBoolean ResetMIB()
		{
			posMIB = 0;
			return true;
		}

		/// <summary>The next firm of the group ("Mandant im Bereich") with its Euro date and business-year start month.</summary>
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

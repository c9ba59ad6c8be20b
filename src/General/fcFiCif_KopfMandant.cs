using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>
	/// A row of the company-area assignment (frmFMBZuordnung): a company (or, in the list of areas, an area) with its
	/// place in the structure, and the SQL pieces that read such rows. Every Select... gives the same columns in the
	/// order of <see cref="Into"/>, so one fetch loop reads all three kinds:
	/// Select/From: the members of an area (bm cif_bereich_mand, fd fibu_firmendaten, fw fibu_firmenwerte, bk cif_bereich_kopf);
	/// Select_FW/From_FW: companies (fw, fd); Select_Ber/From_Ber: areas (cif_bereich_kopf, no alias).
	/// The caller adds WHERE (and ORDER BY); the INTO targets are the fields of the local "mandant".
	/// </summary>
	public class fcFiCif_KopfMandant : Basis.fcGlobal_Mandant
	{
		/// <summary>Company name (name lines 1 and 2); for an area its name and description.</summary>
		public SalString sFirmenname = "";
		/// <summary>Chart of accounts of the company.</summary>
		public SalString sKontenrahmen = "";
		/// <summary>0 Mandant, 1 Zentralmandant, 2 Konsolidierer, 3 both (see Get_Typ).</summary>
		public SalNumber nTyp = 0;
		/// <summary>Level in the structure: 1 = direct member, 2.. = member of a member.</summary>
		public SalNumber nEbene = 1;
		/// <summary>Area the company came from (cif_bereich_mand.i_bereichno); 0 = assigned directly.</summary>
		public SalNumber nBereich = 0;
		/// <summary>Area whose member the row is (cif_bereich_mand.i_bereich_id); for an area row its number.</summary>
		public SalNumber nBereichid = SalNumber.Null;
		/// <summary>Name of the area the company came from (i_bereichno), else of the area it belongs to (i_bereich_id).</summary>
		public SalString sBereich_Name = "";
		/// <summary>Head (Zentralmandant) whose central data management the company is under (fibu_firmenwerte.i_masterid); 0/NULL none.</summary>
		public SalNumber bZSV = SalNumber.Null;
		public SalDateTime dtEintritt = SalDateTime.Null;
		public SalDateTime dtAustritt = SalDateTime.Null;
		/// <summary>Intercompany debtor account of the company (cif_bereich_mand.i_konso_deb).</summary>
		public SalNumber n_IC_Debitor = SalNumber.Null;
		/// <summary>Intercompany creditor account of the company (cif_bereich_mand.i_konso_kred).</summary>
		public SalNumber n_IC_Kreditor = SalNumber.Null;
		public SalString sCreator = "";
		public SalDateTime dtCreation = SalDateTime.Null;
		public SalString sManipulator = "";
		public SalDateTime dtManipulation = SalDateTime.Null;
		/// <summary>Changed in the window since it was read.</summary>
		public bool bgeändert;
		/// <summary>To be taken out of its list.</summary>
		public bool blöschen;
		/// <summary>Selected in its table.</summary>
		public bool bmarkiert;

		private const string NameFirma = "TRIM(COALESCE(fd.c_name1, '') || ' ' || COALESCE(fd.c_name2, ''))";

		/// <summary>Copies every value of <paramref name="other"/> into this row.</summary>
		public void Übergabe(fcFiCif_KopfMandant other)
		{
			if (other == null)
				return;
			nMandant = other.nMandant;
			sFirmenname = other.sFirmenname;
			sKontenrahmen = other.sKontenrahmen;
			nTyp = other.nTyp;
			nEbene = other.nEbene;
			nBereich = other.nBereich;
			nBereichid = other.nBereichid;
			sBereich_Name = other.sBereich_Name;
			bZSV = other.bZSV;
			dtEintritt = other.dtEintritt;
			dtAustritt = other.dtAustritt;
			n_IC_Debitor = other.n_IC_Debitor;
			n_IC_Kreditor = other.n_IC_Kreditor;
			sCreator = other.sCreator;
			dtCreation = other.dtCreation;
			sManipulator = other.sManipulator;
			dtManipulation = other.dtManipulation;
			bgeändert = other.bgeändert;
			blöschen = other.blöschen;
			bmarkiert = other.bmarkiert;
		}

		/// <summary>Empties the row (as a new one).</summary>
		public void Clear()
		{
			Übergabe(new fcFiCif_KopfMandant());
		}

		/// <summary>
		/// Turns the fetched company type (fibu_firmenwerte.si_mandantentyp: bit 1 Zentralmandant, bit 2 Konsolidierer)
		/// into nTyp 0..3; NULL (no company, e.g. an area) is 0.
		/// </summary>
		public SalNumber Get_Typ()
		{
			nTyp = nTyp.IsNull ? 0 : nTyp & 3;
			return nTyp;
		}

		/// <summary>Columns of the members of an area (aliases bm, fd, fw, bk of <see cref="From"/>).</summary>
		public SalString Select()
		{
			return "SELECT bm.i_firmno, " + NameFirma + ", fw.c_kontenrahmen, fw.si_mandantentyp,\r\n" +
				"\tbm.i_bereichno, bm.i_bereich_id,\r\n" +
				"\t(SELECT q.c_name FROM cif_bereich_kopf q WHERE q.i_firm_refid = bm.i_firm_refid AND q.i_bereich_id = COALESCE(NULLIF(bm.i_bereichno, 0), bm.i_bereich_id)),\r\n" +
				"\tfw.i_masterid, bm.d_eintritt, bm.d_austritt, bm.i_konso_deb, bm.i_konso_kred,\r\n" +
				"\tbm.c_creator, bm.dt_creation, bm.c_manipulator, bm.dt_manipulation\r\n";
		}

		public SalString From()
		{
			return "FROM cif_bereich_mand bm, fibu_firmendaten fd, fibu_firmenwerte fw, cif_bereich_kopf bk\r\n";
		}

		/// <summary>Columns of a company not (yet) in the area (aliases fw, fd of <see cref="From_FW"/>).</summary>
		public SalString Select_FW()
		{
			return "SELECT fw.i_firm_refid, " + NameFirma + ", fw.c_kontenrahmen, fw.si_mandantentyp,\r\n" +
				"\t0, NULL, NULL,\r\n" +
				"\tfw.i_masterid, NULL, NULL, NULL, NULL,\r\n" +
				"\tNULL, NULL, NULL, NULL\r\n";
		}

		public SalString From_FW()
		{
			return "FROM fibu_firmenwerte fw, fibu_firmendaten fd\r\n";
		}

		/// <summary>Columns of an area: its number as nMandant, name and description as sFirmenname (no alias).</summary>
		public SalString Select_Ber()
		{
			return "SELECT i_bereich_id, COALESCE(c_name, '') || COALESCE(': ' || NULLIF(c_beschreibung, ''), ''), NULL, NULL,\r\n" +
				"\t0, i_bereich_id, c_name,\r\n" +
				"\tNULL, NULL, NULL, NULL, NULL,\r\n" +
				"\tNULL, NULL, NULL, NULL\r\n";
		}

		public SalString From_Ber()
		{
			return "FROM cif_bereich_kopf\r\n";
		}

		/// <summary>INTO the fields of the local "mandant", in the order of the Select... columns.</summary>
		public SalString Into()
		{
			return "\r\nINTO :mandant.nMandant, :mandant.sFirmenname, :mandant.sKontenrahmen, :mandant.nTyp,\r\n" +
				"\t:mandant.nBereich, :mandant.nBereichid, :mandant.sBereich_Name,\r\n" +
				"\t:mandant.bZSV, :mandant.dtEintritt, :mandant.dtAustritt, :mandant.n_IC_Debitor, :mandant.n_IC_Kreditor,\r\n" +
				"\t:mandant.sCreator, :mandant.dtCreation, :mandant.sManipulator, :mandant.dtManipulation";
		}
	}
}

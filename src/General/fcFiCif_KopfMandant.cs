/*
 * One row of the firm-to-area assignment, together with three SQL select parts that can fill such
 * a row. The parts cover assigned firms, plain firms and areas. Each Select part returns sixteen
 * columns in the order of the Into targets, so any of them followed by its From part, a caller's
 * WHERE and Into can be read by the same fetch loop. Übergabe copies a row field by field, and
 * Clear resets a row by copying a fresh default instance.
 */
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// Zeile der Zuordnung von Mandanten zu Bereichen (frmFMBZuordnung) mit den SQL-Teilen, die solche Zeilen lesen:
	// jedes Select... liefert die Spalten in der Reihenfolge von Into(), so liest eine Fetch-Schleife alle drei Arten.
	public class fcFiCif_KopfMandant : Basis.fcGlobal_Mandant
	{
		public SalString sFirmenname = "";
		public SalString sKontenrahmen = "";
		// 0 Mandant, 1 Zentralmandant, 2 Konsolidierer, 3 beides
		public SalNumber nTyp = 0;
		/// <summary>
		/// This is neither selected nor listed in Into; only Übergabe and the default set it.
		/// </summary>
		public SalNumber nEbene = 1;
		// Bereich, aus dem der Mandant kam (i_bereichno); 0: direkt zugeordnet
		public SalNumber nBereich = 0;
		public SalNumber nBereichid = SalNumber.Null;
		public SalString sBereich_Name = "";
		// Zentralmandant der zentralen Stammdatenverwaltung (fibu_firmenwerte.i_masterid)
		public SalNumber bZSV = SalNumber.Null;
		public SalDateTime dtEintritt = SalDateTime.Null;
		public SalDateTime dtAustritt = SalDateTime.Null;
		public SalNumber n_IC_Debitor = SalNumber.Null;
		public SalNumber n_IC_Kreditor = SalNumber.Null;
		public SalString sCreator = "";
		public SalDateTime dtCreation = SalDateTime.Null;
		public SalString sManipulator = "";
		public SalDateTime dtManipulation = SalDateTime.Null;
		/// <summary>
		/// These three flags are not read from SQL; they are copied by Übergabe and reset by Clear.
		/// </summary>
		public bool bgeändert;
		public bool blöschen;
		public bool bmarkiert;

		/// <summary>
		/// Joins both name lines with a space and trims the result; name1 "Muster" with name2 NULL
		/// gives "Muster" without the trailing space.
		/// </summary>
		private const string NameFirma = "TRIM(COALESCE(fd.c_name1, '') || ' ' || COALESCE(fd.c_name2, ''))";

		/// <summary>
		/// Copies every field, including nMandant from the base class. A null source leaves this
		/// row unchanged.
		/// </summary>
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

		public void Clear()
		{
			Übergabe(new fcFiCif_KopfMandant());
		}

		public SalNumber Get_Typ()
		{
			// Keeps only the low two bits and stores them back into nTyp; for example, 5 becomes 1
			// and Null becomes 0.
			nTyp = nTyp.IsNull ? 0 : nTyp & 3;
			return nTyp;
		}

		public SalString Select()
		{
			// The area name subquery uses i_bereichno unless it is 0. In that case NULLIF yields
			// NULL, and COALESCE falls back to i_bereich_id.
			return "SELECT bm.i_firmno, " + NameFirma + ", fw.c_kontenrahmen, fw.si_mandantentyp,\r\n" +
				"\tbm.i_bereichno, bm.i_bereich_id,\r\n" +
				"\t(SELECT q.c_name FROM cif_bereich_kopf q WHERE q.i_firm_refid = bm.i_firm_refid AND q.i_bereich_id = COALESCE(NULLIF(bm.i_bereichno, 0), bm.i_bereich_id)),\r\n" +
				"\tfw.i_masterid, bm.d_eintritt, bm.d_austritt, bm.i_konso_deb, bm.i_konso_kred,\r\n" +
				"\tbm.c_creator, bm.dt_creation, bm.c_manipulator, bm.dt_manipulation\r\n";
		}

		public SalString From()
		{
			// The four tables are listed without join conditions, so the caller's WHERE must link
			// them.
			return "FROM cif_bereich_mand bm, fibu_firmendaten fd, fibu_firmenwerte fw, cif_bereich_kopf bk\r\n";
		}

		public SalString Select_FW()
		{
			// A directly read firm gets area 0 and NULL for every area, date, intercompany and
			// audit column.
			return "SELECT fw.i_firm_refid, " + NameFirma + ", fw.c_kontenrahmen, fw.si_mandantentyp,\r\n" +
				"\t0, NULL, NULL,\r\n" +
				"\tfw.i_masterid, NULL, NULL, NULL, NULL,\r\n" +
				"\tNULL, NULL, NULL, NULL\r\n";
		}

		public SalString From_FW()
		{
			return "FROM fibu_firmenwerte fw, fibu_firmendaten fd\r\n";
		}

		public SalString Select_Ber()
		{
			// An area row puts its id into nMandant and nBereichid. The name gets the description
			// appended: "Nord" with "Filialen" gives "Nord: Filialen", and an empty description
			// gives just "Nord".
			return "SELECT i_bereich_id, COALESCE(c_name, '') || COALESCE(': ' || NULLIF(c_beschreibung, ''), ''), NULL, NULL,\r\n" +
				"\t0, i_bereich_id, c_name,\r\n" +
				"\tNULL, NULL, NULL, NULL, NULL,\r\n" +
				"\tNULL, NULL, NULL, NULL\r\n";
		}

		public SalString From_Ber()
		{
			return "FROM cif_bereich_kopf\r\n";
		}

		public SalString Into()
		{
			// Each target is written as mandant.<field>, so the statement binds only where this
			// row is reachable under the name mandant.
			return "\r\nINTO :mandant.nMandant, :mandant.sFirmenname, :mandant.sKontenrahmen, :mandant.nTyp,\r\n" +
				"\t:mandant.nBereich, :mandant.nBereichid, :mandant.sBereich_Name,\r\n" +
				"\t:mandant.bZSV, :mandant.dtEintritt, :mandant.dtAustritt, :mandant.n_IC_Debitor, :mandant.n_IC_Kreditor,\r\n" +
				"\t:mandant.sCreator, :mandant.dtCreation, :mandant.sManipulator, :mandant.dtManipulation";
		}
	}
}
